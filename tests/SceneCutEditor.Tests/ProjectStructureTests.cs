/*
 * Tests NativePathHolder, which keeps a project file name and a list of entries in native memory.
 * Entries made by CreateEntry are copied in with CopyEntries and read back with GetEntries as
 * FileInfoRecord objects. The tests check that values survive the round trip, that long names are
 * shortened, and that Dispose may be called twice.
 */
using System;
using Xunit;

public class ProjectStructureTests
{
    [Fact]
    public void HolderKeepsItsEntriesInNativeMemory()
    {
        using (var holder = new NativePathHolder())
        {
            Assert.Null(holder.FileName);
            holder.FileName = @"D:\Video\0001.cont";
            Assert.Equal(@"D:\Video\0001.cont", holder.FileName);

            IEntryInfo first = holder.CreateEntry();
            first.DirName = @"D:\Video";
            first.FileName = "0001.mts";
            first.CreationTime = new DateTime(2020, 1, 2, 3, 4, 5);
            first.LastWriteTime = new DateTime(2021, 6, 7, 8, 9, 10);
            first.ContinuousShootID = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            IEntryInfo second = holder.CreateEntry();
            second.FileName = "0002.mts";
            // Only the first two elements of the three are copied, so the repeated first entry is
            // dropped and GetEntries returns exactly two entries.
            holder.CopyEntries(new[] { first, second, first }, 2);
            // Changing the source after CopyEntries must not reach the stored copy, which still
            // reads back as 0001.mts below.
            first.FileName = "changed";

            IEntryInfo[] entries = holder.GetEntries();
            Assert.Equal(2, entries.Length);
            Assert.IsType<FileInfoRecord>(entries[0]);
            Assert.Equal(@"D:\Video", entries[0].DirName);
            Assert.Equal("0001.mts", entries[0].FileName);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), entries[0].CreationTime);
            Assert.Equal(new DateTime(2021, 6, 7, 8, 9, 10), entries[0].LastWriteTime);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, entries[0].ContinuousShootID);
            // Fields never set on the second entry read back as null, not as empty values or
            // DateTime.MinValue.
            Assert.Null(entries[1].DirName);
            Assert.Null(entries[1].CreationTime);
            Assert.Null(entries[1].ContinuousShootID);
            // Each GetEntries call builds new record objects, so callers never share an entry with
            // the holder.
            Assert.NotSame(entries[0], holder.GetEntries()[0]);
        }
    }

    [Fact]
    public void NamesAreCutAt260Characters()
    {
        using (var holder = new NativePathHolder())
        {
            // A 300-character name reads back as its first 259 characters; the check below applies
            // the same limit to an entry name of 400.
            holder.FileName = new string('x', 300);
            Assert.Equal(259, holder.FileName.Length);
            IEntryInfo entry = holder.CreateEntry();
            entry.FileName = new string('y', 400);
            holder.CopyEntries(new[] { entry }, 1);
            Assert.Equal(new string('y', 259), holder.GetEntries()[0].FileName);
        }
    }

    [Fact]
    public void DisposeTwiceFreesOnce()
    {
        var holder = new NativePathHolder();
        // There are no assertions: the test passes if the second Dispose neither throws nor
        // crashes the process after an entry has been copied in.
        holder.CopyEntries(new[] { holder.CreateEntry() }, 1);
        holder.Dispose();
        holder.Dispose();
    }
}
