public class FileInfoRecord : IEntryInfo, System.IDisposable {
    internal string dirName;
    internal string fileName;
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
        // The setter always allocates a fresh 8-byte array and copies exactly 8 bytes, so a value
        // shorter than 8 bytes throws and extra bytes are dropped.
        set {
            shootId = new byte[8];
            System.Array.Copy(value, shootId, 8);
        }
    }
    protected virtual void Dispose4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose4(true);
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
    protected virtual void Dispose3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose3(true);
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
        // Clearing the pointer after Module1.mo lets Dispose run more than once without passing
        // the same buffer to it twice.
        if (pathBuffer != null) {
            Module1.mo(pathBuffer);
            pathBuffer = null;
        }
        if (entryPointer != null) {
            Module1.delete(entryPointer);
            entryPointer = null;
        }
    }
    /// <summary>
    /// The getter treats a zero result from Module1.os on pathBuffer as no name and returns null
    /// rather than an empty string.
    /// </summary>
    public virtual unsafe string FileName {
        get {
            string name;
            if (Module1.os(pathBuffer) > 0u) {
                name = new string(pathBuffer);
            } else {
                name = null;
            }
            return name;
        }
        set {
            char* source;
            // The string is copied to COM task memory only to get a native pointer, and that
            // memory is freed right after the copy.
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(value);
            source = (char*)memory.ToPointer();
            // The copy into pathBuffer is bounded to 260 characters, so a longer value cannot be
            // stored whole; Module1.a decides how it is cut.
            Module1.a(pathBuffer, 260u, source);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(memory);
        }
    }
    /// <summary>
    /// Each call returns a new, empty FileInfoRecord that is not attached to this holder.
    /// </summary>
    public virtual IEntryInfo CreateEntry() {
        IEntryInfo entry = new FileInfoRecord();
        return entry;
    }
    protected virtual void Dispose2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
        if (disposing) {
            Cleanup();
        } else {
            ReleaseUnmanaged();
        }
    }
    public void Dispose() {
        Dispose2(true);
        System.GC.SuppressFinalize(this);
    }
}
public interface IEntryCollection {
    string FileName { get; set; }
    IEntryInfo[] GetEntries();
    void CopyEntries(IEntryInfo[] entries, int count);
    IEntryInfo CreateEntry();
}
public interface IEntryInfo {
    string DirName { get; set; }
    string FileName { get; set; }
    System.ValueType CreationTime { get; set; }
    System.ValueType LastWriteTime { get; set; }
    byte[] ContinuousShootID { get; set; }
}
