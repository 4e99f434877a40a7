/*
 * Provides the test doubles for the DiscFormatter tests. FakeView stands in for the window: it
 * records each message box and its icon and answers from a queue. Bench gives each test a new
 * temporary folder of drive files, an open event log and fresh Program state. It sets Program's
 * private static fields by reflection, then parses the test's arguments so they apply on top of
 * that baseline. Dispose stops the device watcher, closes the log and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Framework.View;
using Lorvolin.Application.DiscFormatter;
using Lorvolin.Application.DiscFormatter.Helper;
using Lorvolin.Application.DiscFormatter.View;
using Lorvolin.Core.DriveControl;
using Lorvolin.Core.EventLog;
using Xunit;

// Program's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DiscFormatter.Tests
{
    /// <summary>An IView that records the message boxes and answers them from a queue (OK/Yes when empty).</summary>
    public class FakeView : IView
    {
        /// <summary>
        /// Answers are used first in, first out, one for each box shown; a box is recorded whether
        /// or not an answer was queued.
        /// </summary>
        public readonly Queue<MessageBoxResult> Answers = new Queue<MessageBoxResult>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<MessageBoxIcon> Icons = new List<MessageBoxIcon>();
        public bool Closed;

        public string Name { get { return "MainView"; } }
        public void Close() { Closed = true; }

        public MessageBoxResult ShowMessageBox(string text, string caption, MessageBoxButton button, MessageBoxIcon icon, MessageBoxResult defaultResult)
        {
            Messages.Add(text);
            Icons.Add(icon);
            if (Answers.Count > 0) { return Answers.Dequeue(); }
            return button == MessageBoxButton.YesNo ? MessageBoxResult.Yes : MessageBoxResult.OK;
        }
    }

    /// <summary>A drive folder of its own, a log file, and Program's state reset to a fresh start.</summary>
    public sealed class Bench : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each bench's folder apart from those of earlier runs.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "dftest-" + Guid.NewGuid().ToString("N"));
        public readonly EvlEventLogWriter Log = new EvlEventLogWriter { Output = true, MaxRecordCount = 100 };
        public readonly DriveControl Drives;

        public Bench(params string[] args)
        {
            Directory.CreateDirectory(Folder);
            // With zero step time the fake drive formats at once; tests that need a long format
            // raise it.
            Drives = new DriveControl(Folder) { StepMilliseconds = 0 };
            Log.Open(Path.Combine(Folder, "DiscFormatter.evl"));
            // Reset to -1 before parsing, so only a drive argument sets a default drive.
            SetField("_defDriveNum", -1);
            SetField("_callerAppName", string.Empty);
            // BDSupport is the baseline flag; tests that need other flags pass switches or set
            // StartupFlag themselves.
            Program.StartupFlag = StartupFlags.BDSupport;
            // The drive control, log sink and device watcher are swapped for objects on this
            // bench's folder before Parse runs.
            SetField("_drvCtrl", Drives);
            SetField("_evlSink", new EventLogSink(Log));
            SetField("_devChangeWatch", new DeviceChangeWatcher(Folder));
            Parse(args);
        }

        public static void Parse(params string[] args)
        {
            // Calls the private static ParseCommandLine with the whole array as its single
            // argument.
            typeof(Program).GetMethod("ParseCommandLine", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        private static void SetField(string name, object value)
        {
            typeof(Program).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        /// <summary>Writes drive X's file, e.g. Drive('D', "media=DVDRW", "status=Formatted").</summary>
        public void Drive(char letter, params string[] lines)
        {
            File.WriteAllLines(DrivePath(letter), lines);
        }

        public string DrivePath(char letter) { return Path.Combine(Folder, letter + ".txt"); }

        public string DriveFile(char letter) { return File.ReadAllText(DrivePath(letter)); }

        /// <summary>
        /// Flushes first so records still buffered in the writer are in the file when it is read.
        /// </summary>
        public string[] LogLines() { Log.Flush(); return File.ReadAllLines(Log.FilePath); }

        public void Dispose()
        {
            Program.DeviceChangeWatcher.End();
            Log.Close();
            // If a file in the folder is still locked, the delete fails and the folder is left
            // behind rather than failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>MainView's own FormatDiscInfo (it reads no state of the window).</summary>
        public static string FormatDiscInfo(DiscInfo disc)
        {
            // GetUninitializedObject creates a MainView without running any constructor, so no
            // window is created. SuppressFinalize stops the finalizer from running on that
            // half-built object.
            var view = (MainView)FormatterServices.GetUninitializedObject(typeof(MainView));
            GC.SuppressFinalize(view);
            return (string)typeof(MainView).GetMethod("FormatDiscInfo", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { disc });
        }
    }
}
