// Tests of saving (issue 8): the editor started by Module1.main on a small recording, ranges
// selected and saved through its own handlers, the output read back as a recording.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Lorvolin.DORTALOR.DORVORO.DORVOTIA;
using Microsoft.Win32;
using Xunit;

[Collection("WinForms")]
public class SaveTests : IDisposable
{
    private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    // Three scenes of 100 frames at 10 fps; the second starts at frame 30 of its file.
    private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "save_" + Guid.NewGuid().ToString("N"))).FullName;
    private string Input => Path.Combine(dir, "two.cont");
    private string Out => Path.Combine(dir, "out");
    private string ListFile => Path.Combine(dir, "list.txt");

    public SaveTests() => File.WriteAllText(Input, "fps=10\nscene=a.mts,100\nscene=b.mts,100,30\nscene=c.mts,100\n");

    public void Dispose() => Directory.Delete(dir, true);

    private static object Field(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);
    private static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
    private static TimeSpan Frame(int f) => new TimeSpan(f * 1000000L);

    /// <summary>
    /// Runs the editor on the input; once it is loaded, selects each range of frames (out frame
    /// included) and presses Save, as often as saves says. Message boxes are counted and closed;
    /// other forms (the save and cancel dialogs) go to dialog. Closes the editor when it is left open.
    /// </summary>
    private (SceneCutEditor editor, int messages) Run(string args, (int from, int to)[] ranges, int saves = 1, Action<Form> dialog = null)
    {
        SceneCutEditor editor = null;
        int messages = 0;
        bool busy = false;
        EventHandler idle = (s, e) =>
        {
            var forms = Application.OpenForms.Cast<Form>().ToList();
            editor = editor ?? forms.OfType<SceneCutEditor>().FirstOrDefault();
            if (editor == null || forms.Count == 0) return;
            Form top = forms[forms.Count - 1];
            if (top.GetType().Name == "MessageBoxForm") { messages++; top.Close(); }
            else if (top != editor) dialog?.Invoke(top);
            else if (busy || ((System.Collections.ICollection)Field(editor, "sceneList")).Count == 0) return;
            else if (saves-- <= 0) editor.Close();
            else
            {
                busy = true;
                foreach (var (from, to) in ranges)
                {
                    typeof(SceneCutEditor).GetProperty("CurTimeOut", Any).SetValue(editor, Frame(to));
                    typeof(SceneCutEditor).GetProperty("CurTimeIn", Any).SetValue(editor, Frame(from));
                    Call(editor, "selectButton_Click", null, EventArgs.Empty);
                }
                ranges = new (int, int)[0];
                Call(editor, "saveButton_Click", null, EventArgs.Empty);
                busy = false;
            }
        };
        Application.Idle += idle;
        try { Assert.Equal(0, Module1.main(("-c|" + Input + "|" + args).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))); }
        finally { Application.Idle -= idle; }
        return (editor, messages);
    }

    private string[] Scenes(string recording) =>
        File.ReadAllLines(recording).Where(l => l.StartsWith("scene=")).Select(l => l.Replace(dir + Path.DirectorySeparatorChar, "")).ToArray();

    [Fact]
    public void SaveWritesJustTheSelectedRangesAndListsTheFile()
    {
        var (editor, messages) = Run("-f|" + Out + "|-o|" + ListFile, new[] { (110, 139), (210, 239) });
        string saved = Path.Combine(Out, "two.cont");
        Assert.Equal(new[] { "scene=b.mts,30,40", "scene=c.mts,30,10" }, Scenes(saved));
        Assert.Equal(new[] { saved }, File.ReadAllLines(ListFile, Encoding.Unicode));
        // The result list holds the ranges on the input's timeline.
        Assert.Equal(new[] { (Frame(110).Ticks, Frame(30).Ticks), (Frame(210).Ticks, Frame(30).Ticks) },
            editor.ResultRangeList.Select(r => (r.startTime, r.duration)));
        Assert.Equal(0, messages);
    }

    [Fact]
    public void DeleteModeSavesWhatIsLeft()
    {
        Run("-d|-f|" + Out, new[] { (125, 139), (240, 299) });
        Assert.Equal(new[] { "scene=a.mts,100,0", "scene=b.mts,25,30", "scene=b.mts,60,70", "scene=c.mts,40,0" },
            Scenes(Path.Combine(Out, "two.cont")));
    }

    [Fact]
    public void UploadModeListsAPlayListOfWhatIsLeft()
    {
        Run("-y|-o|" + ListFile, new[] { (0, 99) });
        string playList = File.ReadAllLines(ListFile, Encoding.Unicode).Single();
        try { Assert.Equal(new[] { "scene=b.mts,100,30", "scene=c.mts,100,0" }, Scenes(playList)); }
        finally { File.Delete(playList); }
    }

    [Fact]
    public void ResultListOnlyWritesNoRecording()
    {
        var (editor, _) = Run("-l|-f|" + Out + "|-o|" + ListFile, new[] { (10, 39) });
        Assert.Equal((Frame(10).Ticks, Frame(30).Ticks), (editor.ResultRangeList.Single().startTime, editor.ResultRangeList.Single().duration));
        Assert.False(Directory.Exists(Out));
        Assert.False(File.Exists(ListFile));
    }

    [Fact]
    public void SavesOverTheLimitsAreRefused()
    {
        // -x: 3 s kept, 2 s allowed: a message, nothing written.
        var (_, messages) = Run("-x|2|-f|" + Out, new[] { (10, 39) });
        Assert.Equal(1, messages);
        Assert.False(Directory.Exists(Out));

        // -n 1 without -o: the second save is refused. The folder comes from the list of save
        // folders (HKCU) and the name typed in the dialog; -p puts a postfix on the name.
        string hdd = RegistryUtil.ProductKey + "\\Settings\\Device\\HDD";
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(hdd)) key.SetValue("Path0", dir);
        try
        {
            (_, messages) = Run("-n|1|-p", new[] { (10, 39) }, 2, form =>
            {
                if (!(form is SaveDialog save) || Field(save, "outputFolder") != null) return;
                ((TextBox)Field(save, "targetFolderTextBox")).Text = "out";
                Call(save, "startButton_Click", null, EventArgs.Empty);
            });
        }
        finally { Registry.CurrentUser.DeleteSubKeyTree(hdd); }
        Assert.Equal(2, messages);      // saved, then too many files
        Assert.Equal(new[] { Path.Combine(Out, "two_1.cont") }, Directory.GetFiles(Out));
    }

    [Fact]
    public unsafe void SdQualityThreeStaysInItsPresetFamily()
    {
        // One SD item, 720x480 at 30 fps, 4:3, 4 Mbit/s: its three presets start at 183, the next family's at 186.
        byte* item = stackalloc byte[88];
        *(int*)(item + 20) = 301989888;
        *(int*)(item + 24) = 720; *(int*)(item + 28) = 480;
        *(int*)(item + 32) = 4; *(int*)(item + 36) = 3;
        *(int*)(item + 40) = 30000; *(int*)(item + 44) = 1000;
        *(int*)(item + 76) = 4000000;
        int he, p24;
        Assert.Equal(183, Module1.GetEncParamsIndex((_SIR_ITEM*)item, 1, 0, 3, 0, 0, 0, uint.MaxValue, &he, &p24, 0, 0));
    }

    [Fact]
    public void CancelDeletesThePartialRecording()
    {
        string saved = Path.Combine(Out, "two.cont");
        bool partial = false;
        var (editor, messages) = Run("-f|" + Out + "|-o|" + ListFile, new[] { (10, 239) }, 1, form =>
        {
            if (form is CancelMessageDlg confirm) confirm.DialogResult = DialogResult.Yes;
            else if (form is SaveDialog save && !save.canceled && ((ProgressBar)Field(save, "saveProgressBar")).Value > 10)
            {
                partial = File.Exists(saved);
                Call(save, "cancelButton_Click", null, EventArgs.Empty);
            }
        });
        Assert.True(partial);
        Assert.Equal(1, messages);      // canceled
        Assert.Empty(Directory.GetFiles(Out));
        Assert.False(File.Exists(ListFile));
    }
}
