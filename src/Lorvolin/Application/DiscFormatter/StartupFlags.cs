using System;

namespace Lorvolin.Application.DiscFormatter
{
    /// <summary>
    /// What the command line asked for (see Program.ParseCommandLine).
    /// </summary>
    [Flags]
    public enum StartupFlags
    {
        None = 0,
        /// <summary>BD media are shown and formatted (on unless /NoSupportBD).</summary>
        BDSupport = 0x0001,
        /// <summary>/SupportBDR: blank BD-R may be formatted.</summary>
        BDRSupport = 0x0002,
        /// <summary>/VRFormat: DVD-RAM and DVD-RW offer the VR format, selected first.</summary>
        VRFormat = 0x0004,
        /// <summary>/NoEject: the disc stays in after formatting.</summary>
        NoEject = 0x0008,
        /// <summary>/CloseWindow: the window closes after formatting.</summary>
        CloseWindow = 0x0010,
        /// <summary>/DelVRFormat: no eject after a VR format.</summary>
        DeleteVRFormat = 0x0020,
        /// <summary>/DelAVCHDFormat: no eject after an AVCHD format.</summary>
        DeleteAVCHDFormat = 0x0040,
        /// <summary>/ProtectAutoRelease:ON: a write-protected disc is released without asking.</summary>
        ProtectAutoReleaseON = 0x0080,
        /// <summary>/ProtectAutoRelease:OFF: a write-protected disc is refused.</summary>
        ProtectAutoReleaseOFF = 0x0100,
    }
}
