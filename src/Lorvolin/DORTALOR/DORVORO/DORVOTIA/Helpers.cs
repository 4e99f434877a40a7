// Helpers the editor and its save dialog call: texts and messages, registry reads, native
// teardown, UTF-16 buffers, the save worker, status codes, and the Scene / VideoClip.Unit types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    /// <summary>
    /// Texts and message boxes. The texts come from ResTools.txt beside the exe: UTF-8 lines
    /// "ID=text" with .NET {0} placeholders; blank lines and lines starting with '#' are skipped,
    /// and "\n" in a text stands for a line break. A missing id reads as the id itself.
    /// </summary>
    public static class ResTools
    {
        public const string FileName = "ResTools.txt";
        private static Dictionary<string, string> texts;
        private static string applicationName;

        /// <summary>ResTools.txt in the exe's folder (its original folder even when shadow-copied).</summary>
        public static string TextFilePath
        {
            get
            {
                string folder;
                try { folder = Path.GetDirectoryName(new Uri(typeof(ResTools).Assembly.CodeBase).LocalPath); }
                catch (Exception ex) when (ex is UriFormatException || ex is NotSupportedException || ex is ArgumentException)
                { folder = AppDomain.CurrentDomain.BaseDirectory; }
                return Path.Combine(folder, FileName);
            }
        }

        private static Dictionary<string, string> Texts
        {
            get
            {
                if (texts == null)
                    texts = Load(TextFilePath);
                return texts;
            }
        }

        /// <summary>Reads an "ID=text" file; a missing file gives no texts.</summary>
        public static Dictionary<string, string> Load(string path)
        {
            var map = new Dictionary<string, string>(StringComparer.Ordinal);
            if (!File.Exists(path)) return map;
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                if (eq <= 0) continue;
                map[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
            }
            return map;
        }

        public static string GetTextResource(string id) => GetTextResource(id, id);

        public static string GetTextResource(string id, string fallback)
        {
            string text;
            return id != null && Texts.TryGetValue(id, out text) ? text : fallback;
        }

        /// <summary>The caller's application name (registry Settings\APPNAME), else the editor's own.</summary>
        public static string GetApplicationName() =>
            string.IsNullOrEmpty(applicationName) ? GetTextResource("IDS_APP_NAME", "SceneCutEditor") : applicationName;

        public static void SetApplicationName(string name) => applicationName = name;

        /// <summary>Error text with its code, e.g. "text (SCE4442)"; fatal errors get the error icon.</summary>
        public static DialogResult ShowErrorMessage0(IWin32Window owner, bool fatal, string id, string code) =>
            ShowError(owner, fatal, GetTextResource(id), code);

        public static DialogResult ShowErrorMessage1(IWin32Window owner, bool fatal, string id, string code, object arg1) =>
            ShowError(owner, fatal, Format(GetTextResource(id), arg1), code);

        public static DialogResult ShowErrorMessage2(IWin32Window owner, bool fatal, string id, string code, object arg1, object arg2) =>
            ShowError(owner, fatal, Format(GetTextResource(id), arg1, arg2), code);

        public static DialogResult ShowInformationMessage0(IWin32Window owner, string id) =>
            Show(owner, GetTextResource(id), MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static DialogResult ShowInformationMessage1(IWin32Window owner, string id, object arg1) =>
            Show(owner, Format(GetTextResource(id), arg1), MessageBoxButtons.OK, MessageBoxIcon.Information);

        /// <summary>Asks a yes/no question; text is the message itself, not an id.</summary>
        public static DialogResult ShowYesNoMessage(IWin32Window owner, string text) =>
            Show(owner, text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        /// <summary>Formats with the .NET placeholders; a text without them is kept as it is.</summary>
        public static string Format(string text, params object[] args)
        {
            try { return string.Format(text, args); }
            catch (FormatException) { return text; }
        }

        private static DialogResult ShowError(IWin32Window owner, bool fatal, string text, string code) =>
            Show(owner, string.IsNullOrEmpty(code) ? text : text + " (" + code + ")", MessageBoxButtons.OK,
                fatal ? MessageBoxIcon.Error : MessageBoxIcon.Warning);

        private static DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon) =>
            owner != null ? MessageBox.Show(owner, text, GetApplicationName(), buttons, icon)
                          : MessageBox.Show(text, GetApplicationName(), buttons, icon);
    }

    /// <summary>Reads values under the product's key (SOFTWARE\Lorvolin\DORTALOR) of a registry root.</summary>
    public class RegistryUtil
    {
        public const string ProductKey = @"SOFTWARE\Lorvolin\DORTALOR";
        private readonly RegistryKey root;

        public RegistryUtil(RegistryKey root)
        {
            this.root = root;
        }

        private object GetValue(string subKey, string name)
        {
            try
            {
                using (RegistryKey key = root.OpenSubKey(ProductKey + "\\" + subKey))
                    return key?.GetValue(name);
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>The string value, or null when it is missing.</summary>
        public string GetString(string subKey, string name) => GetValue(subKey, name)?.ToString();

        /// <summary>Reads a DWORD; false (value untouched) when it is missing or not a number.</summary>
        public bool GetUInt32(string subKey, string name, ref uint value)
        {
            object raw = GetValue(subKey, name);
            switch (raw)
            {
                case int i: value = unchecked((uint)i); return true;
                case uint u: value = u; return true;
                case long l: value = unchecked((uint)l); return true;
                case string s when uint.TryParse(s, out uint parsed): value = parsed; return true;
                default: return false;
            }
        }
    }

    /// <summary>Deletes native objects the form owns, as their C++ deleting destructors do.</summary>
    public static unsafe class NativeHelper
    {
        public static void DeletePowerCheckIni(CPowerCheckIni* p) => Module1.CPowerCheckIniDeletingDestroy(p, 1u);

        public static void DeleteContStreamPlayerWrapper(CContStreamPlayerWrapper* p) => Module1.ContStreamPlayerWrapperDeletingDestroy(p, 1u);
    }

    /// <summary>A NUL-terminated UTF-16 copy of a string, valid until Dispose.</summary>
    public unsafe class String2TCHAR : IDisposable
    {
        private IntPtr buffer;

        public String2TCHAR(string text)
        {
            buffer = Marshal.StringToHGlobalUni(text ?? string.Empty);
        }

        public char* ToTCHAR() => (char*)buffer;

        public void Dispose()
        {
            if (buffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(buffer);
                buffer = IntPtr.Zero;
            }
        }
    }

    /// <summary>The save dialog's worker; Owner is the dialog it reports to.</summary>
    public class ExBackgroundWorker : BackgroundWorker
    {
        public ExBackgroundWorker(Control owner)
        {
            Owner = owner;
        }

        public Control Owner { get; }
    }

    /// <summary>Editor status (lastStatus): -1 error, 0 none.</summary>
    public enum AppStatus { Error = -1, None = 0 }

    /// <summary>Player states the playing timer compares with.</summary>
    public enum PlayerStatus : uint { PLAYER_STS_NONE = 0, PLAYER_STS_PLAYING = 1 }

    public partial class SceneCutEditor
    {
        /// <summary>
        /// One scene of the input: its stream's frame rate and picture size, where it starts on
        /// the joined timeline (startTime_Video) and inside its own stream (startTime_Scene), and
        /// the native readers it owns (released by Dispose).
        /// </summary>
        public unsafe class Scene : IDisposable
        {
            public int sceneNo;
            public int fps;
            public int fpsScale;
            public int imageWidth;
            public int imageHeight;
            public int videoAspectX;
            public int videoAspectY;
            public TimeSpan timeOfOneFrame;
            public TimeSpan duration;
            public TimeSpan startTime_Video;
            public TimeSpan startTime_Scene;
            public string sceneFileName;
            public CStreamInfoReaderWrapper* streamInfoReaderWrapper;
            public CContentInfoReaderWrapper* contentInfoReaderWrapper;

            public void Dispose()
            {
                if (streamInfoReaderWrapper != null)
                {
                    Module1.StreamInfoReaderWrapperDeletingDestroy(streamInfoReaderWrapper, 1u);
                    streamInfoReaderWrapper = null;
                }
                if (contentInfoReaderWrapper != null)
                {
                    Module1.ContentInfoReaderWrapperDeletingDestroy(contentInfoReaderWrapper, 1u);
                    contentInfoReaderWrapper = null;
                }
            }
        }

        public partial class VideoClip
        {
            /// <summary>Edit units (EditFrameUnit) in frames.</summary>
            public enum Unit { OneFrame = 1 }
        }
    }
}
