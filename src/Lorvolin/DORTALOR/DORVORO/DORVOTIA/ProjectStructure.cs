/// <summary>
/// Holds directory-entry records (directory, file name, creation and last-write times, an 8-byte
/// continuous shoot ID) and a holder that exposes a native path buffer and entry pointer through
/// IEntryCollection. FileInfoRecord and ResourceHolder follow the dispose pattern, but their
/// release steps are empty. NativePathHolder frees its two native allocations with Module1.delete.
/// Its FileName reads and writes pathBuffer directly, so that pointer must refer to a valid
/// wide-character buffer before the property is used.
/// </summary>
public class FileInfoRecord : IEntryInfo, System.IDisposable {
    internal string dirName;
    internal string fileName;
    /// <summary>
    /// Typed as System.ValueType, so any struct assigned here is boxed and callers must cast it
    /// back to read it.
    /// </summary>
    internal System.ValueType creationTime;
    internal System.ValueType lastWriteTime;
    internal byte[] shootId;
    public FileInfoRecord() {
    }
    private void Cleanup() {
        ReleaseUnmanaged();
    }
    private void ReleaseUnmanaged() {
    }
    public virtual string DirName {
        get { return dirName; }
        set { dirName = value; }
    }
    public virtual string FileName {
        get { return fileName; }
        set { fileName = value; }
    }
    public virtual System.ValueType CreationTime {
        get { return creationTime; }
        set { creationTime = value; }
    }
    public virtual System.ValueType LastWriteTime {
        get { return lastWriteTime; }
        set { lastWriteTime = value; }
    }
    public virtual byte[] ContinuousShootID {
        get { return shootId; }
        set {
            // Each set allocates a fresh array, so the record never shares the caller's array. A
            // null value makes Array.Copy throw ArgumentNullException, and a value shorter than 8
            // bytes makes it throw ArgumentException. Bytes past the eighth are dropped. The
            // getter returns the stored array itself, so edits to it change the record.
            shootId = new byte[8];
            System.Array.Copy(value, shootId, 8);
        }
    }
    protected virtual void Dispose(bool disposing) {
        // Both branches end in ReleaseUnmanaged; the disposing branch just reaches it through
        // Cleanup.
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
public class ResourceHolder : System.IDisposable {
    public ResourceHolder() {
    }
    private void Cleanup() {
        ReleaseUnmanaged();
    }
    private void ReleaseUnmanaged() {
    }
    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
public partial class NativePathHolder : IEntryCollection, System.IDisposable {
    internal unsafe NativeEntry* entryPointer;
    internal unsafe char* pathBuffer;
    private void Cleanup() {
        ReleaseUnmanaged();
    }
    private unsafe void ReleaseUnmanaged() {
        // Clearing the pointer after Module1.delete lets Dispose run more than once without passing
        // the same buffer to it twice.
        if (pathBuffer != null) {
            Module1.delete(pathBuffer);
            pathBuffer = null;
        }
        if (entryPointer != null) {
            Module1.delete(entryPointer);
            entryPointer = null;
        }
    }
    /// <summary>
    /// The getter treats an empty pathBuffer as no name and returns null rather than an empty string.
    /// </summary>
    public virtual unsafe string FileName {
        get {
            if (Module1.wcslen(pathBuffer) > 0u) {
                return new string(pathBuffer);
            }
            return null;
        }
        set {
            // The string is copied into unmanaged UTF-16 memory with a terminator, which gives
            // CopyTruncated a char pointer to read from.
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(value);
            // The copy into pathBuffer is bounded to 260 characters, so a longer value keeps its
            // first 259 characters.
            Module1.CopyTruncated(pathBuffer, 260u, (char*)memory.ToPointer());
            // The temporary copy is freed right after the copy, so pathBuffer keeps its own
            // characters.
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(memory);
        }
    }
    public virtual IEntryInfo CreateEntry() {
        // Each call returns a new record whose fields are all null.
        return new FileInfoRecord();
    }
    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
public interface IEntryCollection {
    string FileName { get; set; }
    IEntryInfo[] GetEntries();
    void CopyEntries(IEntryInfo[] entries, int count);
    IEntryInfo CreateEntry();
}
/// <summary>
/// CreationTime and LastWriteTime are boxed value types, and ContinuousShootID is expected to carry
/// 8 bytes.
/// </summary>
public interface IEntryInfo {
    string DirName { get; set; }
    string FileName { get; set; }
    System.ValueType CreationTime { get; set; }
    System.ValueType LastWriteTime { get; set; }
    byte[] ContinuousShootID { get; set; }
}
