using System;

namespace Lorvolin.Core.EventLog
{
    /// <summary>
    /// Settings and life of an event log file. The settings are made before Open.
    /// </summary>
    public interface IEventLogWriter : IDisposable
    {
        /// <summary>Records are written only while this is on.</summary>
        bool Output { get; set; }
        /// <summary>With AsyncWrite, records are held until this many wait, then written together.</summary>
        int RecordCacheSize { get; set; }
        /// <summary>At most this many records are kept in the file; the oldest go first. 0 means no limit.</summary>
        uint MaxRecordCount { get; set; }
        /// <summary>Off: each record reaches the file before WriteRecord returns.</summary>
        bool AsyncWrite { get; set; }
        /// <summary>Records whose level is above this are dropped.</summary>
        int LogLevel { get; set; }
        /// <summary>Each record also goes to the debug output.</summary>
        bool OutputDebugWindow { get; set; }
        /// <summary>The file's path, once opened.</summary>
        string FilePath { get; }

        /// <summary>Opens (or creates) the log file; records already in it are kept.</summary>
        void Open(string path);
        /// <summary>Writes the records held back.</summary>
        void Flush();
        /// <summary>Writes the records held back and closes the file.</summary>
        void Close();
    }
}
