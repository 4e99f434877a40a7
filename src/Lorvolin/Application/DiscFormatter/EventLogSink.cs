/*
 * Adapts an IEventLogSink into a set of logging helpers that tag each record with a severity, up
 * to two numeric codes, the calling method and a text. Every helper funnels into the five-argument
 * Write, which wraps the MethodBase in the event log's own MethodInfo type and passes the record
 * on. The params overloads first format the text with string.Format. When the wrapped sink is
 * null, every call does nothing, and that includes the formatting.
 */
using Lorvolin.Core.EventLog;
using MethodInfo = Lorvolin.Core.EventLog.MethodInfo;
using System.Reflection;

namespace Lorvolin.Application.DiscFormatter
{
    public class EventLogSink
    {
        /// <summary>
        /// May be null; both Write overloads check it before doing any work.
        /// </summary>
        private IEventLogSink _sink;

        public EventLogSink(IEventLogSink sink)
        {
            _sink = sink;
        }

        public IEventLogSink CoreInterface
        {
            get
            {
                return _sink;
            }
        }

        public void Write(RecordType recType, int code1, int code2, MethodBase methodBase, string description)
        {
            if (_sink != null)
            {
                // The only call to WriteRecord, and it passes the third argument as 0 while code1
                // and code2 go through unchanged.
                _sink.WriteRecord(new MethodInfo(methodBase), recType, 0, code1, code2, description);
            }
        }

        public void Write(RecordType recType, int code1, int code2, MethodBase methodBase, string description, params object[] args)
        {
            if (_sink != null)
            {
                // Formatting happens only inside the null check, so a missing sink also skips any
                // FormatException from a mismatched template; for example, WriteError(mb, 7,
                // "Failed {0}", "disc") arrives here and becomes "Failed disc" with code1 7 and
                // code2 0.
                description = string.Format(description, args);
                Write(recType, code1, code2, methodBase, description);
            }
        }

        // Simple writting methods
        public void WriteInfo(MethodBase methodBase, string description)
        {
            // A call with no extra arguments binds to this overload rather than the params one, so
            // braces in the text are written literally instead of formatted.
            Write(RecordType.Information, 0, 0, methodBase, description);
        }

        public void WriteInfo(MethodBase methodBase, string description, params object[] args)
        {
            Write(RecordType.Information, 0, 0, methodBase, description, args);
        }

        public void WriteWarning(MethodBase methodBase, string description)
        {
            Write(RecordType.Warning, 0, 0, methodBase, description);
        }

        public void WriteWarning(MethodBase methodBase, string description, params object[] args)
        {
            Write(RecordType.Warning, 0, 0, methodBase, description, args);
        }

        /// <summary>
        /// An integer right after methodBase selects these code overloads; the single code becomes
        /// code1 and code2 stays 0.
        /// </summary>
        public void WriteWarning(MethodBase methodBase, int code, string description)
        {
            Write(RecordType.Warning, code, 0, methodBase, description);
        }

        public void WriteWarning(MethodBase methodBase, int code, string description, params object[] args)
        {
            Write(RecordType.Warning, code, 0, methodBase, description, args);
        }

        public void WriteWarning(MethodBase methodBase, int code1, int code2, string description)
        {
            Write(RecordType.Warning, code1, code2, methodBase, description);
        }

        public void WriteWarning(MethodBase methodBase, int code1, int code2, string description, params object[] args)
        {
            Write(RecordType.Warning, code1, code2, methodBase, description, args);
        }

        public void WriteError(MethodBase methodBase, string description)
        {
            Write(RecordType.Error, 0, 0, methodBase, description);
        }

        public void WriteError(MethodBase methodBase, string description, params object[] args)
        {
            Write(RecordType.Error, 0, 0, methodBase, description, args);
        }

        public void WriteError(MethodBase methodBase, int code, string description)
        {
            Write(RecordType.Error, code, 0, methodBase, description);
        }

        public void WriteError(MethodBase methodBase, int code, string description, params object[] args)
        {
            Write(RecordType.Error, code, 0, methodBase, description, args);
        }

        public void WriteError(MethodBase methodBase, int code1, int code2, string description)
        {
            Write(RecordType.Error, code1, code2, methodBase, description);
        }

        public void WriteError(MethodBase methodBase, int code1, int code2, string description, params object[] args)
        {
            Write(RecordType.Error, code1, code2, methodBase, description, args);
        }
    }
}
