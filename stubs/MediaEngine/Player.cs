// Stand-in for the media engine's player (behind CContStreamPlayerWrapper). It plays a play list
// of scene ranges by advancing its position with a clock in real time, paints the current frame
// (a blank image with its frame number, see Scene.DrawFrame) into the window it is given, and
// answers position, state and seek from that. A UI timer only repaints; no thread is used.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace MediaEngine
{
    /// <summary>A play-list entry: a range of one scene in its stream times, End excluded.</summary>
    public struct PlayRange
    {
        public Scene Scene;
        public long Start, End;
        public PlayRange(Scene scene, long start, long end) { Scene = scene; Start = start; End = end; }
    }

    public enum PlayerState { Stopped = 0, Playing = 1, Paused = 2 }

    public sealed class Player : IDisposable
    {
        readonly Control window;
        readonly Timer timer = new Timer();
        readonly Stopwatch clock = new Stopwatch();
        PlayRange[] list = new PlayRange[0];
        long basePos;
        PlayerState state;

        /// <summary>Plays into a window given by handle (Control.FromHandle, so a handle of this process).</summary>
        public Player(IntPtr hwnd) : this(Control.FromHandle(hwnd)) { }

        public Player(Control window)
        {
            this.window = window;
            window.Paint += OnPaint;
            timer.Tick += (s, e) => { Update(); window.Invalidate(); };
        }

        /// <summary>True once play ran to the end of the list (cleared by Seek and Play).</summary>
        public bool EndOfStream { get; private set; }

        public PlayerState State { get { Update(); return state; } }

        /// <summary>Length of the joined play list in ticks.</summary>
        public long Length { get { long n = 0; foreach (PlayRange r in list) n += r.End - r.Start; return n; } }

        /// <summary>Position on the joined play-list timeline in ticks.</summary>
        public long Position { get { Update(); return state == PlayerState.Playing ? basePos + clock.Elapsed.Ticks : basePos; } }

        /// <summary>Loads a play list (PrepareForPlay): stopped at its start.</summary>
        public void SetPlayList(IList<PlayRange> ranges)
        {
            list = new PlayRange[ranges.Count];
            ranges.CopyTo(list, 0);
            Halt(PlayerState.Stopped, 0);
            EndOfStream = false;
        }

        /// <summary>Plays from the current position; 0 = started, -1 = no play list.</summary>
        public int Play()
        {
            if (list.Length == 0) return -1;
            if (State != PlayerState.Playing)
            {
                EndOfStream = false;
                clock.Restart();
                state = PlayerState.Playing;
                timer.Interval = Math.Max(10, (int)(list[0].Scene.TimeOfOneFrame / 10000));
                timer.Start();
            }
            return 0;
        }

        public int Pause()
        {
            Halt(PlayerState.Paused, Position);
            return 0;
        }

        /// <summary>Moves to a time on the joined play-list timeline, clamped to it; keeps playing if playing.</summary>
        public int Seek(long ticks)
        {
            basePos = Math.Max(0, Math.Min(ticks, Length));
            EndOfStream = false;
            if (state == PlayerState.Playing) clock.Restart();
            window.Invalidate();
            return 0;
        }

        /// <summary>The frame on show: its play-list index, its time from the start of that entry, and its source frame.</summary>
        public void GetPosition(out int listNo, out long pts, out long frame)
        {
            long p = Position;
            for (listNo = 0; listNo < list.Length - 1 && p >= list[listNo].End - list[listNo].Start; listNo++)
                p -= list[listNo].End - list[listNo].Start;
            PlayRange r = list[listNo];
            frame = FrameOf(r, r.Start + p);
            pts = Math.Max(0, r.Scene.Owner.FrameToTicks(frame) - r.Start);
        }

        public void Dispose()
        {
            timer.Dispose();
            window.Paint -= OnPaint;
            window.Invalidate();
        }

        static long FrameOf(PlayRange r, long time)
        {
            Recording o = r.Scene.Owner;
            long first = o.TicksToFrame(r.Start);
            return r.Scene.Clamp(Math.Max(first, Math.Min(o.FrameAt(time), o.TicksToFrame(r.End) - 1)));
        }

        void Update()
        {
            if (state == PlayerState.Playing && basePos + clock.Elapsed.Ticks >= Length)
            {
                Halt(PlayerState.Stopped, Length);
                EndOfStream = true;
            }
        }

        void Halt(PlayerState s, long pos)
        {
            basePos = pos;
            state = s;
            clock.Reset();
            timer.Stop();
            window.Invalidate();
        }

        void OnPaint(object sender, PaintEventArgs e)
        {
            if (list.Length == 0) return;
            GetPosition(out int listNo, out long pts, out long frame);
            list[listNo].Scene.DrawFrame(e.Graphics, window.ClientRectangle, frame);
        }
    }
}
