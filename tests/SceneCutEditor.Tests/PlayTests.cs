// Tests of playing and previewing in the scene-cut editor (issue 7) through its handlers, on a
// recording of two 3 s scenes at 30 fps, the second from frame 300 of its file; the player runs
// in real time, so the tests pump the message loop while it plays.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using DynamicMethod = System.Reflection.Emit.DynamicMethod;
using ILGenerator = System.Reflection.Emit.ILGenerator;
using OpCodes = System.Reflection.Emit.OpCodes;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel, so only one editor form and message loop is
/// active at a time.
/// </summary>
[Collection("WinForms")]
public unsafe class PlayTests : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own folder, recording and
    /// editor.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "playtest-" + Guid.NewGuid().ToString("N"));
    private readonly SceneCutEditor e;

    public PlayTests()
    {
        Directory.CreateDirectory(folder);
        File.WriteAllLines(Path.Combine(folder, "two.cont"), new[] { "fps=30", "scene=a.mts,90", "scene=b.mts,90,300" });
        e = new SceneCutEditor { InputFileName = Path.Combine(folder, "two.cont"), InputFileType = 1, EditType = SceneCutEditor.VideoClip.SelectType.Saved };
        e.Show();
        // This waits up to 3 s for the editor to load its scenes; a timeout does not fail here,
        // but later asserts would.
        Pump(() => Get<List<SceneCutEditor.Scene>>("sceneList").Count == 0, 3000);
    }

    public void Dispose()
    {
        e.Close();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// F turns a frame count at 30 fps into 100 ns ticks, rounded to the nearest tick: F(3) =
    /// (30000000 + 15) / 30 = 1000000.
    /// </summary>
    private static long F(long frames) => (frames * 10000000L + 15) / 30;
    /// <summary>
    /// N is the inverse and rounds to the nearest frame: N(F(80)) = (26666667 * 30 + 5000000) /
    /// 10000000 = 80.
    /// </summary>
    private static long N(long ticks) => (ticks * 30 + 5000000) / 10000000L;
    private T Get<T>(string name) => (T)typeof(SceneCutEditor).GetField(name, Any).GetValue(e);
    /// <summary>
    /// The handler is invoked directly, with a null sender and empty arguments, as a button click
    /// would call it.
    /// </summary>
    private void Click(string button) => typeof(SceneCutEditor).GetMethod(button + "_Click", Any).Invoke(e, new object[] { null, EventArgs.Empty });

    private long Seek
    {
        get => ((TimeSpan)typeof(SceneCutEditor).GetProperty("CurTimeSeek", Any).GetValue(e)).Ticks;
        set => typeof(SceneCutEditor).GetProperty("CurTimeSeek", Any).SetValue(e, new TimeSpan(value));
    }

    /// <summary>A pointer field of the form (reflection gives no pointer values under Mono).</summary>
    private void* Pointer(string field)
    {
        // The method is attached to SceneCutEditor with visibility checks skipped, so its body may
        // load the private field; the field value comes back as an IntPtr and is cast to a
        // pointer.
        var get = new DynamicMethod("get", typeof(IntPtr), new[] { typeof(SceneCutEditor) }, typeof(SceneCutEditor), true);
        ILGenerator il = get.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, typeof(SceneCutEditor).GetField(field, Any));
        il.Emit(OpCodes.Ret);
        return (void*)((Func<SceneCutEditor, IntPtr>)get.CreateDelegate(typeof(Func<SceneCutEditor, IntPtr>)))(e);
    }

    /// <summary>
    /// The engine player is looked up again on every access, from the handle held by the form's
    /// stream player wrapper.
    /// </summary>
    private MediaEngine.Player Player => (MediaEngine.Player)Module1.EngineObject(((CContStreamPlayerWrapper*)Pointer("contStreamPlayerWrapper"))->player);

    /// <summary>
    /// The third value from GetPosition is a frame number of the current file, not of the joined
    /// recording.
    /// </summary>
    private long Frame { get { Player.GetPosition(out _, out _, out long frame); return frame; } }

    private static void Pump(Func<bool> busy, int ms)
    {
        DateTime end = DateTime.Now.AddMilliseconds(ms);
        // Messages are handled every 5 ms until busy returns false or time runs out; a timeout
        // returns quietly, so callers assert afterwards.
        while (busy() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(5); }
    }

    [Fact]
    public void PlayFromTheSeekPointPauseAndStepAFrame()
    {
        Seek = F(80);                                                 // 10 frames before scene 2
        // The knob position is recorded before playing, so the check below shows it moved forward.
        int knob = Get<ExButtonControl2>("seekButton").Location2.X;
        Click("playButton");
        Assert.True(Get<bool>("isPlaying"));
        Pump(() => Seek < F(95), 3000);
        Assert.InRange(Seek, F(95), F(110));                          // video time, into scene 2
        Assert.InRange(Frame, 305, 320);                              // b.mts frames
        Assert.True(Get<ExButtonControl2>("seekButton").Location2.X > knob);
        Assert.Equal(typeof(SceneCutEditor).GetMethod("TimeSpanToString", Any).Invoke(e, new object[] { new TimeSpan(Seek) }), Get<Label>("seekTimeValLabel").Text);

        Click("playButton");
        Assert.False(Get<bool>("isPlaying"));
        // No messages are handled between these reads and the Pump, so the values are taken at the
        // moment of the pause.
        long seek = Seek, position = Player.Position;
        Pump(() => true, 300);
        Assert.Equal((MediaEngine.PlayerState.Paused, seek, position), (Player.State, Seek, Player.Position));

        Click("seekNextFrameButton");
        Assert.Equal(N(seek) + 1, N(Seek));
        // Scene 2 starts at video frame 90 and file frame 300, so, for example, video frame 101 is
        // frame 311 of b.mts.
        Assert.Equal((MediaEngine.PlayerState.Paused, 300 + N(Seek) - 90), (Player.State, Frame));
    }

    [Fact]
    public void KnobReleasedWhilePlayingSeeksThePlayerThere()
    {
        Click("playButton");
        var knob = Get<ExButtonControl2>("seekButton");
        // The time is turned into an x position on the seek bar; subtracting half the knob width
        // puts the knob's centre there.
        int x = (int)typeof(SceneCutEditor).GetMethod("Conv_Real2Virtual", Any).Invoke(e, new object[] { new TimeSpan(F(120)) });
        knob.Location2 = new Point(x - Get<int>("halfSeekButuonWidth"), knob.Location2.Y);
        typeof(SceneCutEditor).GetMethod("seekButton_MouseUp", Any).Invoke(e, new object[] { knob, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        Assert.InRange(Seek, F(115), F(125));
        Assert.InRange(Player.Position, Seek, Seek + F(3));           // whole input: player time = video time
        Click("playButton");
    }

    [Fact]
    public void PreviewPlaysOnlyTheKeptRangesInOrderThenStops()
    {
        foreach (var (from, to) in new[] { (100, 139), (20, 59) })    // the later range selected first
        {
            Seek = F(from);
            Click("setInPosButton");
            // Out frames are included: the asserts below accept frames 20 to 59 and 100 to 139 as
            // kept.
            Seek = F(to);
            Click("setOutPosButton");
            Click("selectButton");
        }
        var seen = new List<long>();
        Get<System.Windows.Forms.Timer>("playTimer").Tick += (s, a) => { if (Get<bool>("isPreviewing")) seen.Add(Seek); };
        Click("previewButton");
        Assert.True(Get<bool>("isPreviewing"));
        // The kept ranges total 80 frames, about 2.7 s, so 6 s leaves time for preview to end by
        // itself.
        Pump(() => Get<bool>("isPreviewing"), 6000);

        Assert.True(seen.Count >= 10, "ticks: " + seen.Count);
        Assert.Contains(seen, t => t < F(60));
        Assert.Contains(seen, t => t >= F(100));
        for (int i = 0; i < seen.Count; i++)
        {
            Assert.True(seen[i] >= F(20) && seen[i] < F(60) || seen[i] >= F(100) && seen[i] < F(140), "outside the kept ranges: " + seen[i]);
            // Times that never go back show that 20–59 plays before 100–139, even though it was
            // selected second.
            Assert.True(i == 0 || seen[i] >= seen[i - 1], "backwards at " + i);
        }
        // At the end: the whole input back in the player, paused at the start, the buttons back.
        Assert.False(Get<bool>("isPreviewing"));
        // Preview switches the player to another play list; when it ends, the full list must be
        // back in place.
        Assert.Same(Get<object>("allPlayList"), Get<object>("curPlayList"));
        Assert.Equal((0L, MediaEngine.PlayerState.Paused, 0L, F(180)), (Seek, Player.State, Player.Position, Player.Length));
        Assert.True(Get<ExButtonControl>("playButton").Enabled && Get<ExButtonControl>("previewButton").Enabled);
    }

    [Fact]
    public void SeekStaysInTheRecording()
    {
        Click("seekBackSkipButton");
        Assert.Equal((0L, 0L, 0L), (Seek, Player.Position, Frame));
        // A seek far past the end must be clamped: the last video frame is 179, which is frame 89
        // of scene 2, so 300 + 89 = 389 in b.mts.
        Seek = F(1000);
        Click("seekForwardSkipButton");
        Assert.Equal((F(179), F(179), 389L), (Seek, Player.Position, Frame));
    }

    [Fact]
    public void PlayQualitiesComeFromPowerCheckIniBesideTheExe()
    {
        var read = new List<(string, int)>();
        // The qualities form an array of pointers ended by a null entry; the q != null check also
        // covers an array that was never allocated.
        for (_PlayQuality** q = ((CPowerCheckIni*)Pointer("playQuality"))->qualities; q != null && *q != null; q++)
            read.Add((new string((*q)->name), (*q)->bitrate));
        Assert.Equal(new[] { ("HQ", 9000000), ("SP", 6000000), ("LP", 3000000) }, read);
    }
}
