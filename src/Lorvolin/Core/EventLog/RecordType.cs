namespace Lorvolin.Core.EventLog
{
    /// <summary>
    /// The kind of an event log record.
    /// </summary>
    public enum RecordType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
    }
}
