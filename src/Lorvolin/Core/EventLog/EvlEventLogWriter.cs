using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lorvolin.Core.EventLog
{
    /// <summary>
    /// Event log file writer (the ".evl" format): a text file of UTF-8 lines, one record a line,
    /// its fields separated by tabs:
    /// <c>time (yyyy-MM-dd HH:mm:ss.fff)	type	level	code1 (hex)	code2 (hex)	Class.Method	text</c>.
    /// Tabs and line breaks inside the text are written as spaces. Both the writer (settings, Open,
    /// Close) and the sink records are sent to.
    /// </summary>
    public class EvlEventLogWriter : IEventLogWriter, IEventLogSink
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private readonly object _lock = new object();
        private readonly List<string> _pending = new List<string>();
        private string _path;
        private long _count;
        private bool _hooked;

        public bool Output { get; set; }
        public int RecordCacheSize { get; set; } = 32;
        public uint MaxRecordCount { get; set; }
        public bool AsyncWrite { get; set; }
        public int LogLevel { get; set; }
        public bool OutputDebugWindow { get; set; }
        public string FilePath { get { return _path; } }

        /// <summary>Records now in the file (not counting those held back).</summary>
        public long RecordCount { get { lock (_lock) { return _count; } } }

        public void Open(string path)
        {
            if (path == null) { throw new ArgumentNullException("path"); }
            lock (_lock)
            {
                CloseCore();
                string dir = Path.GetDirectoryName(Path.GetFullPath(path));
                if (!string.IsNullOrEmpty(dir)) { Directory.CreateDirectory(dir); }
                if (!File.Exists(path)) { File.WriteAllText(path, string.Empty); }
                _path = path;
                _count = 0;
                foreach (string line in File.ReadLines(path))
                {
                    if (line.Length > 0) { _count++; }
                }
                Trim();
                if (!_hooked)
                {
                    // Records held back by AsyncWrite still reach the file when the process ends.
                    AppDomain.CurrentDomain.ProcessExit += delegate { Flush(); };
                    _hooked = true;
                }
            }
        }

        public void WriteRecord(MethodInfo methodInfo, RecordType recordType, int level, int code1, int code2, string description)
        {
            if (!Output || level > LogLevel) { return; }
            string line = FormatRecord(DateTime.Now, methodInfo, recordType, level, code1, code2, description);
            if (OutputDebugWindow) { System.Diagnostics.Trace.WriteLine(line); }
            lock (_lock)
            {
                if (_path == null) { return; }
                _pending.Add(line);
                if (!AsyncWrite || _pending.Count >= Math.Max(1, RecordCacheSize)) { FlushCore(); }
            }
        }

        public void Flush()
        {
            lock (_lock) { FlushCore(); }
        }

        public void Close()
        {
            lock (_lock) { CloseCore(); }
        }

        void IDisposable.Dispose()
        {
            Close();
        }

        /// <summary>One record as the line written to the file.</summary>
        public static string FormatRecord(DateTime time, MethodInfo methodInfo, RecordType recordType, int level, int code1, int code2, string description)
        {
            string text = (description ?? string.Empty).Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t0x{3:X8}\t0x{4:X8}\t{5}\t{6}",
                time, recordType, level, code1, code2, (methodInfo == null) ? string.Empty : methodInfo.ToString(), text);
        }

        private void CloseCore()
        {
            FlushCore();
            _path = null;
        }

        private void FlushCore()
        {
            if (_path == null || _pending.Count == 0) { return; }
            File.AppendAllText(_path, string.Join("\n", _pending) + "\n", Utf8);
            _count += _pending.Count;
            _pending.Clear();
            Trim();
        }

        /// <summary>Drops the oldest records past MaxRecordCount.</summary>
        private void Trim()
        {
            if (MaxRecordCount == 0 || _count <= MaxRecordCount) { return; }
            var lines = new List<string>();
            foreach (string line in File.ReadLines(_path))
            {
                if (line.Length > 0) { lines.Add(line); }
            }
            int drop = Math.Max(0, lines.Count - (int)MaxRecordCount);
            lines.RemoveRange(0, drop);
            string tmp = _path + ".tmp";
            File.WriteAllText(tmp, lines.Count == 0 ? string.Empty : string.Join("\n", lines) + "\n", Utf8);
            File.Copy(tmp, _path, true);
            File.Delete(tmp);
            _count = lines.Count;
        }
    }
}
