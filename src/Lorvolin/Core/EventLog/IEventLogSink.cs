namespace Lorvolin.Core.EventLog
{
    /// <summary>
    /// Receives event log records.
    /// </summary>
    public interface IEventLogSink
    {
        /// <summary>
        /// Writes one record: where it comes from, its type, its level (records above the writer's
        /// LogLevel are dropped), two codes and a text.
        /// </summary>
        void WriteRecord(MethodInfo methodInfo, RecordType recordType, int level, int code1, int code2, string description);
    }
}
