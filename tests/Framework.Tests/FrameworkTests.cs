/*
 * Exercises the view-model layer: members registered from attributes, WinForms data binding
 * through INotifyPropertyChanged, change notices marshalled onto a view's thread via
 * ISynchronizeInvoke, argument checks in lookups, and ResourceReader loading strings from an XML
 * file. SampleViewModel and QueueingView are the fixtures; the tests build them directly, with no
 * Program state.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Framework;
using Framework.Resource;
using Framework.ViewModel;
using Xunit;

namespace Framework.Tests {
    /// <summary>
    /// The attribute name becomes the view model's Name, which the first test asserts.
    /// </summary>
    [ViewModel("Sample")]
    public class SampleViewModel : BaseViewModel {
        private string _title = "first";
        private PropertyCollection _group;

        public SampleViewModel(Framework.View.IView view = null) : base(view, null) { }

        [ViewModelProperty]
        public string Title {
            get { return _title; }
            set { _title = value; OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// The property is registered under the key Other, while ActualName keeps the C# name
        /// Count.
        /// </summary>
        [ViewModelProperty("Other")]
        public int Count { get; set; }

        public string LastRun;

        /// <summary>
        /// Run and CanRun share the command name Run: the void method runs, and the bool method
        /// decides CanExecute, which is false for "no".
        /// </summary>
        [ViewModelCommand("Run")]
        private void Run(string arg) { LastRun = arg; }

        [ViewModelCommand("Run")]
        private bool CanRun(string arg) { return arg != "no"; }
    }

    // A view off whose thread every change is raised: the notice waits in Queued.
    public class QueueingView : Framework.View.IView, ISynchronizeInvoke {
        /// <summary>
        /// BeginInvoke only stores the delegate; because InvokeRequired is always true, every
        /// change notice waits here until a test invokes it.
        /// </summary>
        public Delegate Queued;
        public string Name { get { return "Queue"; } }
        public void Close() { }
        public Framework.View.MessageBoxResult ShowMessageBox(string text, string caption, Framework.View.MessageBoxButton button, Framework.View.MessageBoxIcon icon, Framework.View.MessageBoxResult defaultResult) { return defaultResult; }
        public bool InvokeRequired { get { return true; } }
        public IAsyncResult BeginInvoke(Delegate method, object[] args) { Queued = method; return null; }
        public object EndInvoke(IAsyncResult result) { return null; }
        public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
    }

    public class FrameworkTests {
        [Fact]
        public void ViewModelRegistersItsMembersBindsAndRunsCommands() {
            var vm = new SampleViewModel();
            Assert.Equal("Sample", vm.Name);
            Assert.Equal("Title", vm.Properties["Title"].Name);
            Assert.Equal("Count", vm.Properties["Other"].ActualName);

            // CreateControl makes the binding active, so the box shows the bound value;
            // DataSourceUpdateMode.Never keeps the box from writing back.
            using (var form = new Form())
            using (var box = new TextBox()) {
                form.Controls.Add(box);
                box.DataBindings.Add("Text", vm, "Title", false, DataSourceUpdateMode.Never);
                form.CreateControl();
                Assert.Equal("first", box.Text);
                vm.Title = "second";
                Assert.Equal("second", box.Text);
            }

            ICommand run = vm.Commands["Run"];
            Assert.True(run.CanExecute("yes"));
            Assert.False(run.CanExecute("no"));
            run.Execute("go");
            Assert.Equal("go", vm.LastRun);
            Assert.Null(vm.Commands["Missing"]);
            // Enumerating Commands yields only the Run command, the same instance the indexer
            // returned.
            foreach (ICommand command in vm.Commands) Assert.Same(run, command);
        }

        [Fact]
        public void ChangeQueuedOffTheViewThreadReachesTheSubscriberItHad() {
            var view = new QueueingView();
            var vm = new SampleViewModel(view);
            string changed = null;
            PropertyChangedEventHandler handler = (s, e) => changed = e.PropertyName;
            ((INotifyPropertyChanged)vm).PropertyChanged += handler;
            vm.Title = "second";
            ((INotifyPropertyChanged)vm).PropertyChanged -= handler;
            view.Queued.DynamicInvoke();
            Assert.Equal("Title", changed);
        }

        [Fact]
        public void CommandLookupRejectsNullAndEmptyNames() {
            var vm = new SampleViewModel();
            // Both bad names are wrapped in ViewModelException, with the argument exception as the
            // inner exception.
            Assert.IsType<ArgumentNullException>(Assert.Throws<ViewModelException>(() => vm.Commands[null]).InnerException);
            Assert.IsType<ArgumentException>(Assert.Throws<ViewModelException>(() => vm.Commands[""]).InnerException);
        }

        [Fact]
        public void SubPropertyLookupNeedsACollectionValue() {
            var vm = new SampleViewModel();
            // A two-key lookup gives null both for a string-valued property and for a missing one.
            Assert.Null(vm.Properties["Title", "Length"]);
            Assert.Null(vm.Properties["Missing", "Length"]);
        }

        [Fact]
        public void ResourceReaderLoadsStringsAndDecodesEscapes() {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "en"));
            // The file has an escaped newline and an escaped backslash, an entry without an id,
            // and a second entry with id A, which replaces the first for lookups by id.
            File.WriteAllText(Path.Combine(dir, "en", "t.xml"),
                "<r><pfs.string id=\"A\" group=\"G\" element=\"E\" string=\"one\\ntwo \\\\n\" /><pfs.string group=\"H\" element=\"F\" string=\"no id\" /><pfs.string id=\"A\" string=\"again\" /></r>");
            try {
                var reader = new ResourceReader(dir, "t.xml");
                Assert.Equal("again", reader.GetString("P", "A"));
                // The five-argument lookup finds the entry by its group and element; \n decodes to
                // a newline and \\ to a single backslash.
                Assert.Equal("one\ntwo \\n", reader.GetString("P", "S", "T", "G", "E"));
                Assert.Equal("no id", reader.GetString("P", "S", "T", "H", "F"));
                // An unknown id gives an empty string rather than an exception.
                Assert.Equal(string.Empty, reader.GetString("P", "none"));
                // A missing file fails at construction with FileLoadException.
                Assert.Throws<FileLoadException>(() => new ResourceReader(dir, "missing.xml"));
            } finally {
                Directory.Delete(dir, true);
            }
        }
    }
}
