using System;
using System.Collections.Generic;

namespace Lorvolin.Application.DiscFormatter.Helper
{
    /// <summary>Kind of disc.</summary>
    public enum MediaType
    {
        Unknown = 0,
        CDROM, CDR, CDRW,
        DVDROM, DVDR, DVDRW, DVDPlusR, DVDPlusRW, DVDRAM,
        BDROM, BDR, BDRE,
    }

    /// <summary>State of the disc.</summary>
    [Flags]
    public enum MediaStatusFlags
    {
        None = 0,
        /// <summary>Blank, or a file system with no file in it.</summary>
        Empty = 0x01,
        /// <summary>Physically formatted.</summary>
        Formatted = 0x02,
        /// <summary>The medium (cartridge, tab) refuses writing.</summary>
        WriteProtected = 0x04,
    }

    /// <summary>What the disc supports.</summary>
    [Flags]
    public enum MediaFeatureFlags
    {
        None = 0,
        /// <summary>BD-R pseudo-overwrite (needed for UDF 2.60 on BD-R).</summary>
        BDR_POW = 0x01,
    }

    /// <summary>State of the volume (file system) on the disc.</summary>
    [Flags]
    public enum VolumeInfoFlags
    {
        None = 0,
        /// <summary>The file system is marked write-protected.</summary>
        WriteProtected = 0x01,
    }

    /// <summary>File system on the disc.</summary>
    public enum FileSystem
    {
        Unknown = 0,
        UDF102, UDF150, UDF200, UDF201, UDF250, UDF260,
        FAT, FAT12, FAT16, FAT32, exFAT, NTFS,
    }

    /// <summary>
    /// The disc in a drive, as the drive reports it (IDriveControl.GetDiscInfo's key=value pairs:
    /// inserted, media, status, filesystem, features, volume).
    /// </summary>
    public class DiscInfo
    {
        public bool Inserted { get; set; }
        public MediaType DiscType { get; set; }
        public MediaStatusFlags StatusFlag { get; set; }
        public MediaFeatureFlags FeatureFlag { get; set; }
        public VolumeInfoFlags VolumeInfoFlag { get; set; }
        public FileSystem FileSystem { get; set; }

        /// <summary>Either protection flag is set (the medium's, or for DVD-RAM/BD-R/BD-RE the volume's).</summary>
        public bool WriteProtected
        {
            get
            {
                return (StatusFlag & MediaStatusFlags.WriteProtected) != 0
                    || ((DiscType == MediaType.DVDRAM || DiscType == MediaType.BDR || DiscType == MediaType.BDRE)
                        && (VolumeInfoFlag & VolumeInfoFlags.WriteProtected) != 0);
            }
        }

        /// <summary>Reads the drive's description; unknown names read as Unknown / no flag.</summary>
        public static DiscInfo FromDrive(IDictionary<string, string> values)
        {
            var info = new DiscInfo();
            string text;
            info.Inserted = !values.TryGetValue("inserted", out text) || !string.Equals(text, "no", StringComparison.OrdinalIgnoreCase);
            if (!info.Inserted) { return info; }
            info.DiscType = Parse<MediaType>(values, "media");
            info.StatusFlag = Parse<MediaStatusFlags>(values, "status");
            info.FeatureFlag = Parse<MediaFeatureFlags>(values, "features");
            info.VolumeInfoFlag = Parse<VolumeInfoFlags>(values, "volume");
            info.FileSystem = Parse<FileSystem>(values, "filesystem");
            return info;
        }

        private static T Parse<T>(IDictionary<string, string> values, string key) where T : struct
        {
            string text;
            int result = 0;
            if (values.TryGetValue(key, out text) && text != null)
            {
                foreach (string part in text.Split(new[] { ',', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    T value;
                    if (Enum.TryParse(part, true, out value)) { result |= Convert.ToInt32(value); }
                }
            }
            return (T)Enum.ToObject(typeof(T), result);
        }

        /// <summary>A short description for the event log, e.g. "DVDRW Formatted UDF200".</summary>
        public override string ToString()
        {
            return Inserted ? string.Format("{0} {1} {2}", DiscType, StatusFlag, FileSystem) : "no disc";
        }
    }
}
