// Tests of the scene-cut editor's editing jobs on a loaded recording (issue 6): open, seek, in/out
// points, selection in the thumbnail strip, select-all-OK / unselect-all-NG, drag and drop and the
// window, through the form's own handlers; then the rules they rest on. The recordings are written
// by the tests (format: stubs/MediaEngine/Recording.cs), at 30000/1001 fps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DynamicMethod = System.Reflection.Emit.DynamicMethod;
using ILGenerator = System.Reflection.Emit.ILGenerator;
using OpCodes = System.Reflection.Emit.OpCodes;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;
using Xunit;
using Clip = Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditor.VideoClip;

/// <summary>
/// Joining the named WinForms collection keeps these tests from running in parallel with others in
/// it; unsafe is needed for the native player pointer.
/// </summary>
[Collection("WinForms")]
public unsafe class LoadTests : IDisposable
{
    /// <summary>
    /// These flags reach both private and public instance members, which the helpers below use for
    /// fields, properties and handlers.
    /// </summary>
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    /// <summary>
    /// One temporary folder is shared by every recording, and the static fields below write into it
    /// when the class is first used.
    /// </summary>
    private static readonly string Folder = Path.Combine(Path.GetTempPath(), "scetest-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Each test gets its own instance, so this list holds only the texts of boxes closed during
    /// the current test.
    /// </summary>
    private readonly List<string> boxes = new List<string>();

    // Two scenes: 300 frames of a.mts, then 150 of b.mts from its frame 30; OK and NG ranges, one over the scene boundary.
    private static readonly string Two = Recording("two.cont", "fps=30000/1001", "scene=a.mts,300", "scene=b.mts,150,30",
        "ok=30,120", "ng=200,250,-5", "ng=280,330,-2");
    /// <summary>
    /// Without ranges, the clips are just the two scenes, starting at frames 0 and 300.
    /// </summary>
    private static readonly string Plain = Recording("plain.cont", "scene=a.mts,300", "scene=b.mts,150,30");
    private static readonly string Three = Recording("three.cont", "scene=a.mts,100", "scene=b.mts,100", "scene=c.mts,100");

    /// <summary>
    /// Modal boxes run their own message loop, so Idle fires while one is open and CloseBoxes can
    /// dismiss it; Dispose unsubscribes so handlers don't pile up across tests.
    /// </summary>
    public LoadTests() { Application.Idle += CloseBoxes; }

    public void Dispose() { Application.Idle -= CloseBoxes; }

    private static string Recording(string name, params string[] lines)
    {
        Directory.CreateDirectory(Folder);
        string path = Path.Combine(Folder, name);
        File.WriteAllLines(path, lines);
        return path;
    }

    /// <summary>Closes any message box (recording its text), as a user pressing OK.</summary>
    private void CloseBoxes(object sender, EventArgs e)
    {
        // OpenForms changes as forms close, so the list is copied first; the editor itself is left
        // open.
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is SceneCutEditor)).ToList())
        {
            // The text comes from the box's msgbox_text field when it has one, otherwise from its
            // window title.
            boxes.Add((string)f.GetType().GetField("msgbox_text", Any)?.GetValue(f) ?? f.Text);
            f.Close();
        }
    }

    /// <summary>Starts the editor on a recording as Module1.main does (Saved mode), shown and loaded.</summary>
    private static SceneCutEditor Open(string path, Action<SceneCutEditor> set = null)
    {
        var e = new SceneCutEditor { InputFileName = path, InputFileType = 1, EditType = Clip.SelectType.Saved };
        set?.Invoke(e);
        e.Show();
        // Loading finishes through queued messages, so events are pumped until clips appear, the
        // editor disposes itself after a failed load, or 100 rounds pass.
        for (int i = 0; i < 100 && Clips(e).Count == 0 && !e.IsDisposed; i++) Application.DoEvents();
        return e;
    }

    /// <summary>
    /// Converts a frame number to ticks at 30000/1001 fps, rounding to the nearest tick; for
    /// example, T(30) = 30·10⁷·1001/30000 = 10010000 ticks, which is 1.001 s.
    /// </summary>
    private static long T(long frame) => (frame * 10000000L * 1001 + 15000) / 30000;
    /// <summary>
    /// This is the inverse, rounding to the nearest frame: F(10010000) = (300300000000 +
    /// 5005000000) / 10010000000, which rounds down to 30.
    /// </summary>
    private static long F(TimeSpan t) => (t.Ticks * 30000 + 5005000000L) / 10010000000L;
    private static object Get(SceneCutEditor e, string name) => typeof(SceneCutEditor).GetField(name, Any).GetValue(e);
    private static T Get<T>(SceneCutEditor e, string name) => (T)Get(e, name);
    private static string Text(SceneCutEditor e, string label) => Get<Label>(e, label).Text;
    /// <summary>
    /// A null edit list reads as no clips, which Open's wait loop relies on before loading
    /// finishes.
    /// </summary>
    private static List<Clip> Clips(SceneCutEditor e) => Get<LinkedList<Clip>>(e, "editList")?.ToList() ?? new List<Clip>();
    private static TimeSpan Time(SceneCutEditor e, string property) => (TimeSpan)typeof(SceneCutEditor).GetProperty(property, Any).GetValue(e);
    private static void SetTime(SceneCutEditor e, string property, long ticks) => typeof(SceneCutEditor).GetProperty(property, Any).SetValue(e, new TimeSpan(ticks));
    private static MouseEventArgs Mouse(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

    /// <summary>
    /// Picks the first method with this name and this number of parameters, so private event
    /// handlers can be called directly.
    /// </summary>
    private static object Call(SceneCutEditor e, string name, params object[] args) =>
        typeof(SceneCutEditor).GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(e, args);

    /// <summary>Clicks one of the form's buttons (its Click handler).</summary>
    private static void Click(SceneCutEditor e, string button) => Call(e, button + "_Click", Get(e, button), EventArgs.Empty);

    /// <summary>
    /// A press and release at the same point inside the thumbnail count as one click on that clip.
    /// </summary>
    private static void ClickThumbnail(SceneCutEditor e, int index)
    {
        Control panel = Clips(e)[index].thumbnailPanel;
        Call(e, "thumbnailPanel_MouseDown", panel, Mouse(20, 20));
        Call(e, "thumbnailPanel_MouseUp", panel, Mouse(20, 20));
    }

    /// <summary>The form's native player pointer (reflection gives no pointer field values under Mono).</summary>
    private static CContStreamPlayerWrapper* PlayerWrapper(SceneCutEditor e)
    {
        // The dynamic method is owned by SceneCutEditor with visibility checks skipped, so its
        // emitted IL can load the private pointer field; the value comes back as an IntPtr and is
        // cast.
        var get = new DynamicMethod("get", typeof(IntPtr), new[] { typeof(SceneCutEditor) }, typeof(SceneCutEditor), true);
        ILGenerator il = get.GetILGenerator();
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Ldfld, typeof(SceneCutEditor).GetField("contStreamPlayerWrapper", Any));
        il.Emit(OpCodes.Ret);
        return (CContStreamPlayerWrapper*)((Func<SceneCutEditor, IntPtr>)get.CreateDelegate(typeof(Func<SceneCutEditor, IntPtr>)))(e);
    }

    /// <summary>
    /// Follows the wrapper's player handle to the managed engine object, so tests can read its
    /// Length and Position.
    /// </summary>
    private static MediaEngine.Player Player(SceneCutEditor e) => (MediaEngine.Player)Module1.EngineObject(PlayerWrapper(e)->player);

    [Fact]
    public void OpenShowsScenesThumbnailsTimesAndTitle()
    {
        using (var e = Open(Two, x => x.UseFileNameAsTitle = true))
        {
            var scenes = Get<List<SceneCutEditor.Scene>>(e, "sceneList");
            Assert.Equal(2, scenes.Count);
            // Scene 2 starts at video frame 300 and stream frame 30, and lasts 150 frames; the
            // length is taken as a difference of T values.
            Assert.Equal((T(300), T(30), T(450) - T(300)), (scenes[1].startTime_Video.Ticks, scenes[1].startTime_Scene.Ticks, scenes[1].duration.Ticks));
            var clips = Clips(e);
            Assert.Equal(new long[] { 0, 30, 120, 200, 250, 280, 300, 330 }, clips.Select(c => F(c.startTime_Video)));
            Assert.Equal(new[] { 0, 1, 0, -5, 0, -2, -2, 0 }, clips.Select(c => (int)c.iisType));
            // Clip 7 starts 30 frames into scene 2, so its stream time is 30 + 30 frames.
            Assert.Equal(T(30) + T(330) - T(300), clips[7].startTime_Scene.Ticks);
            Assert.All(clips, c => Assert.NotNull(c.thumbnailPanel.pictureBox.Image));
            Assert.Equal(T(449), clips[7].lastFrameTime_Video.Ticks);    // video time of scene 2's last frame
            Assert.Equal(clips.Select(c => (Control)c.thumbnailPanel), Get<ExFlowLayoutPanel>(e, "thumbnailAreaCenterExFlowLayoutPanel").StripControls.Cast<Control>());
            // Times are shown as seconds and frames at 30 frames per second: the last frame, 449,
            // reads 14:29, and 450 frames read 15:00. With nothing selected in Saved mode, the
            // whole length counts as deleted.
            Assert.Equal(new[] { "00:00:00:00", "00:00:00:00", "00:00:14:29", "00:00:15:00", "00:00:00:00", "00:00:15:00" },
                new[] { "seekTimeValLabel", "inTimeValLabel", "outTimeValLabel", "selectedTimeValLabel", "totalPlayTimeValLabel", "totalDeleteTimeValLabel" }.Select(l => Text(e, l)));
            // The scene title drops the extension; the title bar and window text keep the file
            // name.
            Assert.Equal(("two", "two.cont", "two.cont"), (Text(e, "sceneTitleValLabel"), Text(e, "titleBarTitleLabel"), e.Text));
            Assert.True(Get<ExButtonControl>(e, "selectGoodButton").Visible && Get<ExButtonControl>(e, "unselectBadButton").Enabled);
            Assert.True(Get<ExButtonControl>(e, "saveButton").Enabled);
            Assert.Equal(T(450), Player(e).Length);                       // the whole input handed to the player
            Assert.Equal(Path.Combine(Folder, "b.mts"), Module1.GetRealFileName(scenes[1].contentInfoReaderWrapper, 0));
            Assert.NotNull(Get<PictureBox>(e, "outViewPictureBox").Image);
        }
    }

    [Fact]
    public void SeekByDraggingStepsAndSkips()
    {
        using (var e = Open(Plain))
        {
            var knob = Get<ExButtonControl2>(e, "seekButton");
            var bar = Get<Panel>(e, "inOutSelectAreaCenterBarCenterPanel");
            Call(e, "seekButton_MouseDown", knob, Mouse(1, 1));
            // This puts the knob's centre at the middle pixel of the bar; pixel rounding is why
            // the check below accepts a range of frames.
            knob.Location2 = new Point((bar.Width - 1) / 2 - Get<int>(e, "halfSeekButuonWidth"), knob.Location2.Y);
            Call(e, "seekButton_MouseUp", knob, Mouse(1, 1));
            long seek = F(Time(e, "CurTimeSeek"));
            Assert.InRange(seek, 222, 227);                               // the middle of 450 frames
            Assert.Equal(T(seek), Player(e).Position);

            Click(e, "seekNextFrameButton");
            Assert.Equal(seek + 1, F(Time(e, "CurTimeSeek")));
            Click(e, "seekForwardSkipButton");
            // One frame forward, then a forward skip of 15, gives seek + 16.
            Assert.Equal(seek + 16, F(Time(e, "CurTimeSeek")));          // 0.5 s is 15 frames
            Click(e, "seekBackSkipButton");
            // A back skip and one frame back return exactly to the earlier seek point, in both the
            // editor and the player.
            Click(e, "seekPrevFrameButton");
            Assert.Equal(T(seek), Time(e, "CurTimeSeek").Ticks);
            Assert.Equal(T(seek), Player(e).Position);

            // Clicking the bar's last pixel seeks to frame 449, the last frame.
            Call(e, "inOutSelectAreaCenterBarCenterPanel_MouseUp", bar, Mouse(bar.Width - 1, 3));
            Assert.Equal(("00:00:14:29", T(449)), (Text(e, "seekTimeValLabel"), Player(e).Position));
        }
    }

    [Fact]
    public void InAndOutPointsKeepInBeforeOut()
    {
        using (var e = Open(Plain))
        {
            SetTime(e, "CurTimeSeek", T(100));
            Click(e, "setInPosButton");
            // In is at frame 100 and out stays at 449, so 350 frames are selected, counting both
            // ends, which reads 11:20.
            Assert.Equal(("00:00:03:10", "00:00:14:29", "00:00:11:20"), (Text(e, "inTimeValLabel"), Text(e, "outTimeValLabel"), Text(e, "selectedTimeValLabel")));
            SetTime(e, "CurTimeSeek", T(60));
            Click(e, "setOutPosButton");                                 // out before in pulls in along
            // With in and out on the same frame, the selection counts as one frame.
            Assert.Equal((T(60), T(60), "00:00:00:01"), (Time(e, "CurTimeIn").Ticks, Time(e, "CurTimeOut").Ticks, Text(e, "selectedTimeValLabel")));
            Click(e, "inForwardSkipButton");                             // in past out pushes out along
            Assert.Equal((T(75), T(75)), (Time(e, "CurTimeIn").Ticks, Time(e, "CurTimeOut").Ticks));

            // A point inside scene 2 shows the frame of its stream (b.mts from frame 30).
            SetTime(e, "CurTimeSeek", T(400));
            Click(e, "setOutPosButton");
            var scene = Get<List<SceneCutEditor.Scene>>(e, "sceneList")[1];
            // Frame 400 is 100 frames into scene 2, whose stream starts at frame 30, so the
            // expected picture is stream frame 130, compared pixel by pixel.
            long time = T(400 - 300 + 30);
            using (var expected = ((MediaEngine.Scene)Module1.EngineObject(scene.streamInfoReaderWrapper->reader)).GetFrameBitmap(ref time, scene.imageWidth, scene.imageHeight))
            {
                var shown = (Bitmap)Get<PictureBox>(e, "outViewPictureBox").Image;
                Assert.True(Enumerable.Range(0, shown.Height).All(y => Enumerable.Range(0, shown.Width).All(x => shown.GetPixel(x, y).ToArgb() == expected.GetPixel(x, y).ToArgb())));
            }
        }
    }

    [Fact]
    public void SelectAndReleaseInTheThumbnailStrip()
    {
        using (var e = Open(Plain))
        {
            ClickThumbnail(e, 0);
            // Clicking a thumbnail sets in and out to that clip's first and last frames.
            Assert.Equal((0L, T(299)), (Time(e, "CurTimeIn").Ticks, Time(e, "CurTimeOut").Ticks));
            Click(e, "selectButton");
            // A 300-frame clip selected reads 10:00 of play time, as one range.
            Assert.Equal(("00:00:10:00", 1), (Text(e, "totalPlayTimeValLabel"), Get<int>(e, "numSelected")));
            Assert.Equal(3u, Clips(e)[0].selectConnection);

            ClickThumbnail(e, 1);
            // Pressing Shift before the click adds clip 0 to the focus instead of replacing clip
            // 1.
            Call(e, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            ClickThumbnail(e, 0);                                         // Shift keeps the other one focused
            Assert.True(Clips(e).All(c => c.focused));
            Call(e, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
            ClickThumbnail(e, 1);
            Click(e, "selectButton");                                     // joins the selected run
            // Clip 1 sits next to the selected clip 0, so selecting it extends the same range: 450
            // frames of play, still one range.
            Assert.Equal(("00:00:15:00", "00:00:00:00", 1), (Text(e, "totalPlayTimeValLabel"), Text(e, "totalDeleteTimeValLabel"), Get<int>(e, "numSelected")));
            Assert.Equal(new[] { 1u, 2u }, Clips(e).Select(c => c.selectConnection));
            ClickThumbnail(e, 0);                                         // the whole run
            // Clicking a clip in a selected run puts the select button in its on state, so the
            // next press releases the whole run.
            Assert.True(Get<bool>(e, "isSelectButtonOn"));
            Click(e, "selectButton");                                     // release
            Assert.Equal(("00:00:00:00", 0), (Text(e, "totalPlayTimeValLabel"), Get<int>(e, "numSelected")));

            // Inside a clip: the clip is split at in and out; releasing joins it again.
            SetTime(e, "CurTimeSeek", T(100));
            Click(e, "setInPosButton");
            SetTime(e, "CurTimeSeek", T(149));
            Click(e, "setOutPosButton");
            Click(e, "selectButton");
            // Selecting frames 100–149 splits clip 0 at both points, giving 50 frames (1:20) of
            // play.
            Assert.Equal(new long[] { 0, 100, 150, 300 }, Clips(e).Select(c => F(c.startTime_Video)));
            Assert.Equal(("00:00:01:20", 3u), (Text(e, "totalPlayTimeValLabel"), Clips(e)[1].selectConnection));
            ClickThumbnail(e, 1);
            Click(e, "selectButton");
            // Releasing joins the pieces again, and the clips are renumbered from 1.
            Assert.Equal(new long[] { 0, 300 }, Clips(e).Select(c => F(c.startTime_Video)));
            Assert.Equal(new[] { 1, 2 }, Clips(e).Select(c => c.clipNo));
        }
    }

    [Fact]
    public void SelectAllOkAndUnselectAllNg()
    {
        using (var e = Open(Two))
        {
            Click(e, "selectGoodButton");
            // Only the OK range 30–120 is selected: 90 frames, which reads 3:00.
            Assert.Equal(("00:00:03:00", 1), (Text(e, "totalPlayTimeValLabel"), Get<int>(e, "numSelected")));
            Assert.Equal(new[] { 30L }, Clips(e).Where(c => c.selectType == Clip.SelectType.Saved).Select(c => F(c.startTime_Video)));
        }
        using (var e = Open(Two, x => x.EditType = Clip.SelectType.Deleted))
        {
            Click(e, "unselectBadButton");                                // NG ranges are deleted
            // In Deleted mode the NG clips at 200, 280 and 300 are deleted, 100 frames (3:10). The
            // last two are adjacent, so they form one of the two ranges.
            Assert.Equal(("00:00:11:20", "00:00:03:10", 2), (Text(e, "totalPlayTimeValLabel"), Text(e, "totalDeleteTimeValLabel"), Get<int>(e, "numSelected")));
            Assert.Equal(new[] { 200L, 280, 300 }, Clips(e).Where(c => c.selectType == Clip.SelectType.Deleted).Select(c => F(c.startTime_Video)));
        }
        using (var e = Open(Two, x => x.NeverShowIIS = true))            // -i
        {
            Assert.False(Get<ExButtonControl>(e, "selectGoodButton").Visible || Get<ExButtonControl>(e, "unselectBadButton").Visible);
            // With NeverShowIIS the range buttons are hidden and the ranges are not applied, so
            // only the two scene clips remain.
            Assert.Equal(2, Clips(e).Count);
        }
    }

    [Fact]
    public void DropOpensAnotherRecordingAndABadOneKeepsTheCurrent()
    {
        using (var e = Open(Plain))
        {
            var old = Get<List<SceneCutEditor.Scene>>(e, "sceneList")[0];
            var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Two }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            Call(e, "SceneCutEditor_DragEnter", e, drop);
            Assert.Equal(DragDropEffects.Copy, drop.Effect);
            Call(e, "SceneCutEditor_DragDrop", e, drop);
            Assert.Equal((8, "two"), (Clips(e).Count, Text(e, "sceneTitleValLabel")));
            // Opening the dropped recording releases the old scene's reader wrappers.
            Assert.True(old.streamInfoReaderWrapper == null && old.contentInfoReaderWrapper == null);
            Assert.True(Get<ExButtonControl>(e, "selectGoodButton").Visible);

            string bad = Recording("bad.txt", "scene=x.mts");
            Call(e, "SceneCutEditor_DragDrop", e, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { bad }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None));
            // A bad drop shows one box and keeps the current recording and the open editor, though
            // InputFileType changes to 2.
            Assert.Equal(2, e.InputFileType);
            Assert.Single(boxes);
            Assert.Equal((8, false), (Clips(e).Count, e.IsDisposed));
        }
        // No using block is needed, because a failed load at start disposes the editor after its
        // box.
        Open(Path.Combine(Folder, "missing.cont"));                       // at start: a message, then the editor closes
        Assert.Equal(2, boxes.Count);
        Assert.Empty(Application.OpenForms.OfType<SceneCutEditor>());
    }

    [Fact]
    public void MaximizeMoveByTheTitleBarAndClose()
    {
        // No using block is needed, because the close button below disposes the editor.
        var e = Open(Plain);
        Click(e, "maximizeButton");                                       // (Xvfb has no window manager to maximize)
        // Maximize removes the border and swaps the button's images to the normalize set.
        Assert.Equal(FormBorderStyle.None, e.FormBorderStyle);
        Assert.Same(Get(e, "normalizeButtonImageList"), Get<ExButtonControl>(e, "maximizeButton").ExButtonImageList);

        var title = Get<Control>(e, "titleBarTitleLabel");
        Point start = e.Location;
        Call(e, "titleBarBase_MouseDown", title, Mouse(10, 5));
        Call(e, "titleBarBase_MouseMove", title, Mouse(40, 25));
        Call(e, "titleBarBase_MouseUp", title, Mouse(40, 25));
        Call(e, "titleBarBase_MouseMove", title, Mouse(90, 90));          // button up: no move
        // The drag from (10, 5) to (40, 25) moves the window by 30 and 20; the move after the
        // button is released has no effect.
        Assert.Equal(new Point(start.X + 30, start.Y + 20), e.Location);

        var scene = Get<List<SceneCutEditor.Scene>>(e, "sceneList")[0];
        // A non-null list is set so the check below can show that closing clears it.
        e.ResultRangeList = new List<SceneCutEditor.SceneTimeRange>();
        Click(e, "closeButton");
        Assert.True(e.IsDisposed && Get<bool>(e, "isClosing") && e.ResultRangeList == null);
        // Closing also releases the native player wrapper and the scene's stream reader.
        Assert.True(PlayerWrapper(e) == null && scene.streamInfoReaderWrapper == null);
    }

    [Fact]
    public void FrameGridOfDashG()
    {
        // EditFrameUnit 15 snaps positions down to multiples of 15 frames.
        using (var e = Open(Plain, x => x.EditFrameUnit = 15))
        {
            var bar = Get<Panel>(e, "inOutSelectAreaCenterBarCenterPanel");
            // This x is where frame 20 falls on a bar that spans frames 0 to 449.
            Call(e, "inOutSelectAreaCenterBarCenterPanel_MouseUp", bar, Mouse((int)(20L * (bar.Width - 1) / 449), 3));
            Assert.Equal(T(15), Time(e, "CurTimeSeek").Ticks);           // frames 19-22 snap to 15
            Call(e, "inOutSelectAreaCenterBarCenterPanel_MouseUp", bar, Mouse(bar.Width - 1, 3));
            Assert.Equal(T(449), Time(e, "CurTimeSeek").Ticks);          // 450 is past the last frame
            Click(e, "setInPosButton");
            Assert.False(Get<ExButtonControl>(e, "selectButton").Enabled);  // in = out is no range on a grid
            // The seek stands on the last frame, so there is no next frame to step to.
            Assert.False(Get<ExButtonControl>(e, "seekNextFrameButton").Enabled);
        }
    }

    [Fact]
    public void SortIISInfoLeavesNoOverlap()
    {
        // Runs the private SortIISInfo on a throwaway editor and prints each range as signed
        // type:in-out. Types are stored unsigned, so NG types are cast back to short for printing.
        string Sort(params (int type, long from, long to)[] ranges)
        {
            var list = ranges.Select(r => new IISInfo { iisType = unchecked((ushort)r.type), inPoint = r.from, outPoint = r.to }).ToList();
            using (var e = new SceneCutEditor()) Call(e, "SortIISInfo", list);
            return string.Join(" ", list.Select(i => $"{(short)i.iisType}:{i.inPoint}-{i.outPoint}"));
        }
        // Ranges are sorted by time, the overlapping OK ranges 30–50 and 40–60 merge into 30–60,
        // and the NG range 0–100 is split around them.
        Assert.Equal("-1:0-30 1:30-60 -1:60-100", Sort((1, 40, 60), (-1, 0, 100), (1, 30, 50)));
        Assert.Equal("1:0-100", Sort((1, 0, 100), (-3, 20, 40)));       // OK keeps the shared time
        // Where an NG range overlaps an OK range, the NG range is cut off where the OK range
        // begins.
        Assert.Equal("-2:0-20 1:20-70", Sort((-2, 0, 50), (1, 20, 70)));
        // Two overlapping NG ranges of the same type merge into one.
        Assert.Equal("-2:0-80", Sort((-2, 40, 80), (-2, 0, 50)));
    }

    [Fact]
    public void LimitsOnScenesAndRanges()
    {
        // The third scene is dropped, leaving 200 frames, which read 6:20 of delete time.
        using (var e = Open(Three, x => x.NumMaxScenes = 2))
            Assert.Equal((2, "00:00:06:20"), (Get<List<SceneCutEditor.Scene>>(e, "sceneList").Count, Text(e, "totalDeleteTimeValLabel")));

        using (var e = Open(Three, x => x.NumMaxSavedRange = 1))
        {
            ClickThumbnail(e, 0);
            Click(e, "selectButton");
            ClickThumbnail(e, 2);
            Click(e, "selectButton");                                     // a second saved range
            Assert.Equal(new[] { "Up to 1 ranges can be saved. (SCE8022)" }, boxes);
            // Clip 2 isn't adjacent to the selected clip 0, so it would be a second saved range;
            // with a limit of 1 it is refused with one box and stays unselected.
            Assert.Equal(Clip.SelectType.NotSelected, Clips(e)[2].selectType);
        }

        boxes.Clear();
        using (var e = Open(Plain))
        {
            // Frames 10k to 10k+4 make 31 separate five-frame ranges; the last one exceeds the
            // limit of 30 and is refused.
            for (int k = 0; k <= 30; k++)
            {
                SetTime(e, "CurTimeSeek", T(10 * k));
                Click(e, "setInPosButton");
                SetTime(e, "CurTimeSeek", T(10 * k + 4));
                Click(e, "setOutPosButton");
                Click(e, "selectButton");
            }
            Assert.Equal(new[] { "Up to 30 ranges can be selected. (SCE7996)" }, boxes);
            Assert.Equal(30, Get<int>(e, "numSelected"));
        }
    }
}
