/*
 * Drives the format flow of MainViewModel through its named commands against a drive folder that
 * Bench builds from one text file per drive. Each test then checks what FakeView recorded, the
 * drive file afterwards, the event log lines and the view model's state. Start runs the usual
 * sequence: Update, pick a type, pick Full or Quick, start. It then waits on FormatDone, so every
 * path through a format, a cancelled one included, has to signal that handle. Each test wraps its
 * Bench in a using block, which gives it fresh static Program state and removes the temporary
 * folder afterwards.
 */
using System.Linq;
using Framework.View;
using Lorvolin.Application.DiscFormatter;
using Lorvolin.Application.DiscFormatter.ViewModel;
using Xunit;

namespace DiscFormatter.Tests
{
    /// <summary>The format run through MainViewModel and the stand-in drive.</summary>
    public class FormatTests
    {
        /// <summary>
        /// The full flag chooses between the Full and Quick option commands, and both get a null
        /// argument. The caller's bench has already written the drive files that UpdateCommand
        /// reads, and FakeView answers the confirmation from its queue, or with Yes when the queue
        /// is empty.
        /// </summary>
        private static MainViewModel Start(Bench bench, FakeView view, FormatType type, bool full)
        {
            var vm = new MainViewModel(view);
            vm.Commands["UpdateCommand"].Execute(null);
            vm.Commands["SelectFormatTypeCommand"].Execute(type);
            vm.Commands[full ? "SelectFullFormatOptionCommand" : "SelectQuickFormatOptionCommand"].Execute(null);
            vm.Commands["StartFormatCommand"].Execute(null);
            // WaitOne returns false after ten seconds without a signal, so a format that never
            // finishes fails the test instead of hanging the run.
            Assert.True(vm.FormatDone.WaitOne(10000));
            return vm;
        }

        [Fact]
        public void FormatsTheDiscLogsAndEjects()
        {
            using (var bench = new Bench("D:"))
            {
                // The drive file is a list of key=value lines; this disc starts as a formatted
                // DVD-RW with UDF 1.02, which the format must replace with UDF 2.00.
                bench.Drive('D', "media=DVDRW", "status=Formatted", "filesystem=UDF102");
                var view = new FakeView();
                var progress = new System.Collections.Generic.List<int>();
                // The handler is attached before any command runs, so it sees every FormatProgress
                // change. Adds are locked because the notices may arrive from the formatting work
                // rather than the test thread. It also asserts that any permission change made
                // while formatting grants nothing.
                var vm = new MainViewModel(view);
                ((System.ComponentModel.INotifyPropertyChanged)vm).PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == "FormatProgress") { lock (progress) { progress.Add(vm.FormatProgress); } }
                    if (e.PropertyName == "UOPPermission" && vm.AppStatus == AppStatus.Formatting) { Assert.Equal(UOPPermissionFlags.None, vm.UOPPermission); }
                };
                vm.Commands["UpdateCommand"].Execute(null);
                vm.Commands["SelectFormatTypeCommand"].Execute(FormatType.UDF200);
                vm.Commands["SelectFullFormatOptionCommand"].Execute(FormatOption.Full);
                vm.Commands["StartFormatCommand"].Execute(null);
                Assert.True(vm.FormatDone.WaitOne(10000));

                // Only two boxes appear: the confirmation, which FakeView answers with Yes because
                // the queue is empty, and the completion notice.
                Assert.Equal(new[] { "Every file on the disc in drive D: will be erased.\nFormat it as UDF 2.00 (Full erase)?", "Formatting finished." }, view.Messages);
                // Distinct keeps the first occurrence of each value in order, so this demands
                // every percentage from 0 to 100, in ascending order, with none skipped.
                Assert.Equal(Enumerable.Range(0, 101), progress.Distinct());
                string drive = bench.DriveFile('D');
                Assert.Contains("filesystem=UDF200", drive);
                Assert.Contains("status=Formatted", drive);
                // Without /NoEject the disc leaves the drive after formatting, which the fake
                // drive records as inserted=no; this is why DiscInfo then reads "No disc".
                Assert.Contains("inserted=no", drive);
                Assert.Equal(AppStatus.Ready, vm.AppStatus);
                Assert.Equal("No disc", Bench.FormatDiscInfo(vm.DiscInfo));
                Assert.False(view.Closed);
                string[] log = bench.LogLines();
                // Log records are tab-separated, with the logging method's name in its own field
                // before the message text.
                Assert.Contains(log, l => l.Contains("\tMainViewModel.StartFormat\tFormat start: drive D:, disc DVDRW Formatted UDF102, type UDF200, Full erase."));
                Assert.Contains(log, l => l.Contains("\tInformation\t") && l.Contains("Format end: drive D:, type UDF200"));
            }
        }

        [Fact]
        public void DriveChangesDuringAFormatDoNotRefresh()
        {
            using (var bench = new Bench())
            {
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200");
                // Slowing each step of the fake drive keeps the format running past the 500 ms
                // sleep, so the drive F that appears meanwhile arrives during formatting.
                bench.Drives.StepMilliseconds = 100;
                var vm = new MainViewModel(new FakeView());
                vm.Commands["UpdateCommand"].Execute(null);
                // Begin starts the DeviceChangeWatcher that Bench pointed at its own folder, so
                // writing F.txt counts as a device change.
                Assert.True(Program.DeviceChangeWatcher.Begin());
                vm.Commands["StartFormatCommand"].Execute(null);
                bench.Drive('F', "media=DVDRAM", "status=Formatted");
                System.Threading.Thread.Sleep(500);
                Assert.Equal(AppStatus.Formatting, vm.AppStatus);
                // The drive list still holds only D:, which shows that no refresh ran while
                // formatting.
                Assert.Equal(new[] { "D:" }, vm.DriveNames.Select(d => d.Key));
                // The watcher is stopped before waiting, so the late change can't refresh the list
                // after the format ends.
                Program.DeviceChangeWatcher.End();
                Assert.True(vm.FormatDone.WaitOne(10000));
            }
        }

        [Fact]
        public void CancelFormatsNothing()
        {
            using (var bench = new Bench())
            {
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200");
                var view = new FakeView();
                // Cancel answers the confirmation, so the format must stop there. The file and log
                // checks below show that nothing was written or logged, not even the start record.
                view.Answers.Enqueue(MessageBoxResult.Cancel);
                var vm = Start(bench, view, FormatType.UDF200, false);
                Assert.Single(view.Messages);
                // WriteAllLines may end lines with \r\n, so carriage returns are removed before
                // comparing with the original three lines.
                Assert.Equal("media=DVDRAM\nstatus=Formatted\nfilesystem=UDF200\n", bench.DriveFile('D').Replace("\r", ""));
                Assert.Empty(bench.LogLines());
            }
        }

        [Fact]
        public void ProtectAutoReleaseOffRefusesAProtectedDisc()
        {
            using (var bench = new Bench("/ProtectAutoRelease:OFF"))
            {
                // With /ProtectAutoRelease:OFF the volume write-protect makes the run end with a
                // single refusal box, without asking for confirmation, and the flag stays in the
                // file.
                bench.Drive('D', "media=DVDRAM", "status=Formatted", "filesystem=UDF200", "volume=WriteProtected");
                var view = new FakeView();
                Start(bench, view, FormatType.UDF200, true);
                Assert.Equal(new[] { "The disc in drive D: is write-protected and cannot be formatted." }, view.Messages);
                Assert.Contains("volume=WriteProtected", bench.DriveFile('D'));
            }
        }

        [Fact]
        public void ProtectedDiscIsReleasedWhenTheUserAgreesOrWithAutoRelease()
        {
            using (var bench = new Bench())
            {
                bench.Drive('D', "media=BDRE", "status=Formatted,WriteProtected", "filesystem=UDF250");
                var view = new FakeView();
                // No answers the first box, and the run stops after that one message.
                view.Answers.Enqueue(MessageBoxResult.No);
                Start(bench, view, FormatType.AVCHD, false);
                Assert.Single(view.Messages);
                // Parse runs on top of the flags the Bench constructor set; the second run then
                // asks nothing about protection and formats.
                Bench.Parse("/ProtectAutoRelease:ON", "/DelAVCHDFormat");
                Start(bench, view, FormatType.AVCHD, false);
                Assert.Equal("Formatting finished.", view.Messages.Last());
                // The WriteProtected status flag is gone from the rewritten file, the filesystem
                // stays UDF250 and an application=AVCHD line is added.
                Assert.Equal("media=BDRE\nstatus=Formatted\nfilesystem=UDF250\napplication=AVCHD\n", bench.DriveFile('D').Replace("\r", ""));
            }
        }

        [Fact]
        public void NoEjectKeepsTheDiscInAndCloseWindowClosesTheView()
        {
            using (var bench = new Bench("/NoEject", "/CloseWindow", "/SupportBDR"))
            {
                // A blank BD-R allows UDF260 only when /SupportBDR is set, as the format-type
                // theory in StartupTests shows.
                bench.Drive('D', "media=BDR", "status=Empty");
                var view = new FakeView();
                var vm = Start(bench, view, FormatType.UDF260, false);
                // The Quick option was requested, but on a blank disc it isn't allowed, so the
                // selection stays on Full.
                Assert.Equal(FormatOption.Full, vm.SelectedFormatOption);
                Assert.True(view.Closed);
                Assert.Equal("BD-R (UDF 2.60) - Not write-protected", Bench.FormatDiscInfo(vm.DiscInfo));
                // /NoEject leaves the disc in, so DiscInfo is refreshed to the newly formatted
                // disc instead of "No disc".
                Assert.DoesNotContain("inserted=no", bench.DriveFile('D'));
            }
        }

        [Fact]
        public void DriveErrorIsLoggedAndReported()
        {
            using (var bench = new Bench())
            {
                // error=format makes the fake drive fail partway; the expected text puts the
                // failure at 50%.
                bench.Drive('D', "media=DVDPlusRW", "status=Formatted", "filesystem=UDF200", "error=format");
                var view = new FakeView();
                var vm = Start(bench, view, FormatType.UDF102, true);
                Assert.Equal("Formatting failed.\nWrite error at 50%.", view.Messages.Last());
                Assert.Equal(Framework.View.MessageBoxIcon.Error, view.Icons.Last());
                // The error record carries level Error, a 0 field and the error code in
                // hexadecimal, followed by the failing drive and type.
                Assert.Contains(bench.LogLines(), l => l.Contains("\tError\t0\t0x8007045D\t") && l.Contains("Format failed: drive D:, type UDF102: Write error at 50%."));
                // A failed format doesn't eject, and FormatStart is granted again so the user can
                // retry.
                Assert.DoesNotContain("inserted=no", bench.DriveFile('D'));
                Assert.Equal(UOPPermissionFlags.FormatStart, vm.UOPPermission & UOPPermissionFlags.FormatStart);
            }
        }
    }
}
