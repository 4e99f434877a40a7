// STAND-IN for the optical drive (Lorvolin.Core.DriveControl). A real disc drive is a device that
// this machine does not have, so each drive is a text file in a folder:
//   <folder>/D.txt is drive D:. Its "key=value" lines describe the disc ('#' starts a comment):
//     inserted=yes|no          the disc is in the drive (default yes)
//     media=DVDRAM             DVDRAM DVDRW DVDPlusRW DVDR DVDPlusR DVDROM BDRE BDR BDROM CDR CDRW CDROM
//     status=Formatted,WriteProtected   any of Empty, Formatted, WriteProtected
//     filesystem=UDF200        UDF102 UDF150 UDF200 UDF201 UDF250 UDF260 FAT FAT12 FAT16 FAT32 exFAT NTFS
//     features=BDR_POW         media feature flags
//     volume=WriteProtected    volume flags
//     error=format|eject       (stand-in only) makes that operation fail, to try error paths
// The folder comes from the environment variable LORVOLIN_DRIVES, else the appSetting "DriveFolder"
// of the program's .config, else the "drives" folder beside the executable.
// Formatting rewrites the file step by step (progress=N), then sets the new file system and status;
// eject sets inserted=no; releasing protection clears the WriteProtected flags.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;

namespace Lorvolin.Core.DriveControl
{
    /// <summary>Access to the optical drives.</summary>
    public interface IDriveControl
    {
        /// <summary>Drives present, as zero-based numbers (0 = A:), in order.</summary>
        int[] GetDriveNumbers();
        /// <summary>The disc in the drive as key=value pairs (keys ignore case); "inserted" is always there.</summary>
        IDictionary<string, string> GetDiscInfo(int driveNumber);
        /// <summary>Formats the disc with the file system ("UDF200"...) and application layout ("", "VR", "AVCHD"),
        /// reporting progress 0-100 as it goes.</summary>
        void Format(int driveNumber, string fileSystem, string application, bool fullErase, Action<int> progress);
        void Eject(int driveNumber);
        void ReleaseProtection(int driveNumber);
    }

    /// <summary>A drive operation failed; HResult carries the code.</summary>
    public class DriveControlException : IOException
    {
        public DriveControlException(string message, int code) : base(message, code) { }
    }

    /// <summary>The drives of the drive folder (see the top of this file).</summary>
    public class DriveControl : IDriveControl
    {
        public const int ErrorNoDrive = unchecked((int)0x8007000F);        // ERROR_INVALID_DRIVE
        public const int ErrorNoDisc = unchecked((int)0x80070015);         // ERROR_NOT_READY
        public const int ErrorWriteProtected = unchecked((int)0x80070013); // ERROR_WRITE_PROTECT
        public const int ErrorMedia = unchecked((int)0x8007045D);          // ERROR_IO_DEVICE

        private string _folder;

        public DriveControl() { }
        public DriveControl(string folder) { _folder = folder; }

        /// <summary>The drive folder; unset means the setting (see the top of this file).</summary>
        public string Folder
        {
            get { return _folder ?? DefaultFolder; }
            set { _folder = value; }
        }

        /// <summary>Delay of one format step; a full erase takes 100 steps, a quick one 10.</summary>
        public int StepMilliseconds { get; set; } = ReadInt("LORVOLIN_DRIVE_STEP_MS", "DriveStepMilliseconds", 50);

        public static string DefaultFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("LORVOLIN_DRIVES");
                if (string.IsNullOrEmpty(folder)) { folder = ConfigurationManager.AppSettings["DriveFolder"]; }
                if (string.IsNullOrEmpty(folder)) { folder = "drives"; }
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
            }
        }

        public int[] GetDriveNumbers()
        {
            if (!Directory.Exists(Folder)) { return new int[0]; }
            return Directory.GetFiles(Folder, "*.txt")
                .Select(Path.GetFileNameWithoutExtension)
                .Where(n => n.Length == 1 && char.IsLetter(n[0]))
                .Select(n => char.ToUpperInvariant(n[0]) - 'A')
                .Distinct().OrderBy(n => n).ToArray();
        }

        public IDictionary<string, string> GetDiscInfo(int driveNumber)
        {
            var info = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in Load(driveNumber).Values) { info[kv.Key] = kv.Value; }
            if (!info.ContainsKey("inserted")) { info["inserted"] = "yes"; }
            return info;
        }

        public void Format(int driveNumber, string fileSystem, string application, bool fullErase, Action<int> progress)
        {
            DriveFile file = Load(driveNumber);
            RequireDisc(file);
            if (HasFlag(file.Get("status"), "WriteProtected") || HasFlag(file.Get("volume"), "WriteProtected"))
            {
                throw new DriveControlException("The disc is write-protected.", ErrorWriteProtected);
            }
            int steps = fullErase ? 100 : 10;
            if (progress != null) { progress(0); }
            for (int step = 1; step <= steps; ++step)
            {
                Thread.Sleep(StepMilliseconds);
                int percent = step * 100 / steps;
                if (string.Equals(file.Get("error"), "format", StringComparison.OrdinalIgnoreCase) && percent >= 50)
                {
                    file.Set("status", "");
                    file.Set("progress", null);
                    file.Save();
                    throw new DriveControlException("Write error at " + percent + "%.", ErrorMedia);
                }
                file.Set("progress", percent.ToString());
                file.Save();
                if (progress != null) { progress(percent); }
            }
            file.Set("progress", null);
            file.Set("status", "Formatted");
            file.Set("filesystem", fileSystem);
            file.Set("application", application);
            if (string.Equals(file.Get("media"), "BDR", StringComparison.OrdinalIgnoreCase))
            {
                file.Set("features", SetFlag(file.Get("features"), "BDR_POW", true));
            }
            file.Save();
        }

        public void Eject(int driveNumber)
        {
            DriveFile file = Load(driveNumber);
            if (string.Equals(file.Get("error"), "eject", StringComparison.OrdinalIgnoreCase))
            {
                throw new DriveControlException("The tray does not open.", ErrorMedia);
            }
            file.Set("inserted", "no");
            file.Save();
        }

        public void ReleaseProtection(int driveNumber)
        {
            DriveFile file = Load(driveNumber);
            RequireDisc(file);
            file.Set("status", SetFlag(file.Get("status"), "WriteProtected", false));
            file.Set("volume", SetFlag(file.Get("volume"), "WriteProtected", false));
            file.Save();
        }

        public static bool HasFlag(string list, string flag)
        {
            return Split(list).Contains(flag, StringComparer.OrdinalIgnoreCase);
        }

        private static string SetFlag(string list, string flag, bool on)
        {
            var flags = Split(list).Where(f => !string.Equals(f, flag, StringComparison.OrdinalIgnoreCase)).ToList();
            if (on) { flags.Add(flag); }
            return string.Join(",", flags);
        }

        private static IEnumerable<string> Split(string list)
        {
            return (list ?? "").Split(new[] { ',', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static void RequireDisc(DriveFile file)
        {
            if (string.Equals(file.Get("inserted"), "no", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(file.Get("media")))
            {
                throw new DriveControlException("No disc in the drive.", ErrorNoDisc);
            }
        }

        private DriveFile Load(int driveNumber)
        {
            string path = Path.Combine(Folder, (char)('A' + driveNumber) + ".txt");
            if (driveNumber < 0 || driveNumber > 25 || !File.Exists(path))
            {
                throw new DriveControlException("No drive " + (char)('A' + Math.Max(0, Math.Min(25, driveNumber))) + ":.", ErrorNoDrive);
            }
            return new DriveFile(path);
        }

        private static int ReadInt(string variable, string setting, int fallback)
        {
            string text = Environment.GetEnvironmentVariable(variable);
            if (string.IsNullOrEmpty(text)) { text = ConfigurationManager.AppSettings[setting]; }
            int value;
            return int.TryParse(text, out value) && value >= 0 ? value : fallback;
        }

        /// <summary>A drive file's lines; Set keeps the order and the comments.</summary>
        private sealed class DriveFile
        {
            private readonly string _path;
            private readonly List<string> _lines;

            public DriveFile(string path)
            {
                _path = path;
                _lines = File.ReadAllLines(path).ToList();
            }

            public IEnumerable<KeyValuePair<string, string>> Values
            {
                get
                {
                    foreach (string line in _lines)
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0 && !line.TrimStart().StartsWith("#"))
                        {
                            yield return new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
                        }
                    }
                }
            }

            public string Get(string key)
            {
                foreach (var kv in Values)
                {
                    if (string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)) { return kv.Value; }
                }
                return null;
            }

            /// <summary>Replaces the key's line, or appends one (not when empty); null removes it.</summary>
            public void Set(string key, string value)
            {
                int index = _lines.FindIndex(l => l.IndexOf('=') > 0 && !l.TrimStart().StartsWith("#")
                    && string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
                if (value == null)
                {
                    if (index >= 0) { _lines.RemoveAt(index); }
                }
                else if (index >= 0) { _lines[index] = key + "=" + value; }
                else if (value.Length > 0) { _lines.Add(key + "=" + value); }
            }

            public void Save()
            {
                string tmp = _path + ".tmp";
                File.WriteAllLines(tmp, _lines);
                File.Copy(tmp, _path, true);
                File.Delete(tmp);
            }
        }
    }

    /// <summary>Arguments of a drive change: the drive whose file changed.</summary>
    public class DeviceChangedEventArgs : EventArgs
    {
        public DeviceChangedEventArgs(int driveNumber) { DriveNumber = driveNumber; }
        public int DriveNumber { get; private set; }
    }

    /// <summary>Watches the drive folder and reports drives (files) that appear, change or go.</summary>
    public class DeviceChangeWatcher
    {
        private readonly object _lock = new object();
        private FileSystemWatcher _watcher;
        private string _folder;

        public DeviceChangeWatcher() { }
        public DeviceChangeWatcher(string folder) { _folder = folder; }

        public event EventHandler<DeviceChangedEventArgs> DeviceChanged;

        public bool IsWatching { get { lock (_lock) { return _watcher != null; } } }

        /// <summary>Starts watching; false when the folder does not exist.</summary>
        public bool Begin()
        {
            lock (_lock)
            {
                if (_watcher != null) { return true; }
                string folder = _folder ?? DriveControl.DefaultFolder;
                if (!Directory.Exists(folder)) { return false; }
                _watcher = new FileSystemWatcher(folder, "?.txt");
                _watcher.Created += OnChanged;
                _watcher.Changed += OnChanged;
                _watcher.Deleted += OnChanged;
                _watcher.Renamed += OnChanged;
                _watcher.EnableRaisingEvents = true;
                return true;
            }
        }

        public void End()
        {
            lock (_lock)
            {
                if (_watcher == null) { return; }
                _watcher.EnableRaisingEvents = false;
                _watcher.Dispose();
                _watcher = null;
            }
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            string name = Path.GetFileNameWithoutExtension(e.Name);
            var handler = DeviceChanged;
            if (handler != null && name.Length == 1 && char.IsLetter(name[0]))
            {
                handler(this, new DeviceChangedEventArgs(char.ToUpperInvariant(name[0]) - 'A'));
            }
        }
    }
}
