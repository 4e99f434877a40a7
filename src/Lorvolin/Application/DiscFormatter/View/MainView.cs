/*
 * Acts as the disc formatting window in a view/view-model arrangement: the constructor creates
 * MainViewModel, builds the controls, then binds them one way to localized resource strings and
 * view-model properties, with Format handlers turning enum and flag values into the bool, text and
 * time values the controls need. User actions go the other way: each event handler wraps the view
 * model in a MainViewModelCommandHelper and runs one command. When the view model reports new
 * drive or format-type lists, PropertyChangedEventHandler makes the combo boxes reload them.
 * FormatDiscInfo turns a DiscInfo into the one-line status text, and WndProc refuses system
 * suspend queries while the window is open.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Framework.View;
using Framework.ViewModel;
using Framework.Resource;
using Lorvolin.Core.EventLog;
using Lorvolin.Core.CoreException;
using Lorvolin.Application.DiscFormatter.Resource;
using Lorvolin.Application.DiscFormatter.Helper;
using Lorvolin.Application.DiscFormatter.ViewModel;
using Lorvolin.Application.DiscFormatter.ViewModel.Helper;

namespace Lorvolin.Application.DiscFormatter.View
{
    [View("MainView")]
    public partial class MainView : Form, IView
    {
        /// <summary>
        /// The view model this form binds to, built with the form passed in; every command the
        /// event handlers run goes to it.
        /// </summary>
        private MainViewModel _viewModel = null;
        /// <summary>
        /// Supplies the Name and message-box behaviour that the explicit IView members delegate to.
        /// </summary>
        private IViewImpl<MainView> _viewImpl = null;

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainView()
        {
            _viewImpl = new IViewImpl<MainView>(this);
            _viewModel = new MainViewModel(this);
            // Must run before InitializeDataBinding, because that method adds bindings to controls
            // that exist only once this call has created them.
            InitializeComponent();
            // The PropertyChanged handler attached next casts the combo boxes' DataSource to
            // BindingSource, and that DataSource is only assigned inside this call.
            InitializeDataBinding(_viewModel);
            ((INotifyPropertyChanged)_viewModel).PropertyChanged += PropertyChangedEventHandler;
        }

        /// <summary>
        /// データバインドの初期化
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        private void InitializeDataBinding(IViewModel viewModel)
        {
            // Each binding below takes its data member name from this helper's ActualName values
            // rather than from a literal property name.
            MainViewModelPropertyHelper viewModelProperty = new MainViewModelPropertyHelper(viewModel); // プロパティヘルパ
            // Every binding in this method uses DataSourceUpdateMode.Never, so values flow only
            // from source to control; user input reaches the view model through the event handlers
            // instead.
            IResource resource = ResourceContainer.MainView;

            // 固定の値
            if (Program.CallerAppName.Length == 0)
            {
                // Bound only when no caller name is given; otherwise MainView_Load sets the title
                // text directly and ShowMessageBox uses the same name as its caption.
                this.DataBindings.Add("Text", resource, "AppTitleName", false, DataSourceUpdateMode.Never); // アプリケーションタイトル
            }
            _labelDrive.DataBindings.Add("Text", resource, "Drive", false, DataSourceUpdateMode.Never); // ドライブ
            _labelDiscInfo.DataBindings.Add("Text", resource, "DiscInfo", false, DataSourceUpdateMode.Never); // ディスク情報
            _labelFormatType.DataBindings.Add("Text", resource, "FormatType", false, DataSourceUpdateMode.Never); // 初期化種別
            _groupOption.DataBindings.Add("Text", resource, "Option", false, DataSourceUpdateMode.Never); // オプション
            // Checked and Enabled are bound to non-bool view-model properties, so the Format
            // handlers below convert each value to a bool before the radio button receives it.
            Binding[] quickFormatBindings = new Binding[]
            {
                new Binding("Text", resource, "QuickErase", false, DataSourceUpdateMode.Never), // 簡易消去
                new Binding("Checked", viewModel, viewModelProperty.SelectedFormatOption.ActualName, false, DataSourceUpdateMode.Never),
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            }; // 簡易消去(簡易フォーマットオプション)
            // Checked is true only when the selected option is Quick; if the option is neither
            // Quick nor Full, both radio buttons end up unchecked.
            quickFormatBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                e.Value = ((FormatOption)e.Value == FormatOption.Quick);
            };
            quickFormatBindings[2].Format += delegate(object sender, ConvertEventArgs e) {
                // Enabled depends on the QuickFormatOptionSelect bit alone; for example,
                // permissions holding only the Update bit disable this button.
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.QuickFormatOptionSelect) == 0);
            };
            // Bindings are added in array order: text, then Checked, then Enabled.
            for (int index = 0; index < quickFormatBindings.Length; index++)
            {
                _radioQuickFormat.DataBindings.Add(quickFormatBindings[index]);
            }

            // Follows the same pattern as the quick option, but tests FormatOption.Full and the
            // FullFormatOptionSelect bit.
            Binding[] fullFormatBindings = new Binding[]
            {
                new Binding("Text", resource, "FullErase", false, DataSourceUpdateMode.Never), // 完全消去
                new Binding("Checked", viewModel, viewModelProperty.SelectedFormatOption.ActualName, false, DataSourceUpdateMode.Never),
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            }; // 完全消去(完全フォーマットオプション)
            fullFormatBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                e.Value = ((FormatOption)e.Value == FormatOption.Full);
            };
            fullFormatBindings[2].Format += delegate(object sender, ConvertEventArgs e) {
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.FullFormatOptionSelect) == 0);
            };
            for (int index = 0; index < fullFormatBindings.Length; index++)
            {
                _radioFullFormat.DataBindings.Add(fullFormatBindings[index]);
            }

            // visible
            Binding[] elapseTimeBindings = new Binding[]
            {
                new Binding("Text", viewModel, viewModelProperty.ElapseTime.ActualName, true, DataSourceUpdateMode.Never), // 経過時間
                new Binding("Visible", viewModel, viewModelProperty.AppStatus.ActualName, false, DataSourceUpdateMode.Never)
            };
            // Turns a count of seconds into hh:mm:ss. For example, 3725 gives sec 5, then diff 62,
            // min 2 and hour 1, so the label shows "01:02:05". Hours do not wrap at 24, and D2
            // only pads to two digits, so 100 hours or more prints three digits.
            elapseTimeBindings[0].Format += delegate(object sender, ConvertEventArgs e)
            {
                // The unbox requires ElapseTime to hold a boxed int; a value of any other type
                // throws InvalidCastException here.
                int diff = (int)e.Value;
                int sec = diff % 60; diff /= 60;
                int min = diff % 60;
                int hour = diff /= 60;
                e.Value = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
            };
            elapseTimeBindings[1].Format += delegate(object sender, ConvertEventArgs e)
            {
                // The elapsed-time label is visible only while AppStatus is Formatting and hidden
                // in every other state.
                e.Value = ((AppStatus)e.Value == AppStatus.Formatting);
            };
            for (int index = 0; index < elapseTimeBindings.Length; index++)
            {
                _labelElapseTime.DataBindings.Add(elapseTimeBindings[index]);
            }

            // UOP許可フラグに依存する項目
            Binding[] updateBindings = new Binding[]
            {
                new Binding("Text", resource, "Update", false, DataSourceUpdateMode.Never), // 情報更新
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            };
            updateBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                // The update button is enabled only when the Update bit is set, whatever the other
                // permission bits are.
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.Update) == 0);
            };
            for (int index = 0; index < updateBindings.Length; index++)
            {
                _btnUpdate.DataBindings.Add(updateBindings[index]);
            }

            Binding[] startBindings = new Binding[]
            {
                new Binding("Text", resource, "Start", false, DataSourceUpdateMode.Never), // 開始
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            };
            startBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                // The start button follows the FormatStart bit alone.
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.FormatStart) == 0);
            };
            for (int index = 0; index < startBindings.Length; index++)
            {
                _btnStart.DataBindings.Add(startBindings[index]);
            }

            Binding[] exitBindings = new Binding[]
            {
                new Binding("Text", resource, "Exit", false, DataSourceUpdateMode.Never), // 終了
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            };
            exitBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                // The exit button follows the Exit bit; with ControlBox off in the designer, this
                // button is the form's only visible close control.
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.Exit) == 0);
            };
            for (int index = 0; index < exitBindings.Length; index++)
            {
                _btnExit.DataBindings.Add(exitBindings[index]);
            }

            // Wraps the view model's DriveNames property in a BindingSource. Each item must expose
            // Key and Value: Key is the text shown, and Value becomes SelectedValue, which is what
            // gets passed to the SelectDrive command.
            _cmbDrive.DataSource = new BindingSource(viewModel, viewModelProperty.DriveNames.ActualName); // コンボボックスのデータソース
            _cmbDrive.DisplayMember = "Key";
            _cmbDrive.ValueMember = "Value";
            // SelectedValue follows SelectedDriveNumber, so the view model's choice selects the
            // item whose Value matches; Enabled depends on the DriveSelect bit.
            Binding[] driveBindings = new Binding[]
            {
                new Binding("SelectedValue", viewModel, viewModelProperty.SelectedDriveNumber.ActualName, false, DataSourceUpdateMode.Never),
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            }; //コンボボックスの選択ドライブ
            driveBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.DriveSelect) == 0);
            };
            for (int index = 0; index < driveBindings.Length; index++)
            {
                _cmbDrive.DataBindings.Add(driveBindings[index]);
            }

            Binding discInfoBinding = new Binding("Text", viewModel, viewModelProperty.DiscInfo.ActualName, false, DataSourceUpdateMode.Never);
            discInfoBinding.Format += delegate(object sender, ConvertEventArgs e)
            {
                // A null DiscInfo shows an empty box; otherwise the whole text comes from
                // FormatDiscInfo.
                e.Value = (e.Value == null)? string.Empty : FormatDiscInfo((DiscInfo)e.Value);
            };
            _txtDiscInfo.DataBindings.Add(discInfoBinding);

            // Uses the same Key/Value list pattern as the drive combo box, fed from FormatTypes.
            _cmbFormatType.DataSource = new BindingSource(viewModel, viewModelProperty.FormatTypes.ActualName); // コンボボックスのデータソース
            _cmbFormatType.DisplayMember = "Key";
            _cmbFormatType.ValueMember = "Value";
            // Unlike the drive binding, SelectedValue here has formatting enabled.
            Binding[] formatTypeBindings = new Binding[]
            {
                new Binding("SelectedValue", viewModel, viewModelProperty.SelectedFormatType.ActualName, true, DataSourceUpdateMode.Never),
                new Binding("Enabled", viewModel, viewModelProperty.UOPPermission.ActualName, false, DataSourceUpdateMode.Never)
            }; //コンボボックスの初期化種別
            formatTypeBindings[1].Format += delegate(object sender, ConvertEventArgs e) {
                // The format-type combo box is enabled only when the FormatTypeSelect bit is set.
                e.Value = !((((UOPPermissionFlags)e.Value) & UOPPermissionFlags.FormatTypeSelect) == 0);
            };
            for (int index = 0; index < formatTypeBindings.Length; index++)
            {
                _cmbFormatType.DataBindings.Add(formatTypeBindings[index]);
            }

            // プログレス
            _progressBar.DataBindings.Add("Value", viewModel, viewModelProperty.FormatProgress.ActualName, false, DataSourceUpdateMode.Never); // プログレスバー
        }
        #endregion

        /// <summary>
        /// ディスク情報フォーマット
        /// </summary>
        /// <param name="discInfo">ディスク情報</param>
        private string FormatDiscInfo(DiscInfo discInfo)
        {
            StringBuilder buff = new StringBuilder();
            // 媒体の挿入有無
            if (!discInfo.Inserted)
            {
                // When no medium is inserted, the text is only the not-present message and every
                // other check is skipped.
                buff.Append(ResourceContainer.MainView.DiscStatus_NotPresented);
                return buff.ToString();
            }

            // All three parts start empty; a part still empty at the end is left out of the
            // result.
            string formatting = string.Empty;   // 初期化の状態
            string fileSystem = string.Empty;   // ファイルシステム
            string protection = string.Empty;   // プロテクト有無

            // Empty is tested before Formatted, so a blank medium never reaches the file-system
            // switch; the status step further down may still replace this text.
            if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
            {
                // 空き(FsあるがLFにファイルがない)
                fileSystem = ResourceContainer.MainView.FormatType_Blank;
            }
            else if ((discInfo.StatusFlag & MediaStatusFlags.Formatted) == 0)
            {
                // 物理未初期化
                fileSystem = ResourceContainer.MainView.DiscStatus_PhysicalUnformatted;
            }
            else
            {
                // UDF/FATの詳細表記追加
                switch (discInfo.FileSystem)
                {
                    // Maps each known FileSystem value to its resource text; any other value gets
                    // FileSystem_Unknown.
                    case FileSystem.UDF102: fileSystem = ResourceContainer.MainView.FileSystem_UDF102; break;
                    case FileSystem.UDF150: fileSystem = ResourceContainer.MainView.FileSystem_UDF150; break;
                    case FileSystem.UDF200: fileSystem = ResourceContainer.MainView.FileSystem_UDF200; break;
                    case FileSystem.UDF201: fileSystem = ResourceContainer.MainView.FileSystem_UDF201; break;
                    case FileSystem.UDF250: fileSystem = ResourceContainer.MainView.FileSystem_UDF250; break;
                    case FileSystem.UDF260: fileSystem = ResourceContainer.MainView.FileSystem_UDF260; break;
                    case FileSystem.FAT: fileSystem = ResourceContainer.MainView.FileSystem_FAT; break;
                    case FileSystem.FAT12: fileSystem = ResourceContainer.MainView.FileSystem_FAT12; break;
                    case FileSystem.FAT16: fileSystem = ResourceContainer.MainView.FileSystem_FAT16; break;
                    case FileSystem.FAT32: fileSystem = ResourceContainer.MainView.FileSystem_FAT32; break;
                    case FileSystem.exFAT: fileSystem = ResourceContainer.MainView.FileSystem_exFAT; break;
                    case FileSystem.NTFS: fileSystem = ResourceContainer.MainView.FileSystem_NTFS; break;
                    default: fileSystem = ResourceContainer.MainView.FileSystem_Unknown; break;
                }
            }

            // メディアタイプ文字列作成
            string discType = string.Empty;                 // メディアタイプ文字列
            // A media type not listed here leaves discType empty, and an empty discType later
            // prints DiscType_Unknown with no file system or protection part.
            switch (discInfo.DiscType)
            {
                case MediaType.DVDRAM:      discType = ResourceContainer.MainView.DiscType_DVDRAM; break;
                case MediaType.DVDRW:       discType = ResourceContainer.MainView.DiscType_DVDRW; break;
                case MediaType.DVDPlusRW:   discType = ResourceContainer.MainView.DiscType_DVDPlusRW; break;
                // BD types are named only when StartupFlag has BDSupport; without it discType
                // stays empty and the text falls back to unknown.
                case MediaType.BDRE:
                    if ((Program.StartupFlag & StartupFlags.BDSupport) != 0)
                    {
                        discType = ResourceContainer.MainView.DiscType_BDRE;
                    }
                    break;
                // A BD-R is named only when blank, or when it has the BDR_POW feature and a UDF
                // 2.60 file system; any other BD-R leaves discType empty.
                case MediaType.BDR:
                    if ((Program.StartupFlag & StartupFlags.BDSupport) != 0)
                    {
                        if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
                        {
                            discType = ResourceContainer.MainView.DiscType_BDR;
                        }
                        else if ((discInfo.FeatureFlag & MediaFeatureFlags.BDR_POW) != 0 && (discInfo.FileSystem == FileSystem.UDF260))
                        {
                            discType = ResourceContainer.MainView.DiscType_BDR;
                        }
                    }
                    break;
                case MediaType.BDROM:       if ((Program.StartupFlag & StartupFlags.BDSupport) != 0) { discType = ResourceContainer.MainView.DiscType_BDROM; } break;
                case MediaType.DVDROM:      discType = ResourceContainer.MainView.DiscType_DVDROM; break;
                case MediaType.DVDR:        discType = ResourceContainer.MainView.DiscType_DVDR; break;
                case MediaType.DVDPlusR:    discType = ResourceContainer.MainView.DiscType_DVDPlusR; break;
                // A CD-ROM is reported as unknown with its file system cleared. The status step
                // below can still set the physically-unformatted text when the Formatted bit is
                // missing.
                case MediaType.CDROM:
                    discType = ResourceContainer.MainView.DiscType_Unknown;
                    fileSystem = string.Empty;
                    break;
                case MediaType.CDR:
                    // A CD-R is named only when blank; a written one is handled like a CD-ROM.
                    if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
                    {
                        discType = ResourceContainer.MainView.DiscType_CDR;
                    }
                    else
                    {
                        discType = ResourceContainer.MainView.DiscType_Unknown;
                        fileSystem = string.Empty;
                    }
                    break;
                case MediaType.CDRW:
                    // A CD-RW is treated the same way; because the later rewritable branch only
                    // acts on blank media, a written CD-RW shows just the unknown text.
                    if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
                    {
                        discType = ResourceContainer.MainView.DiscType_CDRW;
                    }
                    else
                    {
                        discType = ResourceContainer.MainView.DiscType_Unknown;
                        fileSystem = string.Empty;
                    }
                    break;
            }

            // 初期化済みかどうか
            if ((discInfo.DiscType == MediaType.CDRW) || (discInfo.DiscType == MediaType.DVDRW) || (discInfo.DiscType == MediaType.DVDPlusRW) || (discInfo.DiscType == MediaType.BDR))
            {
                // For CD-RW, DVD-RW, DVD+RW and BD-R, a blank medium replaces the earlier
                // FormatType_Blank text with DiscStatus_Blank; any other status keeps the text set
                // above.
                if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
                {
                    fileSystem = ResourceContainer.MainView.DiscStatus_Blank;
                }
            }
            else
            {
                // For the write-once CD-R, DVD-R and DVD+R, blank wins over unformatted. A missing
                // Formatted bit also brings back text for a written CD-R whose file system was
                // cleared above.
                if ((discInfo.DiscType == MediaType.CDR) || (discInfo.DiscType == MediaType.DVDR) || (discInfo.DiscType == MediaType.DVDPlusR))
                {
                    if ((discInfo.StatusFlag & MediaStatusFlags.Empty) != 0)
                    {
                        fileSystem = ResourceContainer.MainView.DiscStatus_Blank;
                    }
                    else if ((discInfo.StatusFlag & MediaStatusFlags.Formatted) == 0)
                    {
                        fileSystem = ResourceContainer.MainView.DiscStatus_PhysicalUnformatted;
                    }
                }
                else if ((discInfo.StatusFlag & MediaStatusFlags.Formatted) == 0)
                {
                    // Every other type, such as DVD-RAM, BD-RE, ROM discs and unlisted types, is
                    // overridden only when unformatted, so a blank one keeps FormatType_Blank.
                    fileSystem = ResourceContainer.MainView.DiscStatus_PhysicalUnformatted;
                }
            }

            // RAM, BD-R, BD-REのみWプロテクト文字作成
            if ((discInfo.DiscType == MediaType.DVDRW) || (discInfo.DiscType == MediaType.DVDPlusRW) || (discInfo.DiscType == MediaType.DVDRAM) || (discInfo.DiscType == MediaType.BDR) || (discInfo.DiscType == MediaType.BDRE))
            {
                // The media-level WriteProtected bit marks any of these five types as protected;
                // the volume-level bit counts only for DVD-RAM, BD-R and BD-RE, so DVD-RW and
                // DVD+RW ignore it.
                bool writeProtection = false;
                if ((discInfo.StatusFlag & MediaStatusFlags.WriteProtected) == 0)
                {
                    if (((discInfo.DiscType == MediaType.DVDRAM) || (discInfo.DiscType == MediaType.BDR) || (discInfo.DiscType == MediaType.BDRE))
                        && ((discInfo.VolumeInfoFlag & VolumeInfoFlags.WriteProtected) != 0))
                    {
                        // 書込み禁止
                        writeProtection = true;
                    }
                }
                else
                {
                    // 書込み禁止
                    writeProtection = true;
                }

                // Protection becomes either the ON or the OFF text, so every one of these five
                // types carries a protection part.
                protection = (writeProtection) ? ResourceContainer.MainView.ProtectStatus_ON : ResourceContainer.MainView.ProtectStatus_OFF;
            }
            else
            {
                // Other media show no protection part at all.
                protection = string.Empty;
            }

            // 文字列作成
            if (discType.Length > 0)
            {
                // メディアタイプあり
                buff.Append(discType);
                // The parts nest: protection is appended only after a file system, and the file
                // system only after a media type. For example, type, file system and protection
                // all present give "<type> (<fs>) - <on/off>", while an empty file system drops
                // both of the later parts.
                if (fileSystem.Length > 0)
                {
                    buff.AppendFormat(" ({0})", fileSystem);
                    if (protection.Length > 0)
                    {
                        buff.AppendFormat(" - {0}", protection);
                    }
                }
            }
            else
            {
                // メディアタイプなし
                buff.Append(ResourceContainer.MainView.DiscType_Unknown);
            }

            return buff.ToString();
        }

        #region IView の実装
        /// <summary>
        /// The window name comes from _viewImpl, not from Form.Name.
        /// </summary>
        string IView.Name { get { return _viewImpl.Name; } }

        void IView.Close()
        {
            // Lets code holding only IView close this window through Form.Close.
            Close();
        }

        MessageBoxResult IView.ShowMessageBox(string text, string caption, MessageBoxButton button, Framework.View.MessageBoxIcon icon, MessageBoxResult defaultResult)
        {
            // Only a null caption is replaced, using the same precedence as the window title; an
            // empty string is passed on unchanged.
            if (caption == null)
            {
                // ウインドウのタイトルテキストを上書きした場合はその文字列を使用する
                if (Program.CallerAppName.Length > 0)
                {
                    caption = Program.CallerAppName;
                }
                else
                {
                    caption = ResourceContainer.MainView.AppTitleName;
                }
            }

            // All button, icon and default-result handling is left to _viewImpl.
            return _viewImpl.ShowMessageBox(text, caption, button, icon, defaultResult);
        }
        #endregion

        /// <summary>
        /// サスペンド要求の拒否
        /// </summary>
        /// <param name="m">ウインドウメッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Uses the standard Win32 power-management notification and its suspend-query code.
            const int WM_POWERBROADCAST = 0x0218;  // 電源管理イベントを表すメッセージ
            const int PBT_APMQUERYSUSPEND = 0x0000;   // サスペンドの許可要求
            // This is the Win32 reply value that refuses a suspend query when returned as the
            // message result.
            const int BROADCAST_QUERY_DENY = 0x424D5144; // 要求の拒否

            if (m.Msg == WM_POWERBROADCAST)
            {
                // Only the suspend query is answered here; every other power event and every other
                // message goes to the base handler.
                if (m.WParam.ToInt32() == PBT_APMQUERYSUSPEND)
                {
                    // サスペンドを拒否
                    m.Result = (IntPtr)(BROADCAST_QUERY_DENY);
                    // Returning early keeps base.WndProc from overwriting the refusal with default
                    // processing.
                    return;
                }
            }

            base.WndProc(ref m);
        }

        #region イベントハンドラ

        /// <summary>
        /// 画面表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainView_Load(object sender, EventArgs e)
        {
            // ウインドウのタイトルテキストを上書き
            if (Program.CallerAppName.Length > 0)
            {
                // This replaces the resource-bound title, which was not added in this case.
                this.Text = Program.CallerAppName;
            }

            // 情報更新
            MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
            // Runs the same Update command as the update button, so the window shows current drive
            // and disc data as soon as it opens.
            viewModelCommand.Update.Execute(null);
        }

        /// <summary>
        /// 情報更新ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // 情報更新
            MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
            // Each handler builds a fresh command helper around the same _viewModel, so the
            // helpers hold no state between clicks.
            viewModelCommand.Update.Execute(null);
        }

        /// <summary>
        /// 初期化開始ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // 初期化開始
            MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
            // Starts formatting through the view model; the enabled state of the controls during
            // formatting comes from the UOPPermission bindings.
            viewModelCommand.StartFormat.Execute(null);
        }

        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // 終了
            MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
            // The exit command decides how the window closes, for example through IView.Close.
            viewModelCommand.Exit.Execute(null);
        }

        /// <summary>
        /// ドライブ選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbDrive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue can be null, for example while the list is empty or being reloaded; in
            // that case no command is sent.
            object selectedValue = _cmbDrive.SelectedValue;
            if (selectedValue != null)
            {
                // ドライブ選択
                MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
                // Passes the Value of the selected Key/Value item, not the displayed text.
                viewModelCommand.SelectDrive.Execute(selectedValue);
            }
        }

        /// <summary>
        /// 初期化種別
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbFormatType_SelectedIndexChanged(object sender, EventArgs e)
        {
            object selectedValue = _cmbFormatType.SelectedValue;
            if (selectedValue != null)
            {
                // 初期化種別選択
                MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
                // Sends the selected format type's Value, guarded by the same null check as the
                // drive box.
                viewModelCommand.SelectFormatType.Execute(selectedValue);
            }
        }

        /// <summary>
        /// 簡易消去選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioQuickFormat_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the button is checked and when it is unchecked,
            // including when the Checked binding sets it from the view model; acting only on the
            // newly checked button means one switch sends one command.
            if (_radioQuickFormat.Checked)
            {
                // 簡易消去選択
                MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
                // The quick option command receives null as its argument.
                viewModelCommand.SelectQuickFormatOption.Execute(null);
            }
        }

        /// <summary>
        /// 完全消去選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioFullFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (_radioFullFormat.Checked)
            {
                // 完全消去選択
                MainViewModelCommandHelper viewModelCommand = new MainViewModelCommandHelper(_viewModel);
                // The full option command receives FormatOption.Full as its argument.
                viewModelCommand.SelectFullFormatOption.Execute(FormatOption.Full);
            }
        }
        #endregion

        /// <summary>
        /// プロパティ値変更イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only the two list properties need handling here; all other properties reach the
            // controls through their Binding objects. ResetBindings(false) makes each combo box
            // re-read its list without treating the item schema as changed.
            switch (e.PropertyName)
            {
                case "DriveNames":
                    // ドライブ番号
                    ((BindingSource)_cmbDrive.DataSource).ResetBindings(false);
                    break;
                case "FormatTypes":
                    // 初期化種別
                    ((BindingSource)_cmbFormatType.DataSource).ResetBindings(false);
                    break;
            }
        }
    }
}
