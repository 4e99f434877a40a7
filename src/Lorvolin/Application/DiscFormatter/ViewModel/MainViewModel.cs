/*
 * Runs the disc formatter's main window. It lists drives, reads the disc in the selected one,
 * derives the allowed format types and the control permissions, and runs a format on a background
 * thread. Commands change private fields and then send property-changed notices; RaiseAll sends
 * them all with _refreshing set, so selection events the controls echo back are ignored. ReadDisc
 * recomputes the disc, the format types, the selection and the permissions after every refresh.
 * StartFormat asks the user, disables every control and starts RunFormat, which formats, may
 * eject, and then hands EndFormat to the view's thread, where the status returns to Ready, the
 * lists refresh and FormatDone is signalled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Framework.View;
using Framework.ViewModel;
using Lorvolin.Application.DiscFormatter.Helper;
using Lorvolin.Application.DiscFormatter.Resource;
using Lorvolin.Core.DriveControl;

namespace Lorvolin.Application.DiscFormatter.ViewModel
{
    /// <summary>What the program is doing.</summary>
    public enum AppStatus
    {
        Ready = 0,
        /// <summary>
        /// While Formatting, Update, SelectDrive, Exit and StartFormat return at once, and
        /// Permissions gives None.
        /// </summary>
        Formatting = 1,
    }

    /// <summary>Erase kind.</summary>
    public enum FormatOption
    {
        /// <summary>
        /// Quick is allowed only on a formatted disc; ReadDisc switches to Full whenever
        /// Permissions withholds QuickFormatOptionSelect.
        /// </summary>
        Quick = 0,
        Full = 1,
    }

    /// <summary>The user operations allowed now; each enables its controls.</summary>
    [Flags]
    public enum UOPPermissionFlags
    {
        /// <summary>
        /// The bits combine. For example, a formatted DVD-RAM in Ready gets every bit, 0x7F, while
        /// a running format gets None.
        /// </summary>
        None = 0,
        DriveSelect = 0x01,
        Update = 0x02,
        FormatTypeSelect = 0x04,
        QuickFormatOptionSelect = 0x08,
        FullFormatOptionSelect = 0x10,
        FormatStart = 0x20,
        Exit = 0x40,
    }

    /// <summary>What a disc can be formatted as.</summary>
    public enum FormatType
    {
        /// <summary>
        /// None is the selection when the disc allows no type; FileSystemOf maps it to "UDF200" and
        /// FormatTypeText maps it to an empty string.
        /// </summary>
        None = 0,
        UDF102,
        UDF200,
        UDF250,
        UDF260,
        AVCHD,
        VR,
    }

    /// <summary>An entry of a combo box list: Key is the text shown, Value the one selected.</summary>
    public class ListItem<T>
    {
        public ListItem(string key, T value) { Key = key; Value = value; }
        public string Key { get; private set; }
        public T Value { get; private set; }
        /// <summary>
        /// A control that lists items by ToString shows Key.
        /// </summary>
        public override string ToString() { return Key; }
    }

    /// <summary>
    /// The main window's logic: drives, the disc in the selected one, the format types it allows,
    /// the erase option, the permissions, and the format run.
    /// </summary>
    [ViewModelAttribute("MainViewModel")]
    public class MainViewModel : BaseViewModel
    {
        /// <summary>
        /// Rebuilt by Update; each Value is a drive number and each Key is that drive's letter from
        /// DriveName.
        /// </summary>
        private readonly List<ListItem<int>> _driveNames = new List<ListItem<int>>();
        /// <summary>
        /// Rebuilt by ReadDisc, so it is empty with no drive, no disc, a failed read or a disc kind
        /// that allows no format.
        /// </summary>
        private readonly List<ListItem<FormatType>> _formatTypes = new List<ListItem<FormatType>>();
        /// <summary>
        /// Starts signalled because no format runs yet; StartFormat resets it and EndFormat sets it
        /// in a finally block.
        /// </summary>
        private readonly ManualResetEvent _formatDone = new ManualResetEvent(true);
        private AppStatus _appStatus = AppStatus.Ready;
        /// <summary>
        /// -1 means no drive is selected, and ReadDisc then leaves _discInfo null.
        /// </summary>
        private int _selectedDrive = -1;
        /// <summary>
        /// Null with no selected drive or a failed read; otherwise the result of
        /// DiscInfo.FromDrive, which may have Inserted false.
        /// </summary>
        private DiscInfo _discInfo;
        private FormatType _formatType = FormatType.None;
        private FormatOption _formatOption = FormatOption.Quick;
        /// <summary>
        /// Changed only through SetElapse during a format, and reset to 0 by StartFormat.
        /// </summary>
        private int _elapseTime;
        /// <summary>
        /// Written by the progress callback on the worker thread and reset to 0 at each start.
        /// </summary>
        private int _progress;
        /// <summary>
        /// Equals Permissions(Ready, null, 0) until the first ReadDisc replaces it.
        /// </summary>
        private UOPPermissionFlags _permission = UOPPermissionFlags.Update | UOPPermissionFlags.DriveSelect | UOPPermissionFlags.Exit;
        // Set while the view model itself refreshes the lists, so the selection events the
        // controls raise meanwhile do not come back as commands.
        private bool _refreshing;

        public MainViewModel(IView view) : base(view, null)
        {
            // The drive watcher's notices refresh the window until it is closed (a closed form is disposed).
            Program.DeviceChangeWatcher.DeviceChanged += DeviceChanged;
            IComponent window = view as IComponent;
            if (window != null)
            {
                // Removal works because a new delegate for the same method and instance compares
                // equal to the one that was added.
                window.Disposed += (sender, e) => Program.DeviceChangeWatcher.DeviceChanged -= DeviceChanged;
            }
        }

        #region Properties
        [ViewModelProperty] public AppStatus AppStatus { get { return _appStatus; } }
        [ViewModelProperty] public List<ListItem<int>> DriveNames { get { return _driveNames; } }
        [ViewModelProperty] public int SelectedDriveNumber { get { return _selectedDrive; } }
        [ViewModelProperty] public DiscInfo DiscInfo { get { return _discInfo; } }
        /// <summary>
        /// Gives bindings an empty string instead of null when no disc was read; a disc with
        /// Inserted false shows DiscInfo's own "no disc" text.
        /// </summary>
        [ViewModelProperty] public string DiscInfoText { get { return (_discInfo == null) ? string.Empty : _discInfo.ToString(); } }
        [ViewModelProperty] public List<ListItem<FormatType>> FormatTypes { get { return _formatTypes; } }
        [ViewModelProperty] public FormatType SelectedFormatType { get { return _formatType; } }
        [ViewModelProperty] public FormatOption SelectedFormatOption { get { return _formatOption; } }
        /// <summary>Whole seconds since the format started.</summary>
        [ViewModelProperty] public int ElapseTime { get { return _elapseTime; } }
        /// <summary>0-100.</summary>
        [ViewModelProperty] public int FormatProgress { get { return _progress; } }
        /// <summary>
        /// Permissions computes this value everywhere except StartFormat, which sets None directly.
        /// </summary>
        [ViewModelProperty] public UOPPermissionFlags UOPPermission { get { return _permission; } }

        /// <summary>Signalled while no format runs.</summary>
        internal WaitHandle FormatDone { get { return _formatDone; } }
        #endregion

        #region Commands
        [ViewModelCommand("UpdateCommand")]
        private void Update(object parameter)
        {
            // Ignored while formatting, so the drive list and the selection stay as they were when
            // the format began.
            if (_appStatus == AppStatus.Formatting) { return; }
            _driveNames.Clear();
            int keep = -1, preferred = -1;
            foreach (int number in Program.DriveControl.GetDriveNumbers())
            {
                _driveNames.Add(new ListItem<int>(DriveName(number), number));
                if (number == _selectedDrive) { keep = number; }
                if (number == Program.DefaultDriveNumber) { preferred = number; }
            }
            // The selection order is: the current drive if still listed, then
            // Program.DefaultDriveNumber if listed, then the first drive, then -1. For example,
            // with drives 3 and 4, selection 5 and default 4, drive 4 is selected; with default 7,
            // drive 3 is selected.
            _selectedDrive = (keep >= 0) ? keep : (preferred >= 0) ? preferred : (_driveNames.Count > 0) ? _driveNames[0].Value : -1;
            // ReadDisc must run before RaiseAll so the notices carry the new disc, types and
            // permissions.
            ReadDisc();
            RaiseAll();
        }

        [ViewModelCommand("SelectDriveCommand")]
        private void SelectDrive(int driveNumber)
        {
            // While refreshing, RaiseAll's list and selection notices make the drive control raise
            // selection events, and those echoes are dropped here. Selecting the drive already
            // chosen skips a needless disc read.
            if (_refreshing || _appStatus == AppStatus.Formatting || driveNumber == _selectedDrive) { return; }
            _selectedDrive = driveNumber;
            ReadDisc();
            RaiseAll();
        }

        [ViewModelCommand("SelectFormatTypeCommand")]
        private void SelectFormatType(object formatType)
        {
            // Any parameter that is not a boxed FormatType, null included, is ignored.
            if (_refreshing || !(formatType is FormatType)) { return; }
            // Only a type from the current list is accepted, so a stale value cannot select a type
            // the disc does not allow.
            if (_formatTypes.Exists(item => item.Value == (FormatType)formatType)) { SetFormatType((FormatType)formatType); }
        }

        [ViewModelCommand("SelectQuickFormatOptionCommand")]
        private void SelectQuickFormatOption(object parameter)
        {
            if (_refreshing) { return; }
            // Without the quick permission the request becomes Full, so the option cannot turn
            // Quick on an unformatted disc.
            SetFormatOption((_permission & UOPPermissionFlags.QuickFormatOptionSelect) != 0 ? FormatOption.Quick : FormatOption.Full);
        }

        [ViewModelCommand("SelectFullFormatOptionCommand")]
        private void SelectFullFormatOption(object parameter)
        {
            if (_refreshing) { return; }
            // No permission check: Full is the option that ReadDisc falls back to in any case.
            SetFormatOption(FormatOption.Full);
        }

        [ViewModelCommand("ExitCommand")]
        private void Exit(object parameter)
        {
            if (_appStatus == AppStatus.Formatting) { return; }
            // Exit was already refused while formatting, so the window cannot close under a
            // running format.
            _view.Close();
        }

        [ViewModelCommand("StartFormatCommand")]
        private void StartFormat(object parameter)
        {
            // FormatStart is granted only when a format type exists, which needs a non-null,
            // inserted disc, so disc below is never null.
            if ((_permission & UOPPermissionFlags.FormatStart) == 0 || _appStatus == AppStatus.Formatting) { return; }
            var text = ResourceContainer.MainView;
            // Locals fix the drive, names and flags at the start; the worker lambda below captures
            // these values, not the fields.
            int drive = _selectedDrive;
            string driveName = DriveName(drive);
            DiscInfo disc = _discInfo;
            StartupFlags flags = Program.StartupFlag;

            bool release = false;
            // ProtectAutoReleaseON is tested before ProtectAutoReleaseOFF, so if both are set the
            // disc is released. With neither set, the user is asked, No is the default button, and
            // only Yes goes on.
            if (disc.WriteProtected)
            {
                if ((flags & StartupFlags.ProtectAutoReleaseON) != 0)
                {
                    release = true;
                }
                else if ((flags & StartupFlags.ProtectAutoReleaseOFF) != 0)
                {
                    Program.EventLogSink.WriteWarning(MethodBase.GetCurrentMethod(), "Format refused: the disc in {0} is write-protected.", driveName);
                    _view.ShowMessageBox(string.Format(text.Message_ProtectedRefused, driveName), null, MessageBoxButton.OK, MessageBoxIcon.Warning, MessageBoxResult.OK);
                    return;
                }
                else if (_view.ShowMessageBox(string.Format(text.Message_Protected, driveName), null, MessageBoxButton.YesNo, MessageBoxIcon.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
                {
                    return;
                }
                else
                {
                    release = true;
                }
            }

            FormatType formatType = _formatType;
            FormatOption option = _formatOption;
            string typeText = FormatTypeText(formatType);
            string optionText = (option == FormatOption.Quick) ? text.QuickErase : text.FullErase;
            // Cancel is the default button, so pressing Enter does not start a format; any answer
            // but OK stops here.
            if (_view.ShowMessageBox(string.Format(text.Message_ConfirmFormat, driveName, typeText, optionText), null,
                    MessageBoxButton.OKCancel, MessageBoxIcon.Question, MessageBoxResult.Cancel) != MessageBoxResult.OK)
            {
                return;
            }

            // Reset before the status changes, so anyone waiting on FormatDone blocks from the
            // moment formatting begins.
            _formatDone.Reset();
            _appStatus = AppStatus.Formatting;
            _progress = 0;
            _elapseTime = 0;
            // Setting None and calling RaiseAll disables every control before the worker starts.
            _permission = UOPPermissionFlags.None;
            RaiseAll();
            Program.EventLogSink.WriteInfo(MethodBase.GetCurrentMethod(), "Format start: drive {0}, disc {1}, type {2}, {3} erase.", driveName, disc, formatType, option);

            var worker = new Thread(() => RunFormat(drive, driveName, formatType, option, release));
            // A background thread does not keep the process alive on its own.
            worker.IsBackground = true;
            worker.Name = "Format";
            worker.Start();
        }
        #endregion

        /// <summary>The format run, on its own thread; ends on the view's thread.</summary>
        private void RunFormat(int drive, string driveName, FormatType formatType, FormatOption option, bool release)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Exception error = null;
            bool ejectFailed = false;
            Stopwatch watch = Stopwatch.StartNew();
            // The timer first fires after 1 s and then every 500 ms, so ElapseTime advances even
            // when the drive reports no progress.
            using (var clock = new Timer(state => SetElapse(watch), null, 1000, 500))
            {
                try
                {
                    IDriveControl control = Program.DriveControl;
                    if (release)
                    {
                        // Runs inside the try, so a failed release counts as a format failure and
                        // also prevents the eject.
                        control.ReleaseProtection(drive);
                        Program.EventLogSink.WriteInfo(method, "Write protection of the disc in {0} released.", driveName);
                    }
                    // FileSystemOf and ApplicationOf split the type: AVCHD gives "UDF250" with
                    // "AVCHD", and UDF200 gives "UDF200" with an empty string. A full erase is
                    // passed as true.
                    control.Format(drive, FileSystemOf(formatType), ApplicationOf(formatType), option == FormatOption.Full, percent =>
                    {
                        // The callback runs on whichever thread Format calls it from; it publishes
                        // progress and refreshes the elapsed seconds.
                        _progress = percent;
                        OnPropertyChanged("FormatProgress");
                        SetElapse(watch);
                    });
                    Program.EventLogSink.WriteInfo(method, "Format end: drive {0}, type {1}, {2} s.", driveName, formatType, (int)watch.Elapsed.TotalSeconds);
                }
                catch (Exception ex)
                {
                    error = ex;
                    Program.EventLogSink.WriteError(method, ex.HResult, "Format failed: drive {0}, type {1}: {2}", driveName, formatType, ex.Message);
                }
            }

            StartupFlags flags = Program.StartupFlag;
            // The disc is ejected unless NoEject is set, or a VR format has DeleteVRFormat, or an
            // AVCHD format has DeleteAVCHDFormat. For example, UDF200 with no flags ejects, while
            // VR with /DelVRFormat stays in.
            bool eject = (flags & StartupFlags.NoEject) == 0
                && !(formatType == FormatType.VR && (flags & StartupFlags.DeleteVRFormat) != 0)
                && !(formatType == FormatType.AVCHD && (flags & StartupFlags.DeleteAVCHDFormat) != 0);
            // Ejects only after a successful format.
            if (error == null && eject)
            {
                try
                {
                    Program.DriveControl.Eject(drive);
                }
                catch (Exception ex)
                {
                    // An eject failure becomes the error with ejectFailed set, so EndFormat shows
                    // the eject message instead of the format one.
                    ejectFailed = true;
                    error = ex;
                    Program.EventLogSink.WriteError(method, ex.HResult, "Eject failed: drive {0}: {1}", driveName, ex.Message);
                }
            }

            // Both outcomes end on the view's thread through the same EndFormat call.
            OnViewThread(() => EndFormat(error, ejectFailed));
        }

        private void EndFormat(Exception error, bool ejectFailed)
        {
            var text = ResourceContainer.MainView;
            // Ready must be set first, because Update returns early while Formatting and
            // Permissions would still give None.
            _appStatus = AppStatus.Ready;
            try
            {
                if (error == null)
                {
                    _view.ShowMessageBox(text.Message_FormatCompleted, null, MessageBoxButton.OK, MessageBoxIcon.Information, MessageBoxResult.OK);
                }
                else
                {
                    string message = ejectFailed ? text.Message_EjectFailed : text.Message_FormatFailed;
                    _view.ShowMessageBox(string.Format(message, error.Message), null, MessageBoxButton.OK, MessageBoxIcon.Error, MessageBoxResult.OK);
                }
                // Reloads drives and the disc, which restores the lists and permissions for the
                // state after the format or eject.
                Update(null);
                // With /CloseWindow the window closes after success or failure, once the message
                // box is dismissed.
                if ((Program.StartupFlag & StartupFlags.CloseWindow) != 0)
                {
                    _view.Close();
                }
            }
            finally
            {
                // FormatDone is signalled even if the message box, Update or Close throws.
                _formatDone.Set();
            }
        }

        /// <summary>Runs the action on the view's thread (at once when already there, or without a window).</summary>
        private void OnViewThread(Action action)
        {
            ISynchronizeInvoke invoker = _view as ISynchronizeInvoke;
            if (invoker != null && invoker.InvokeRequired)
            {
                // BeginInvoke does not wait, so the worker thread ends right after queuing
                // EndFormat.
                invoker.BeginInvoke(action, null);
            }
            else
            {
                // Without an ISynchronizeInvoke view, or when already on its thread, the action
                // runs synchronously on the caller's thread.
                action();
            }
        }

        /// <summary>A drive appeared, changed or went: refreshed on the view's thread as Update does (not while formatting).</summary>
        private void DeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            // During a format, Update's own check drops this refresh; the notice is not kept for
            // later.
            OnViewThread(() => Update(null));
        }

        private void SetElapse(Stopwatch watch)
        {
            // Truncates to whole seconds: 2.7 s elapsed gives 2.
            int seconds = (int)watch.Elapsed.TotalSeconds;
            // The status check keeps a late tick after EndFormat set Ready from changing
            // ElapseTime; equal seconds raise nothing.
            if (seconds != _elapseTime && _appStatus == AppStatus.Formatting)
            {
                _elapseTime = seconds;
                OnPropertyChanged("ElapseTime");
            }
        }

        /// <summary>Reads the selected drive's disc and recomputes format types and permissions.</summary>
        private void ReadDisc()
        {
            // Cleared first, so a failed read leaves no stale disc from the previous drive.
            _discInfo = null;
            if (_selectedDrive >= 0)
            {
                try
                {
                    _discInfo = DiscInfo.FromDrive(Program.DriveControl.GetDiscInfo(_selectedDrive));
                }
                catch (Exception ex)
                {
                    // A read failure is only logged; the window then shows no disc and offers no
                    // format types.
                    Program.EventLogSink.WriteWarning(MethodBase.GetCurrentMethod(), ex.HResult, "Drive {0} not readable: {1}", DriveName(_selectedDrive), ex.Message);
                }
            }

            _formatTypes.Clear();
            foreach (FormatType type in AllowedFormatTypes(_discInfo, Program.StartupFlag))
            {
                _formatTypes.Add(new ListItem<FormatType>(FormatTypeText(type), type));
            }
            // The current type is kept if still offered; otherwise the first entry is chosen,
            // which is VR when offered. For example, moving from a DVD-RAM on UDF200 to a BD-RE
            // selects UDF250.
            if (!_formatTypes.Exists(item => item.Value == _formatType))
            {
                _formatType = (_formatTypes.Count > 0) ? _formatTypes[0].Value : FormatType.None;
            }

            // Computed from the new list's count, so format controls appear only when something
            // can be formatted.
            _permission = Permissions(_appStatus, _discInfo, _formatTypes.Count);
            if ((_permission & UOPPermissionFlags.QuickFormatOptionSelect) == 0)
            {
                // Forces Full when Quick is not permitted, for example on an unformatted disc.
                _formatOption = FormatOption.Full;
            }
        }

        /// <summary>The format types a disc allows under the startup flags; VR comes first when offered.</summary>
        internal static List<FormatType> AllowedFormatTypes(DiscInfo disc, StartupFlags flags)
        {
            var types = new List<FormatType>();
            // A null disc or one with Inserted false allows nothing.
            if (disc == null || !disc.Inserted) { return types; }
            bool vr = (flags & StartupFlags.VRFormat) != 0;
            // Disc kinds without a case here, such as CDs, read-only discs, DVD-R, DVD+R and
            // Unknown, get an empty list.
            switch (disc.DiscType)
            {
                case MediaType.DVDRAM:
                    if (vr) { types.Add(FormatType.VR); }
                    types.Add(FormatType.UDF200);
                    break;
                case MediaType.DVDRW:
                case MediaType.DVDPlusRW:
                    // VR is offered on DVD-RW only, not on DVD+RW. For example, DVD-RW with
                    // /VRFormat gives VR, UDF102, UDF200 and AVCHD.
                    if (vr && disc.DiscType == MediaType.DVDRW) { types.Add(FormatType.VR); }
                    types.AddRange(new[] { FormatType.UDF102, FormatType.UDF200, FormatType.AVCHD });
                    break;
                case MediaType.BDRE:
                    if ((flags & StartupFlags.BDSupport) != 0) { types.AddRange(new[] { FormatType.UDF250, FormatType.AVCHD }); }
                    break;
                case MediaType.BDR:
                    // BD-R needs both /SupportBDR and an Empty status, and then offers UDF260
                    // only.
                    if ((flags & StartupFlags.BDRSupport) != 0 && (disc.StatusFlag & MediaStatusFlags.Empty) != 0) { types.Add(FormatType.UDF260); }
                    break;
            }
            return types;
        }

        /// <summary>None while formatting; otherwise update, drive select and exit, and the format
        /// controls when the disc has format types (quick erase only on a formatted disc).</summary>
        internal static UOPPermissionFlags Permissions(AppStatus status, DiscInfo disc, int formatTypeCount)
        {
            if (status == AppStatus.Formatting) { return UOPPermissionFlags.None; }
            var permission = UOPPermissionFlags.Update | UOPPermissionFlags.DriveSelect | UOPPermissionFlags.Exit;
            if (formatTypeCount > 0)
            {
                permission |= UOPPermissionFlags.FormatTypeSelect | UOPPermissionFlags.FullFormatOptionSelect | UOPPermissionFlags.FormatStart;
                // Quick erase also needs the Formatted status; a null disc never gets it.
                if (disc != null && (disc.StatusFlag & MediaStatusFlags.Formatted) != 0)
                {
                    permission |= UOPPermissionFlags.QuickFormatOptionSelect;
                }
            }
            return permission;
        }

        internal static string FileSystemOf(FormatType type)
        {
            switch (type)
            {
                case FormatType.UDF102: return "UDF102";
                case FormatType.UDF250:
                case FormatType.AVCHD: return "UDF250";
                case FormatType.UDF260: return "UDF260";
                // The default covers UDF200, VR and None.
                default: return "UDF200";
            }
        }

        private static string ApplicationOf(FormatType type)
        {
            // Gives "VR" or "AVCHD" from the enum name, and an empty string for every other type.
            return (type == FormatType.VR || type == FormatType.AVCHD) ? type.ToString() : string.Empty;
        }

        internal static string FormatTypeText(FormatType type)
        {
            var text = ResourceContainer.MainView;
            switch (type)
            {
                case FormatType.UDF102: return text.FormatType_UDF102;
                case FormatType.UDF200: return text.FormatType_UDF200;
                case FormatType.UDF250: return text.FormatType_UDF250;
                case FormatType.UDF260: return text.FormatType_UDF260;
                case FormatType.AVCHD: return text.FormatType_AVCHD;
                case FormatType.VR: return text.FormatType_VR;
                // Reached only by None, which has no text.
                default: return string.Empty;
            }
        }

        private static string DriveName(int number)
        {
            // Maps the number to a letter from 'A': 0 gives "A:" and 3 gives "D:"; a negative
            // number gives an empty string.
            return (number < 0) ? string.Empty : (char)('A' + number) + ":";
        }

        private void SetFormatType(FormatType type)
        {
            // An unchanged value raises no notice, which stops echo loops from the bound control.
            if (type == _formatType) { return; }
            _formatType = type;
            OnPropertyChanged("SelectedFormatType");
        }

        private void SetFormatOption(FormatOption option)
        {
            if (option == _formatOption) { return; }
            _formatOption = option;
            OnPropertyChanged("SelectedFormatOption");
        }

        /// <summary>Tells the view every property, the lists first.</summary>
        private void RaiseAll()
        {
            // Restores the previous value rather than false, so a RaiseAll reached while a refresh
            // is already running keeps the flag set until the outer one ends.
            bool refreshing = _refreshing;
            _refreshing = true;
            try
            {
                // The lists go first, so the controls have their items before the selected values
                // arrive.
                foreach (string name in new[] { "DriveNames", "FormatTypes", "SelectedDriveNumber", "DiscInfo", "DiscInfoText",
                    "SelectedFormatType", "SelectedFormatOption", "AppStatus", "ElapseTime", "FormatProgress", "UOPPermission" })
                {
                    OnPropertyChanged(name);
                }
            }
            finally
            {
                _refreshing = refreshing;
            }
        }
    }
}
