// Stand-in for the media engine's stream writer (behind CStreamCreatorWrapper and
// CContentInfoWriterWrapper). It writes an output recording in the stand-in's text format
// (see Recording.cs) holding exactly the frame ranges it is given: one scene line per range with
// its source file and start frame. It reports progress frame by frame, stops when told to cancel,
// and can delete the files it created. Also writes the temporary play-list recording.
using System;
using System.Collections.Generic;
using System.IO;

namespace MediaEngine
{
    public sealed class ContentWriter
    {
        /// <summary>Full paths of the files this writer created (its real files).</summary>
        public readonly List<string> CreatedFiles = new List<string>();

        /// <summary>Writes the ranges (stream times of their scenes, End excluded) as a recording at path.
        /// progress gets 0..100 each time the percentage moves; when it returns false the writing stops
        /// and Write returns false, leaving the partial file for DeleteCreatedFiles.</summary>
        public bool Write(string path, IList<PlayRange> ranges, Func<int, bool> progress)
        {
            long total = 0, done = 0;
            foreach (PlayRange r in ranges) total += Math.Max(0, End(r) - First(r));
            CreatedFiles.Add(Path.GetFullPath(path));
            using (var w = new StreamWriter(path))
            {
                w.Write(ranges[0].Scene.Owner.Header());
                int shown = -1;
                foreach (PlayRange r in ranges)
                {
                    long first = First(r), end = End(r);
                    for (long f = first; f < end; f++)
                    {
                        int pct = (int)(++done * 100 / total);
                        if (pct != shown && progress != null && !progress(shown = pct)) return false;
                    }
                    if (end > first) w.Write($"scene={r.Scene.FileName},{end - first},{first}\n");
                    w.Flush();
                }
            }
            return true;
        }

        /// <summary>The play-list file: a recording holding the ranges, written at once.</summary>
        public static void WritePlayList(string path, IList<PlayRange> ranges) => new ContentWriter().Write(path, ranges, null);

        /// <summary>Deletes the files this writer created; returns how many were there.</summary>
        public int DeleteCreatedFiles()
        {
            int n = 0;
            foreach (string f in CreatedFiles)
                if (File.Exists(f)) { File.Delete(f); n++; }
            CreatedFiles.Clear();
            return n;
        }

        static long First(PlayRange r) => r.Scene.StreamFrame(r.Start);
        static long End(PlayRange r) => Math.Min(r.Scene.Owner.TicksToFrame(r.End), r.Scene.StartFrame + r.Scene.Frames);
    }
}
