// Stand-in for the media engine (decoder, player, stream writer) behind the scene-cut editor.
// There is no video: a recording is a small text file (format below). This file reads it and
// answers what the content-info reader (scenes, times, real file names), the stream-info reader
// (a frame as an image: blank, with its frame number written on it) and the scene analysis
// (IIS: OK/NG ranges) would answer, all computed from that file.
//
//   # comment                   blank lines and lines starting with # are skipped
//   fps=30000/1001              frame rate as rate/scale (or a whole number); default 30000/1001
//   size=640x360                frame size; default 640x360
//   aspect=16:9                 display aspect; default the frame size
//   scene=<file>,<frames>[,<start>]   one line per scene, in timeline order: its source file
//                               (relative to this file's folder), its length in frames and the
//                               frame inside that file where it starts (default 0)
//   ok=<from>,<to>              a good range (IIS type 1), frames on the joined timeline, <to> excluded
//   ng=<from>,<to>[,<type>]     a bad range, IIS type -1..-7 (default -1)
//
// Times are 100-ns ticks (TimeSpan ticks); frame <-> time rounds to the nearest, like the editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace MediaEngine
{
    /// <summary>A recording: frame rate, frame size, its scenes on one joined timeline, OK/NG ranges.</summary>
    public sealed class Recording
    {
        public string FileName;
        public int Fps = 30000, FpsScale = 1001, Width = 640, Height = 360, AspectX, AspectY;
        public readonly List<Scene> Scenes = new List<Scene>();
        public readonly List<IisRange> Iis = new List<IisRange>();

        public long TotalFrames { get { long n = 0; foreach (Scene s in Scenes) n += s.Frames; return n; } }
        public long Duration => FrameToTicks(TotalFrames);

        public long FrameToTicks(long frame) => (frame * 10000000L * FpsScale + (Fps + 1) / 2) / Fps;
        public long TicksToFrame(long ticks) => (ticks * Fps + (FpsScale * 10000000L + 1) / 2) / (FpsScale * 10000000L);

        /// <summary>The frame on show at a time: the last one starting at or before it.</summary>
        public long FrameAt(long ticks)
        {
            long f = ticks * Fps / (FpsScale * 10000000L);
            while (FrameToTicks(f + 1) <= ticks) f++;
            while (f > 0 && FrameToTicks(f) > ticks) f--;
            return f;
        }

        /// <summary>The real file making up the content at an index (one per scene).</summary>
        public string GetRealFileName(int index) => Scenes[index].FileName;

        public static Recording Load(string path)
        {
            var r = new Recording { FileName = Path.GetFullPath(path) };
            string dir = Path.GetDirectoryName(r.FileName);
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                int eq = line.IndexOf('=');
                string key = eq < 0 ? "" : line.Substring(0, eq).Trim(), v = line.Substring(eq + 1).Trim();
                string[] p = v.Split(',');
                switch (key)
                {
                    case "fps": p = v.Split('/'); r.Fps = int.Parse(p[0]); r.FpsScale = p.Length > 1 ? int.Parse(p[1]) : 1; break;
                    case "size": p = v.Split('x'); r.Width = int.Parse(p[0]); r.Height = int.Parse(p[1]); break;
                    case "aspect": p = v.Split(':'); r.AspectX = int.Parse(p[0]); r.AspectY = int.Parse(p[1]); break;
                    case "scene":
                        r.Scenes.Add(new Scene(r, r.Scenes.Count, Path.GetFullPath(Path.Combine(dir, p[0].Trim())),
                            long.Parse(p[1]), p.Length > 2 ? long.Parse(p[2]) : 0, r.TotalFrames));
                        break;
                    case "ok": r.Iis.Add(new IisRange(r, long.Parse(p[0]), long.Parse(p[1]), 1)); break;
                    case "ng": r.Iis.Add(new IisRange(r, long.Parse(p[0]), long.Parse(p[1]), p.Length > 2 ? int.Parse(p[2]) : -1)); break;
                    default: throw new FormatException(path + ": cannot read \"" + raw + "\"");
                }
            }
            if (r.AspectX == 0) { r.AspectX = r.Width; r.AspectY = r.Height; }
            return r;
        }

        internal string Header() =>
            "# recording written by the media engine stand-in\n" +
            $"fps={Fps}/{FpsScale}\nsize={Width}x{Height}\naspect={AspectX}:{AspectY}\n";
    }

    /// <summary>A scene: a run of frames of one source file, placed on the joined timeline.
    /// Also the stream-info reader of that scene.</summary>
    public sealed class Scene
    {
        public readonly Recording Owner;
        public readonly int Index;
        /// <summary>Full path of its source (real) file.</summary>
        public readonly string FileName;
        /// <summary>Length in frames; first frame inside the source; first frame on the joined timeline.</summary>
        public readonly long Frames, StartFrame, FirstFrame;

        internal Scene(Recording owner, int index, string fileName, long frames, long startFrame, long firstFrame)
        {
            Owner = owner; Index = index; FileName = fileName; Frames = frames; StartFrame = startFrame; FirstFrame = firstFrame;
        }

        public long StartTimeVideo => Owner.FrameToTicks(FirstFrame);
        public long StartTimeScene => Owner.FrameToTicks(StartFrame);
        public long Duration => Owner.FrameToTicks(FirstFrame + Frames) - StartTimeVideo;
        public long TimeOfOneFrame => Owner.FrameToTicks(1);

        /// <summary>A source frame number kept inside this scene.</summary>
        public long Clamp(long frame) => Math.Max(StartFrame, Math.Min(frame, StartFrame + Frames - 1));

        /// <summary>The source frame at a time of its stream (times start at StartTimeScene), clamped to the scene.</summary>
        public long StreamFrame(long time) => Clamp(Owner.TicksToFrame(time));

        /// <summary>Draws the frame at a stream time; time is set to that frame's time.</summary>
        public Bitmap GetFrameBitmap(ref long time, int width, int height)
        {
            long f = StreamFrame(time);
            time = Owner.FrameToTicks(f);
            var b = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(b)) DrawFrame(g, new Rectangle(0, 0, width, height), f);
            return b;
        }

        /// <summary>A blank frame (a shade per scene) showing its timeline frame number, scene and source frame.</summary>
        internal void DrawFrame(Graphics g, Rectangle r, long sourceFrame)
        {
            using (var back = new SolidBrush(Color.FromArgb(30, 40 + 50 * (Index % 4), 90)))
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6, r.Height / 8), GraphicsUnit.Pixel))
            using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(back, r);
                string text = $"frame {FirstFrame + sourceFrame - StartFrame}\nscene {Index + 1}/{Owner.Scenes.Count}\n{Path.GetFileName(FileName)} #{sourceFrame}";
                g.DrawString(text, font, Brushes.White, r, fmt);
            }
        }
    }

    /// <summary>A scene-analysis (IIS) range: type 1 = OK, -1..-7 = NG kinds; From/To frames on the joined timeline, To excluded.</summary>
    public sealed class IisRange
    {
        public readonly Recording Owner;
        public readonly long From, To;
        public readonly int Type;

        internal IisRange(Recording owner, long from, long to, int type) { Owner = owner; From = from; To = to; Type = type; }

        public long InPoint => Owner.FrameToTicks(From);
        public long OutPoint => Owner.FrameToTicks(To);
        /// <summary>Index of the scene holding the in point (the editor's inFileNo).</summary>
        public int SceneIndex => Owner.Scenes.FindLastIndex(s => s.FirstFrame <= From);
    }
}
