/*
 * Covers startup and refresh: command-line switches parsed into Program's static fields, Update
 * listing the drives in the bench folder, how DiscInfo is rendered as text, and the live refresh
 * DeviceChangeWatcher triggers. It also checks the format types and UOP permissions that the
 * static MainViewModel helpers allow for a given disc and flag set, plus the record cap of
 * EvlEventLogWriter. Some tests go through view model commands or the typed helper wrappers, while
 * others call the static helpers directly. Those direct calls need no Bench, apart from the
 * rendering of disc text, which reads Program.StartupFlag.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Framework.ViewModel;
using Lorvolin.Application.DiscFormatter;
using Lorvolin.Application.DiscFormatter.Helper;
using Lorvolin.Application.DiscFormatter.ViewModel;
using Lorvolin.Application.DiscFormatter.ViewModel.Helper;
using Lorvolin.Core.EventLog;
using Xunit;

namespace DiscFormatter.Tests
{
    /// <summary>Start, update, disc info, format types and permissions, event log.</summary>
    public class StartupTests
    {
        /// <summary>
        /// Builds an inserted disc for the static helpers; unless a test overrides them, the
        /// filesystem is Unknown and the feature and volume flags are empty.
        /// </summary>
        private static DiscInfo Disc(MediaType type, MediaStatusFlags status, FileSystem fs = FileSystem.Unknown,
            MediaFeatureFlags features = MediaFeatureFlags.None, VolumeInfoFlags volume = VolumeInfoFlags.None)
        {
            return new DiscInfo { Inserted = true, DiscType = type, StatusFlag = status, FileSystem = fs, FeatureFlag = features, VolumeInfoFlag = volume };
        }

        [Fact]
        public void UpdateListsTheDrivesSelectsTheCommandLineDriveAndShowsItsDisc()
        {
            // Drive letters map to numbers with A as 0, so the E: argument selects drive 4
            // (asserted below) and D is 3.
            using (var bench = new Bench("E:", "/CallerAppName:Tool"))
            {
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200");
                // A line starting with # in a drive file doesn't stop the disc from being read, as
                // the DiscInfo assertion below shows.
                bench.Drive('E', "# a BD-RE", "media=BDRE", "status=Formatted", "filesystem=UDF250", "volume=WriteProtected");
                var vm = new MainViewModel(new FakeView());
                var props = new MainViewModelPropertyHelper(vm);
                // The helper classes reach the same commands and properties as the string-keyed
                // collections, through typed members.
                new MainViewModelCommandHelper(vm).Update.Execute(null);

                var drives = (System.Collections.Generic.List<ListItem<int>>)props.DriveNames.Value;
                Assert.Equal(new[] { "D:", "E:" }, drives.Select(d => d.Key));
                Assert.Equal(4, props.SelectedDriveNumber.Value);
                Assert.Equal("Tool", Program.CallerAppName);
                // A volume write-protect counts for this BD-RE, but the DVD-RW case in
                // DiscInfoTextFollowsTheDisc expects "Not write-protected" with the same volume
                // flag.
                Assert.Equal("BD-RE (UDF 2.50) - Write-protected", Bench.FormatDiscInfo((DiscInfo)props.DiscInfo.Value));
                // FormatTypes is keyed by display text, while SelectedFormatType holds the enum
                // value.
                Assert.Equal(new[] { "UDF 2.50", "AVCHD" }, vm.FormatTypes.Select(t => t.Key));

                // Switching to drive 3 shows D's disc, and the selected type follows D's UDF 2.00
                // filesystem.
                new MainViewModelCommandHelper(vm).SelectDrive.Execute(3);
                Assert.Equal("DVD-RAM (UDF 2.00) - Not write-protected", Bench.FormatDiscInfo(vm.DiscInfo));
                Assert.Equal(FormatType.UDF200, vm.SelectedFormatType);
            }
        }

        [Fact]
        public void DriveFileChangesShowWithoutUpdate()
        {
            using (var bench = new Bench("E:"))
            {
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200");
                bench.Drive('E', "media=DVDRW", "status=Formatted", "filesystem=UDF102");
                var vm = new MainViewModel(new FakeView());
                vm.Commands["UpdateCommand"].Execute(null);
                // Each UOPPermission change adds a snapshot string, "<disc text> <drive list>",
                // which the loop below waits on.
                var seen = new BlockingCollection<string>();
                ((INotifyPropertyChanged)vm).PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "UOPPermission") { seen.Add((vm.DiscInfo == null ? "" : Bench.FormatDiscInfo(vm.DiscInfo)) + " " + string.Join(",", vm.DriveNames.Select(d => d.Key))); }
                };
                Assert.True(Program.DeviceChangeWatcher.Begin());
                // Drive E loses its disc and a new drive F appears at the same time; the selected
                // drive stays E, so the expected snapshot starts with "No disc".
                bench.Drive('E', "inserted=no", "media=DVDRW");
                bench.Drive('F', "media=DVDRAM", "status=Formatted");
                string state;
                // The loop ends when it takes the expected snapshot or after five seconds without
                // one. A timed-out TryTake leaves state null, and the assert then fails.
                while (seen.TryTake(out state, 5000) && state != "No disc D:,E:,F:") { }
                Assert.Equal("No disc D:,E:,F:", state);
            }
        }

        [Fact]
        public void UpdateKeepsTheChosenFormatTypeUnderVRFormat()
        {
            // With /VRFormat, Update picks VR for a DVD-RAM; a later Update keeps the type the
            // user chose instead of going back to VR.
            using (var bench = new Bench("/VRFormat"))
            {
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200");
                var vm = new MainViewModel(new FakeView());
                vm.Commands["UpdateCommand"].Execute(null);
                Assert.Equal(FormatType.VR, vm.SelectedFormatType);
                vm.Commands["SelectFormatTypeCommand"].Execute(FormatType.UDF200);
                vm.Commands["UpdateCommand"].Execute(null);
                Assert.Equal(FormatType.UDF200, vm.SelectedFormatType);
            }
        }

        [Fact]
        public void CommandLineSwitchesSetTheFlags()
        {
            // The switches mix / and - prefixes and letter case, and include a bare word and an
            // unknown switch; parsing must still succeed.
            using (new Bench("d:", "/NoSupportBD", "-SupportBDR", "/vrformat", "/NoEject", "/CloseWindow", "/DelVRFormat",
                "/DelAVCHDFormat", "/ProtectAutoRelease:on", "/LogOutFolderPath:X\\Y", "x", "/Unknown"))
            {
                // "d:" gives 3, the same A-as-0 numbering that puts E at 4.
                Assert.Equal(3, Program.DefaultDriveNumber);
                // Both BD flags end up set even though /NoSupportBD appears before -SupportBDR in
                // the list.
                Assert.Equal(StartupFlags.BDSupport | StartupFlags.BDRSupport | StartupFlags.VRFormat | StartupFlags.NoEject | StartupFlags.CloseWindow
                    | StartupFlags.DeleteVRFormat | StartupFlags.DeleteAVCHDFormat | StartupFlags.ProtectAutoReleaseON, Program.StartupFlag);
                Assert.Equal("X\\Y", Program.EventLogOutputFolderName);
                // On its own, /NoSupportBD clears both BD flags; an empty ProtectAutoRelease value
                // followed by OFF leaves the OFF flag set.
                Bench.Parse("/NoSupportBD", "/ProtectAutoRelease:", "/ProtectAutoRelease:OFF");
                Assert.Equal(0, (int)(Program.StartupFlag & (StartupFlags.BDSupport | StartupFlags.BDRSupport)));
                Assert.True((Program.StartupFlag & StartupFlags.ProtectAutoReleaseOFF) != 0);
                // The Bench constructor doesn't reset EventLogOutputFolderName, so the test sets
                // it again here and later tests don't inherit X\Y.
                Bench.Parse("/LogOutFolderPath:" + @"Lorvolin\DiscFormatter");
            }
        }

        [Fact]
        public void DiscInfoTextFollowsTheDisc()
        {
            // The Bench sets BDSupport, so BD media render normally until StartupFlag is cleared
            // below.
            using (new Bench())
            {
                Assert.Equal("No disc", Bench.FormatDiscInfo(new DiscInfo { Inserted = false }));
                Assert.Equal("DVD-RW (Blank) - Not write-protected", Bench.FormatDiscInfo(Disc(MediaType.DVDRW, MediaStatusFlags.Empty)));
                Assert.Equal("DVD-RAM (Not formatted) - Not write-protected", Bench.FormatDiscInfo(Disc(MediaType.DVDRAM, MediaStatusFlags.None)));
                Assert.Equal("BD-R (Blank) - Not write-protected", Bench.FormatDiscInfo(Disc(MediaType.BDR, MediaStatusFlags.Empty)));
                // A formatted UDF 2.60 BD-R is shown only when it has the BDR_POW feature; the
                // next line, without the feature, expects "Unsupported disc".
                Assert.Equal("BD-R (UDF 2.60) - Not write-protected", Bench.FormatDiscInfo(Disc(MediaType.BDR, MediaStatusFlags.Formatted, FileSystem.UDF260, MediaFeatureFlags.BDR_POW)));
                Assert.Equal("Unsupported disc", Bench.FormatDiscInfo(Disc(MediaType.BDR, MediaStatusFlags.Formatted, FileSystem.UDF260)));
                Assert.Equal("DVD+RW (UDF 1.02) - Write-protected", Bench.FormatDiscInfo(Disc(MediaType.DVDPlusRW, MediaStatusFlags.Formatted | MediaStatusFlags.WriteProtected, FileSystem.UDF102)));
                Assert.Equal("DVD-RW (UDF 2.00) - Not write-protected", Bench.FormatDiscInfo(Disc(MediaType.DVDRW, MediaStatusFlags.Formatted, FileSystem.UDF200, volume: VolumeInfoFlags.WriteProtected)));
                // The CD-R text has no write-protect part.
                Assert.Equal("CD-R (Blank)", Bench.FormatDiscInfo(Disc(MediaType.CDR, MediaStatusFlags.Empty)));
                // With no startup flags, BD-R and BD-RE both render as unsupported, whether blank
                // or formatted.
                Program.StartupFlag = StartupFlags.None;
                Assert.Equal("Unsupported disc", Bench.FormatDiscInfo(Disc(MediaType.BDR, MediaStatusFlags.Empty)));
                Assert.Equal("Unsupported disc", Bench.FormatDiscInfo(Disc(MediaType.BDRE, MediaStatusFlags.Formatted, FileSystem.UDF250)));
            }
        }

        [Theory]
        [InlineData(MediaType.DVDRAM, MediaStatusFlags.Formatted, StartupFlags.BDSupport, "UDF200")]
        [InlineData(MediaType.DVDRAM, MediaStatusFlags.Formatted, StartupFlags.VRFormat, "VR UDF200")]
        [InlineData(MediaType.DVDRW, MediaStatusFlags.Empty, StartupFlags.VRFormat, "VR UDF102 UDF200 AVCHD")]
        [InlineData(MediaType.DVDPlusRW, MediaStatusFlags.Formatted, StartupFlags.VRFormat, "UDF102 UDF200 AVCHD")]
        [InlineData(MediaType.BDRE, MediaStatusFlags.Formatted, StartupFlags.BDSupport, "UDF250 AVCHD")]
        [InlineData(MediaType.BDRE, MediaStatusFlags.Formatted, StartupFlags.None, "")]
        [InlineData(MediaType.BDR, MediaStatusFlags.Empty, StartupFlags.BDSupport, "")]
        [InlineData(MediaType.BDR, MediaStatusFlags.Empty, StartupFlags.BDSupport | StartupFlags.BDRSupport, "UDF260")]
        [InlineData(MediaType.BDR, MediaStatusFlags.Formatted, StartupFlags.BDSupport | StartupFlags.BDRSupport, "")]
        [InlineData(MediaType.DVDROM, MediaStatusFlags.Formatted, StartupFlags.BDSupport, "")]
        [InlineData(MediaType.CDRW, MediaStatusFlags.Empty, StartupFlags.BDSupport, "")]
        public void FormatTypesFollowTheDiscAndFlags(MediaType type, MediaStatusFlags status, StartupFlags flags, string expected)
        {
            // Each row gives a disc and a flag set; the allowed types are joined with spaces, so
            // an empty string means no type is allowed. DVD+RW never gets VR, BD media need
            // BDSupport, a BD-R needs BDRSupport and must be blank, and DVD-ROM and CD-RW get
            // nothing.
            Assert.Equal(expected, string.Join(" ", MainViewModel.AllowedFormatTypes(Disc(type, status), flags)));
        }

        [Fact]
        public void PermissionsFollowTheDiscAndStatus()
        {
            var basic = UOPPermissionFlags.Update | UOPPermissionFlags.DriveSelect | UOPPermissionFlags.Exit;
            var format = UOPPermissionFlags.FormatTypeSelect | UOPPermissionFlags.FullFormatOptionSelect | UOPPermissionFlags.FormatStart;
            // While Ready, Update, DriveSelect and Exit are always granted; the format permissions
            // also need a disc, and the Quick option needs a formatted one.
            Assert.Equal(basic, MainViewModel.Permissions(AppStatus.Ready, null, 0));
            Assert.Equal(basic | format, MainViewModel.Permissions(AppStatus.Ready, Disc(MediaType.DVDRW, MediaStatusFlags.Empty), 3));
            Assert.Equal(basic | format | UOPPermissionFlags.QuickFormatOptionSelect, MainViewModel.Permissions(AppStatus.Ready, Disc(MediaType.DVDRW, MediaStatusFlags.Formatted), 3));
            // While Formatting, nothing is granted, even with a formatted disc.
            Assert.Equal(UOPPermissionFlags.None, MainViewModel.Permissions(AppStatus.Formatting, Disc(MediaType.DVDRW, MediaStatusFlags.Formatted), 3));

            using (var bench = new Bench())
            {
                bench.Drive('D', "media=DVDRW", "status=Empty");
                bench.Drive('E', "inserted=no", "media=DVDRW");
                var vm = new MainViewModel(new FakeView());
                vm.Commands["UpdateCommand"].Execute(null);
                // A blank disc forces the Full option, and the Quick command that follows leaves
                // it unchanged.
                Assert.Equal(FormatOption.Full, vm.SelectedFormatOption);
                vm.Commands["SelectQuickFormatOptionCommand"].Execute(null);
                Assert.Equal(FormatOption.Full, vm.SelectedFormatOption);
                vm.Commands["SelectFormatTypeCommand"].Execute(FormatType.AVCHD);
                Assert.Equal(FormatType.AVCHD, vm.SelectedFormatType);
                // Drive 4 is E, which has no disc, so the types empty out and only the basic
                // permissions remain.
                vm.Commands["SelectDriveCommand"].Execute(4);
                Assert.Empty(vm.FormatTypes);
                Assert.Equal(basic, vm.UOPPermission);
                Assert.Equal("No disc", Bench.FormatDiscInfo(vm.DiscInfo));
            }
        }

        [Fact]
        public void EventLogKeepsAtMostMaxRecordCountRecords()
        {
            using (var bench = new Bench())
            {
                string path = Path.Combine(bench.Folder, "cap.evl");
                // The cap is five records, so the twelve writes below must leave only the newest
                // five.
                var writer = new EvlEventLogWriter { Output = true, MaxRecordCount = 5 };
                writer.Open(path);
                var sink = new EventLogSink(writer);
                // GetCurrentMethod passes this test method, and it is logged as Class.Method
                // without the namespace.
                for (int i = 0; i < 12; ++i) { sink.WriteError(System.Reflection.MethodBase.GetCurrentMethod(), 7, "record {0}", i); }
                writer.Close();
                string[] lines = File.ReadAllLines(path);
                Assert.Equal(5, lines.Length);
                // The error code 7 is written as eight hexadecimal digits, followed by a zero
                // field of the same form; the records run oldest first, so record 11 is last and
                // record 7 first.
                Assert.EndsWith("\tError\t0\t0x00000007\t0x00000000\tStartupTests.EventLogKeepsAtMostMaxRecordCountRecords\trecord 11", lines[4]);
                Assert.EndsWith("record 7", lines[0]);
                writer.MaxRecordCount = 3;
                writer.Open(path);
                // Reopening with a cap of 3 and closing trims the file to the newest three
                // records. With Output off, the info record is dropped and never written.
                writer.Output = false;
                sink.WriteInfo(null, "dropped");
                writer.Close();
                Assert.Equal(new[] { "record 9", "record 10", "record 11" }, File.ReadAllLines(path).Select(l => l.Split('\t').Last()));
            }
        }
    }
}
