// Tests of the scene-cut editor's start, its switches, its form and its custom controls, run
// through the program's own code (Module1.main, the SceneCutEditor form) under Xvfb.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;
using Xunit;

/// <summary>
/// The test classes share Application.OpenForms and Application.Idle, so they run one at a time.
/// Otherwise one test's idle handler could see and close another test's forms.
/// </summary>
[CollectionDefinition("WinForms", DisableParallelization = true)]
public class WinFormsCollection { }

[Collection("WinForms")]
public class StartTests
{
    /// <summary>Runs Module1.main; when the editor shows up, records it and closes it. A message box
    /// (an input that cannot be read) is closed instead, and the editor then closes itself.</summary>
    private static (int result, SceneCutEditor editor) RunMain(params string[] args)
    {
        SceneCutEditor seen = null;
        bool boxShown = false;
        // This runs each time the message loop inside main goes idle. It keeps the first
        // SceneCutEditor it finds and closes every other open form as a message box. It closes the
        // editor only if no box has appeared, because after a box the editor closes itself.
        EventHandler idle = (s, e) =>
        {
            var forms = Application.OpenForms.Cast<Form>().ToList();
            if (seen == null) seen = forms.OfType<SceneCutEditor>().FirstOrDefault();
            foreach (Form box in forms.Where(f => !(f is SceneCutEditor))) { boxShown = true; box.Close(); }
            if (seen != null && !boxShown) seen.Close();
        };
        // The handler must be attached before main starts its blocking message loop. The finally
        // removes it even when main throws, so no handler survives to close forms in later tests.
        Application.Idle += idle;
        // Tuple elements are evaluated left to right, so seen is read only after main has returned
        // and holds the editor found during the loop.
        try { return (Module1.main(args), seen); }
        finally { Application.Idle -= idle; }
    }

    [Theory]
    [InlineData("")]
    [InlineData("-d|-z|-g|3")]
    [InlineData("-c|")]
    public void StartWithoutInputReturnsMinusOneAndShowsNothing(string joined)
    {
        // An empty string maps to zero arguments because "".Split('|') gives one empty argument.
        // "-c|" gives ["-c", ""], which is -c with an empty file name.
        var (result, editor) = RunMain(joined.Length == 0 ? new string[0] : joined.Split('|'));
        Assert.Equal(-1, result);
        Assert.Null(editor);
        // No form is still open afterwards, so nothing was left shown.
        Assert.Empty(Application.OpenForms.Cast<Form>());
    }

    [Fact]
    public unsafe void SwitchesReachTheEditorsProperties()
    {
        // Most switches are given in one run; the assertions below check where each value lands.
        var (result, e) = RunMain("-c", "in.cont", "/2", "-f", "out", "-g", "5", "-h", "App", "2", "7", "-i", "-l",
            "-m", "1200", "-n", "4", "-o", "list.txt", "-p", "-d", "-t", "-u", "-w", "4660", "-x", "90", "-z", "-q");
        Assert.Equal(0, result);
        Assert.NotNull(e);
        Assert.Equal("in.cont", e.InputFileName);
        Assert.Equal(1, e.InputFileType);
        Assert.True(e.CreateMPDFile);
        Assert.Equal("out", e.PresetOutputFolder);
        Assert.Equal(5, e.EditFrameUnit);
        Assert.Equal(("App", 2, 7), (e.HwInfoAppName, e.HwInfoMajorVer, e.HwInfoMinorVer));
        Assert.True(e.NeverShowIIS);
        Assert.True(e.CreateResultListOnly);
        Assert.Equal(1200u, e.NotifyShowMessage);      // -m before -w keeps its value
        Assert.Equal(4, e.NumMaxCreateFile);
        Assert.Equal("list.txt", e.OutputListFileName);
        Assert.True(e.UsePostfix);
        Assert.Equal(SceneCutEditor.VideoClip.SelectType.Deleted, e.EditType);
        Assert.False(e.YouTubeMode);
        Assert.True(e.ShowInTaskbar);
        Assert.True(e.UseFileNameAsTitle);
        Assert.Equal((IntPtr)4660, (IntPtr)e.ParentWindowHandle);
        Assert.Equal(90, e.MaxSaveSeconds);
        Assert.True(e.TopMost);
        Assert.Equal(FormStartPosition.CenterScreen, e.StartPosition);
        Assert.Equal((0L, -1L), (e.InputTimeRange.startTime, e.InputTimeRange.duration));
        Assert.Equal((int.MaxValue, 99), (e.NumMaxSavedRange, e.NumMaxScenes));
    }

    [Fact]
    public unsafe void DefaultsAndUploadMode()
    {
        // With only -c given, the defaults are the Saved edit type, limits of -1, a frame unit and
        // message of 0, and no parent handle.
        var (_, plain) = RunMain("-c", "a.cont");
        Assert.Equal(SceneCutEditor.VideoClip.SelectType.Saved, plain.EditType);
        Assert.Equal((-1, -1, 0, 0u), (plain.MaxSaveSeconds, plain.NumMaxCreateFile, plain.EditFrameUnit, plain.NotifyShowMessage));
        Assert.True(plain.ParentWindowHandle == null);

        // 8589934593 is 0x200000001, which needs 33 bits. A handle cut to 32 bits would read back
        // as 1.
        var (_, upload) = RunMain("-c", "a.cont", "-w", "8589934593", "-y");
        Assert.True(upload.YouTubeMode);
        Assert.Equal(SceneCutEditor.VideoClip.SelectType.Deleted, upload.EditType);
        Assert.Equal(600, upload.MaxSaveSeconds);
        Assert.Equal(1147u, upload.NotifyShowMessage);
        Assert.Equal((IntPtr)8589934593L, (IntPtr)upload.ParentWindowHandle);  // 64-bit handle kept whole
    }

    [Fact]
    public void BadSwitchValuesThrow()
    {
        // "-c" with no following name and "-g x" with a non-numeric value fail inside main before
        // any form is built.
        Assert.Throws<IndexOutOfRangeException>(() => Module1.main(new[] { "-c" }));
        Assert.Throws<FormatException>(() => Module1.main(new[] { "-g", "x" }));
    }
}

[Collection("WinForms")]
public class FormTests
{
    /// <summary>
    /// This reads the private instance fields declared on SceneCutEditor itself whose type is
    /// Control or derives from it. DeclaredOnly leaves out the fields of Form and its bases.
    /// </summary>
    private static IEnumerable<FieldInfo> ControlFields() =>
        typeof(SceneCutEditor).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(f => typeof(Control).IsAssignableFrom(f.FieldType));

    [Fact]
    public void EditorFormIsBuiltWithAllItsControls()
    {
        using (var editor = new SceneCutEditor())
        {
            var fields = ControlFields().ToList();
            // The count pins the exact number of control fields, so adding or removing one means
            // changing this number.
            Assert.Equal(100, fields.Count);
            foreach (var field in fields)
            {
                var control = (Control)field.GetValue(editor);
                Assert.True(control != null, field.Name + " is null");
                // This walks up the Parent chain to the root, which must be the editor. That
                // proves each control is attached somewhere in the form's tree.
                Control top = control;
                while (top.Parent != null) top = top.Parent;
                Assert.True(ReferenceEquals(top, editor), field.Name + " is not on the form");
            }
            var get = (Func<string, object>)(n => typeof(SceneCutEditor).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor));
            Assert.IsType<ExButtonControl2>(get("seekButton"));
            Assert.Equal(InOutButton.InOutButtonType.In, ((InOutButton)get("inButton")).inOutButtonType);
            Assert.Equal(InOutButton.InOutButtonType.Out, ((InOutButton)get("outButton")).inOutButtonType);
            // The seek knob moved onto the bar's base panel and may hang half outside the bar.
            var seek = (ExButtonControl2)get("seekButton");
            Assert.Same(get("inOutSelectAreaCenterBarCenterBasePanel"), seek.Parent);
            // The knob may move horizontally only.
            Assert.True(seek.IsMovableX && !seek.IsMovableY);
            // The ?. turns a missing image list into null, and null >= 3 is false. The assertion
            // then fails with the button's name instead of throwing.
            foreach (var button in fields.Where(f => typeof(ExButtonControl).IsAssignableFrom(f.FieldType)))
                Assert.True(((ExButtonControl)button.GetValue(editor)).ExButtonImageList?.Images.Count >= 3, button.Name + " has no images");
            Assert.True(editor.AllowDrop);
            // Reads the SceneCutEditorCommon resources embedded in the editor's assembly. The
            // thumbnail area's back color must equal the value stored there.
            var common = new System.Resources.ResourceManager("Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditorCommon", typeof(SceneCutEditor).Assembly);
            Assert.IsType<Color>(common.GetObject("GUITextColor"));
            Assert.Equal((Color)common.GetObject("ThumbnailAreaBackColor"), ((Control)get("thumbnailAreaCenterExFlowLayoutPanel")).BackColor);
        }
        using (var save = new SaveDialog())
            Assert.True(save.Controls.Count > 0);
    }
}

[Collection("WinForms")]
public class ControlTests
{
    /// <summary>
    /// Builds four solid 8×8 images, one for each image index 0 to 3 that a button state can pick.
    /// </summary>
    private static ImageList FourImages()
    {
        var list = new ImageList();
        foreach (var c in new[] { Color.Red, Color.Green, Color.Blue, Color.Gray })
        {
            var b = new Bitmap(8, 8);
            using (var g = Graphics.FromImage(b)) g.Clear(c);
            list.Images.Add(b);
        }
        return list;
    }

    [Fact]
    public void ButtonImageFollowsState()
    {
        // Trace: Normal gives 0, Hover 1, Pressed 2, selected while Normal (with UseSelected) 2,
        // and disabled 3.
        var button = new ExButtonControl { ExButtonImageList = FourImages() };
        Assert.Equal(0, button.ImageIndex);
        button.ButtonState = ExButtonControl.ExButtonState.Hover;
        Assert.Equal(1, button.ImageIndex);
        button.ButtonState = ExButtonControl.ExButtonState.Pressed;
        Assert.Equal(2, button.ImageIndex);
        button.ButtonState = ExButtonControl.ExButtonState.Normal;
        button.UseSelected = true;
        button.IsSelected = true;
        Assert.Equal(2, button.ImageIndex);
        button.Enabled = false;
        Assert.Equal(3, button.ImageIndex);
        button.ExButtonImageList.Images.RemoveAt(3);   // a 3-image list (the lever) falls back to [0]
        Assert.Equal(0, button.ImageIndex);
    }

    [Fact]
    public void MovableButtonStaysWithinItsOffsets()
    {
        var parent = new Panel { Size = new Size(200, 20) };
        // With LocationOffsetX 15, MovableOffsetLeft 10 and MovableOffsetRight -20, x is held
        // between 10 and 170. At 170 the 10-pixel knob's right edge is 180, which is 200 - 20.
        var knob = new ExButtonControl2 { Size = new Size(10, 10), IsMovableX = true, LocationOffsetX = 15, MovableOffsetLeft = 10, MovableOffsetRight = -20 };
        parent.Controls.Add(knob);
        Assert.Equal(new Point(10, 3), knob.ClampToMovableArea(new Point(-50, 3)));
        Assert.Equal(new Point(170, 3), knob.ClampToMovableArea(new Point(500, 3)));   // Right ≤ 200 - 20
        // Location2 (5,0) puts Location at (20,0), which is 5 + 15, and reading Location2 back
        // gives 5.
        knob.Location2 = new Point(5, 0);
        Assert.Equal(new Point(20, 0), knob.Location);
        Assert.Equal(new Point(5, 0), knob.Location2);
    }

    [Fact]
    public void ThumbnailStripScrollsAsTheEditorExpects()
    {
        // An empty strip reports -1 for both indexes yet still has a positive virtual width.
        var strip = new ExFlowLayoutPanel { Size = new Size(100, 40) };
        int first = 0, last = 0;
        strip.GetDisplayedControlIndex(ref first, ref last);
        Assert.Equal((-1, -1), (first, last));
        Assert.True(strip.VirtualDisplayRectangle.Width > 0);

        // Ten 30-pixel panels with no margin give a 300-pixel virtual row seen through a 100-pixel
        // view. With a 30-pixel minimum, panels 0 to 2 count as shown: panel 3 starts at 90 and
        // shows only 10 pixels.
        strip.AddRange(Enumerable.Range(0, 10).Select(_ => (Control)new Panel { Size = new Size(30, 30), Margin = Padding.Empty }).ToArray());
        Assert.Equal(new Rectangle(0, 0, 300, 40), strip.VirtualDisplayRectangle);
        Assert.Equal(new Rectangle(0, 0, 100, 40), strip.RealDisplayRectangle);
        strip.GetDisplayedControlIndex(ref first, ref last, 30);
        Assert.Equal((0, 2), (first, last));

        int scrolls = 0;
        strip.Scroll += (s, e) => scrolls++;
        // Scrolling by 45 pixels shifts the row to -45. ScrollByControl(1) then lands on panel 2's
        // left edge at 60 rather than adding 30 to reach 75.
        strip.ScrollByPixelAt(45);
        Assert.Equal(-45, strip.VirtualDisplayRectangle.X);
        strip.ScrollByControl(1);
        Assert.Equal(-60, strip.VirtualDisplayRectangle.X);
        // -200 is 100 - 300, which puts the last panel's right edge at the view's right edge.
        strip.SetLastControlToRightPos();
        Assert.Equal(-200, strip.VirtualDisplayRectangle.X);
        strip.GetDisplayedControlIndex(ref first, ref last);       // [6] shows 10 px
        Assert.Equal((6, 9), (first, last));
        // At -200, panel 6 spans -20 to 10 in view, so a 20-pixel minimum drops it.
        strip.GetDisplayedControlIndex(ref first, ref last, 20);
        Assert.Equal((7, 9), (first, last));
        // A count far past the start stops at 0.
        strip.ScrollByControl(-100);
        Assert.Equal(0, strip.VirtualDisplayRectangle.X);
        // Each of the four scroll calls above raised Scroll once.
        Assert.Equal(4, scrolls);
        strip.Clear();
        // After Clear, the virtual width falls back to the view's width of 100.
        Assert.Equal(100, strip.VirtualDisplayRectangle.Width);
    }
}

[Collection("WinForms")]
public class NativeStandInTests
{
    [Fact]
    public unsafe void DeleteFileWDeletesTheUtf16PathAndNewDeleteRoundTrip()
    {
        // The non-ASCII characters in the name test the UTF-16 path, and the GUID keeps the name
        // unique.
        string path = Path.Combine(Path.GetTempPath(), "シーン削除_" + Guid.NewGuid().ToString("N") + ".tmp");
        File.WriteAllText(path, "x");
        using (var name = new String2TCHAR(path))
        {
            // A nonzero result means the file was deleted. The second call returns 0 because the
            // file is gone.
            Assert.NotEqual(0, Module1.DeleteFile(name.ToTCHAR()));
            Assert.False(File.Exists(path));
            Assert.Equal(0, Module1.DeleteFile(name.ToTCHAR()));
        }
        // Allocates three structs and writes into the last one, touching the end of the block
        // before it is freed.
        void* memory = Module1.@new((nuint)(3 * sizeof(_SCStrmInfo)));
        Assert.True(memory != null);
        ((_SCStrmInfo*)memory)[2].end = 42;
        Module1.delete(memory);
        Assert.Equal(24, sizeof(_SCStrmInfo));
        Assert.Equal(0, Module1.PostMessageW((HWND__*)1, 1147u, 0, 0));
    }

    [Fact]
    public void TextsComeFromResToolsTxtBesideTheExe()
    {
        Assert.Equal(Path.GetDirectoryName(typeof(ResTools).Assembly.Location), Path.GetDirectoryName(ResTools.TextFilePath));
        Assert.True(File.Exists(ResTools.TextFilePath));
        // A known id yields text that differs from the id, while an unknown id comes back as the
        // id itself.
        Assert.NotEqual("IDS_ERR_NOTMDL", ResTools.GetTextResource("IDS_ERR_NOTMDL"));
        Assert.Equal("IDS_NO_SUCH_TEXT", ResTools.GetTextResource("IDS_NO_SUCH_TEXT"));
        string file = Path.GetTempFileName();
        // Lines starting with # and blank lines are skipped, and each entry splits at its first
        // '='. The key's trailing spaces are dropped, but the value keeps its leading space. The
        // two characters \n in the file become a newline.
        File.WriteAllText(file, "# comment\nIDS_A=Line {0}\\nnext\n\nIDS_B = x=y\n", new System.Text.UTF8Encoding(false));
        var texts = ResTools.Load(file);
        File.Delete(file);
        Assert.Equal("Line {0}\nnext", texts["IDS_A"]);
        Assert.Equal(" x=y", texts["IDS_B"]);
        // Format fills {0} with 7 and leaves the newline in place.
        Assert.Equal("Line 7\nnext", ResTools.Format(texts["IDS_A"], 7));
    }
}
