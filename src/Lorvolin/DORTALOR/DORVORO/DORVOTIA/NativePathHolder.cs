// NativePathHolder's native storage: the 260-char path buffer it reads and writes through
// Module1.wcslen/CopyTruncated (freed by Module1.delete), and its entries kept in native memory.
using System;

/// <summary>One entry of a NativePathHolder as it lies in native memory.</summary>
public unsafe struct NativeEntry
{
    public fixed char dirName[260];
    public fixed char fileName[260];
    public long creationTime;
    public long lastWriteTime;
    public fixed byte continuousShootID[8];
    public byte flags;
}

public partial class NativePathHolder
{
    private const byte HasCreationTime = 1, HasLastWriteTime = 2, HasContinuousShootID = 4;
    private int entryCount;

    public unsafe NativePathHolder()
    {
        pathBuffer = (char*)Module1.@new(260 * sizeof(char));
        pathBuffer[0] = '\0';
    }

    /// <summary>The stored entries, each as a new FileInfoRecord.</summary>
    public virtual unsafe IEntryInfo[] GetEntries()
    {
        IEntryInfo[] entries = new IEntryInfo[entryCount];
        for (int i = 0; i < entryCount; i++)
        {
            NativeEntry* e = entryPointer + i;
            IEntryInfo entry = CreateEntry();
            entry.DirName = Module1.wcslen(e->dirName) > 0u ? new string(e->dirName) : null;
            entry.FileName = Module1.wcslen(e->fileName) > 0u ? new string(e->fileName) : null;
            if ((e->flags & HasCreationTime) != 0) entry.CreationTime = DateTime.FromBinary(e->creationTime);
            if ((e->flags & HasLastWriteTime) != 0) entry.LastWriteTime = DateTime.FromBinary(e->lastWriteTime);
            if ((e->flags & HasContinuousShootID) != 0)
            {
                byte[] id = new byte[8];
                for (int b = 0; b < 8; b++) id[b] = e->continuousShootID[b];
                entry.ContinuousShootID = id;
            }
            entries[i] = entry;
        }
        return entries;
    }

    /// <summary>Replaces the stored entries with copies of the first count of the given ones.</summary>
    public virtual unsafe void CopyEntries(IEntryInfo[] entries, int count)
    {
        if (entryPointer != null)
        {
            Module1.delete(entryPointer);
            entryPointer = null;
        }
        entryCount = 0;
        if (count <= 0)
            return;
        entryPointer = (NativeEntry*)Module1.@new((nuint)(count * sizeof(NativeEntry)));
        for (int i = 0; i < count; i++)
        {
            IEntryInfo entry = entries[i];
            NativeEntry* e = entryPointer + i;
            CopyText(e->dirName, entry.DirName);
            CopyText(e->fileName, entry.FileName);
            e->flags = 0;
            if (entry.CreationTime != null) { e->creationTime = ((DateTime)entry.CreationTime).ToBinary(); e->flags |= HasCreationTime; }
            if (entry.LastWriteTime != null) { e->lastWriteTime = ((DateTime)entry.LastWriteTime).ToBinary(); e->flags |= HasLastWriteTime; }
            if (entry.ContinuousShootID != null)
            {
                for (int b = 0; b < 8; b++) e->continuousShootID[b] = entry.ContinuousShootID[b];
                e->flags |= HasContinuousShootID;
            }
        }
        entryCount = count;
    }

    private static unsafe void CopyText(char* buffer, string text)
    {
        fixed (char* source = text)
        {
            Module1.CopyTruncated(buffer, 260u, source);
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>Copies src into dst of n chars, cut to n-1 chars and terminated (a null src gives ""); 0 ok.</summary>
    internal static int CopyTruncated(char* dst, uint n, char* src)
    {
        uint i = 0u;
        if (src != null)
            for (; i + 1u < n && src[i] != '\0'; i++) dst[i] = src[i];
        dst[i] = '\0';
        return 0;
    }
}
