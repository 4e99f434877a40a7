// The absent partial part of 002_part's NativePathHolder: the 260-char path buffer it reads and
// writes through Module1.os/a (freed by Module1.mo), and its entry list.
using System.Collections.Generic;

public partial class NativePathHolder
{
    private readonly List<IEntryInfo> entries = new List<IEntryInfo>();

    public unsafe NativePathHolder()
    {
        pathBuffer = Module1.AllocPathBuffer(260);
    }

    public virtual IEntryInfo[] GetEntries() => entries.ToArray();

    /// <summary>Replaces the entries with the first count of the given ones.</summary>
    public virtual void CopyEntries(IEntryInfo[] source, int count)
    {
        entries.Clear();
        for (int i = 0; i < count && source != null && i < source.Length; i++)
            entries.Add(source[i]);
    }
}
