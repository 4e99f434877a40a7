/*
 * Holds the scene cut editor form's working state and control fields, and the code that builds the
 * form, releases its native objects and sets its tooltips. The constructor creates the controls,
 * seeds the previous seek, in and out times, clears the native pointers, and then sets default
 * limits and modes through the form's properties. If any step throws, the finally block disposes
 * the form before the exception leaves. MyDispose deletes the two native objects through
 * NativeHelper, then disposes every clip, scene and the component container that is disposable.
 * SetToolTips reads EditFrameUnit and EditType once per call, so the tooltips match those values
 * only as they stand when it runs.
 */
using Microsoft.Win32;
using Lorvolin.Core.CoreException;
using Lorvolin.Core.MediaOrchestra;
using Lorvolin.Core.Spec.ContentInformation;
using Lorvolin.DORTALOR.Helper;
using Lorvolin.DORTALOR.DORVORO.IIS.DataModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    /// <summary>
    /// シーンカット編集画面
    /// </summary>
    public partial class SceneCutEditor : ExForm
    {
        #region メンバー変数群
        private VideoClip.SelectType editType;                            // 編集種別
        /// <summary>
        /// Kept as an int rather than the enum, so the constructor stores AppStatus.None with a
        /// cast.
        /// </summary>
        private int lastStatus;
        private string videoName;
        private TimeSpan totalTime;
        private TimeSpan lastFrameTime;
        private UInt64 lastFrameNo;                                       // 最後に表示したフレーム番号
        private Int64 totalFileSize;
        /// <summary>
        /// MyDispose disposes each scene in this list that implements IDisposable, and it skips the
        /// list entirely while it is still null.
        /// </summary>
        private List<Scene> sceneList;                                    // 全シーン
        /// <summary>
        /// MyDispose walks this list and disposes every clip that implements IDisposable; a null
        /// list is skipped, so the form can be disposed before the list is ever assigned.
        /// </summary>
        private LinkedList<VideoClip> editList;                           // 作成点リスト
        private bool isExistIisFile;
        private bool isExistIisOK;
        private bool isExistIisNG;
        /// <summary>
        /// These editing and setup flags all start false through their initializers, before the
        /// constructor body runs.
        /// </summary>
        private bool isEdited = false;
        private bool isEditChanged = false;
        private bool createMPDFile = false;
        private bool canCreate = false;
        private bool isInitialized = false;
        private int numMaxCreateFile;                                     // 作成可能なファイルの数
        private int numMaxSavedRange;                                     // 保存可能な作成点の数
        /// <summary>
        /// Both counters start at zero through their initializers.
        /// </summary>
        private int numSelected = 0;
        private int numSavedRange = 0;

        private int numMaxScenes;
        private int editFrameUnit;
        private int maxSaveSeconds;
        private int skipFrameCount;
        private bool isSeekTimeChanged;
        private bool isInTimeChanged;
        private bool isOutTimeChanged;
        private bool isClosing;
        private string curTimeSeekString;
        private string curTimeInString;
        private string curTimeOutString;
        private string timeFormatString;
        private int frameRate;
        private string timeHour;
        private string timemin;
        private string timeSec;
        private string timeFrame;

        private Color guiTextColor;

        private Color totalPlayTimeValLabel_OK_Color;

        private Color totalPlayTimeValLabel_NG_Color;

        /// <summary>
        /// Starts null here, and the constructor sets ResultRangeList to null again after the
        /// controls are built.
        /// </summary>
        private List<SceneTimeRange> resultRangeList = null;              // 作成点
        private SceneTimeRange singleResultRange = null;
        private Color thumbnailAreaBackColor;
        private Size maxImageSize;
        /// <summary>
        /// The in/out and seek button widths and their halves all start at zero.
        /// </summary>
        private int inOutButuonWidth = 0;
        private int halfInOutButuonWidth = 0;
        private int seekButtonWidth = 0;
        private int halfSeekButuonWidth = 0;
        /// <summary>
        /// The drawing brushes, the focus pen, the delete brush and the thumbnail state images all
        /// start as null.
        /// </summary>
        private TextureBrush inOutSeparateBrush = null;
        private TextureBrush inPointBrush = null;
        private TextureBrush outPointBrush = null;
        private TextureBrush inOuSelectBrush = null;
        private TextureBrush inOutThumbnailViewRangeBrush = null;
        private TextureBrush inOutUnviewAreaBarBrush = null;
        private Pen focusPen = null;
        private Brush deleteDrawBrush = null;
        private Image thumbnailNotSelectImage = null;
        private Image thumbnailSelectOneImage = null;
        private Image thumbnailSelectLeftImage = null;
        private Image thumbnailSelectCenterImage = null;
        private Image thumbnailSelectRightImage = null;
        /// <summary>
        /// Native player object owned by this form. The garbage collector does not track it, and it
        /// is released only through NativeHelper in MyDispose.
        /// </summary>
        private unsafe CContStreamPlayerWrapper* contStreamPlayerWrapper = null;
        /// <summary>
        /// Zero here, and the constructor sets it to zero again alongside the two native pointers.
        /// </summary>
        private uint playRenderer = 0;
        /// <summary>
        /// new TimeSpan() is zero ticks, so the playing position starts at zero.
        /// </summary>
        private TimeSpan playingPosTime = new TimeSpan();
        /// <summary>
        /// Both lists start null; each PlayTime entry holds a scene number, a start and end time,
        /// and an image.
        /// </summary>
        private List<PlayTime> allPlayList = null;
        private List<PlayTime> curPlayList = null;
        /// <summary>
        /// Native object owned by this form, released in MyDispose in the same way as the player
        /// wrapper.
        /// </summary>
        private unsafe CPowerCheckIni* playQuality = null;
        private bool isShiftKeyDown = false;
        private bool isMouseDownOnTitleBar = false;
        /// <summary>
        /// Declared as ValueType, so any struct stored here is boxed and must be cast back to its
        /// own type before its members can be read.
        /// </summary>
        private ValueType mousePointOnTileBar;
        private bool scrollBarLeverDown = false;
        private int numCreateFile = 0;
        private bool isMouseDownInThumbailArea = false;
        private Point mouseDownPointInThumbailArea;
        private Rectangle rubberRectangleInThumbailArea;
        private bool seekButtonDown = false;
        private bool inButtonDown = false;
        private bool outButtonDown = false;
        private int inOutThumbnailViewX = 0;
        private int inOutThumbnailViewWidth = 0;
        /// <summary>
        /// The play, preview and select flags start false here and are set false once more in the
        /// constructor.
        /// </summary>
        private bool isPlaying = false;
        private bool isPreviewing = false;
        private bool isSelectButtonOn = false;
        private FormBorderStyle preBorderStype;
        private Cursor curCursor = null;
        private uint appType = 0;
        private bool showInOutViewButton = false;

        /// <summary>
        /// A TimeSpan counts in ticks of 100 nanoseconds, so one second is 10,000,000 ticks and a
        /// limit of 30 seconds would be 300,000,000 ticks.
        /// </summary>
        private TimeSpan _maxSave100nsec;
        private TimeSpan _curTimeSeek;
        private TimeSpan _curTimeIn;
        private TimeSpan _curTimeOut;
        /// <summary>
        /// The constructor seeds these three previous times with one negative tick, while the
        /// current times above keep their zero default because the constructor never sets them.
        /// </summary>
        private TimeSpan _prevTimeSeek;
        private TimeSpan _prevTimeIn;
        private TimeSpan _prevTimeOut;
        #endregion

        #region コントロール
        private ImageList thumbnailAreaScrollBarLeverLeftButtonImageList;
        private ImageList thumbnailAreaScrollBarLeverRightButtonImageList;
        private DoubleBufferingTableLayoutPanel base0TableLayoutPanel;
        private TableLayoutPanel controlAreaBottomBaseTableLayoutPanel;
        private TableLayoutPanel controlAreaCenterBaseTableLayoutPanel;
        private TableLayoutPanel controlAreaCenterLeftTableLayoutPanel;
        private Label totalPlayTimeLabel;
        private Label totalDeleteTimeLabel;
        private Label totalPlayTimeValLabel;
        private Label totalDeleteTimeValLabel;
        private TableLayoutPanel inOutSelectAreaBaseTableLayoutPanel;
        private Label selectedTimeLabel;
        private Label selectedTimeValLabel;
        private TableLayoutPanel titleBarBaseLableLayoutPanel;
        private TableLayoutPanel sceneTitleAreaTableLayoutPanel;
        private Label sceneTitleLabel;
        private Label sceneTitleValLabel;
        private Panel viewAreaBaseTopLeftPanel;
        private Panel viewAreaBaseTopCenterPanel;
        private Panel viewAreaBaseTopRightPanel;
        private Panel viewAreaBaseCenterLeftPanel;
        private Panel viewAreaBaseCenterRightPanel;
        private TableLayoutPanel viewAreaBase0TableLayoutPanel;
        private TableLayoutPanel viewAreaBase1TableLayoutPanel;
        private Panel viewAreaBasePanel;
        private TableLayoutPanel outViewTableLayoutPanel;
        private TableLayoutPanel inViewTableLayoutPanel;
        private Panel inOutSelectAreaLeftPanel;
        private Panel inOutSelectAreaRightPanel;
        private TableLayoutPanel inOutSelectAreaCenterTableLayoutPanel;
        private TableLayoutPanel inOutSelectAreaCenterBarTableLayoutPanel;
        private Panel inOutSelectAreaCenterBarRightPanel;
        private Panel inOutSelectAreaCenterBarCenterBasePanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarCenterPanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarTopPanel;
        private Panel outViewPanel;
        private Label titleBarTitleLabel;
        private Panel playViewPanel;
        private PictureBox playViewPictureBox;
        private PictureBox outViewPictureBox;
        private Label outTimeLabel;
        private TableLayoutPanel outViewButtonAreaTableLayoutPanel;
        private Panel inViewPanel;
        private PictureBox inViewPictureBox;
        private TableLayoutPanel inTimeTableLayoutPanel;
        private Label inTimeLabel;
        private Label inTimeValLabel;
        private TableLayoutPanel outTimeTableLayoutPanel;
        private Label outTimeValLabel;
        private TableLayoutPanel inViewButtonAreaTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaBaseTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaTopTableLayoutPanel;
        private Panel thumbnailAreaTopCenterPanel;
        private Panel thumbnailAreaTopLeftPanel;
        private TableLayoutPanel thumbnailScrollBarAreaTableLayoutPanel;
        private TableLayoutPanel thumbnailAreaBottomTableLayoutPanel;
        private Panel thumbnailAreaTopRightPanel;
        private Panel thumbnailAreaCenterRightPanel;
        private Panel thumbnailAreaCenterLeftPanel;
        private Panel thumbnailAreaBottomLeftPanel;
        private Panel thumbnailScrollBarAreaCenterPanel;
        private Panel thumbnailAreaBottomRightPanel;
        private Panel thumbnailAreaBottomCenterPanel;
        private Panel thumbnailScrollBarAreaRightPanel;
        private Panel thumbnailScrollBarAreaLeftPanel;
        private ExFlowLayoutPanel thumbnailAreaCenterExFlowLayoutPanel;
        private ImageList okIconImageList;
        private ImageList ngIconImageList;
        private Timer playTimer;
        /// <summary>
        /// A BackgroundWorker runs its DoWork handler on a thread pool thread, so code in that
        /// handler must not touch this form's controls directly; progress and completion events are
        /// the place for UI updates.
        /// </summary>
        private BackgroundWorker fileLoadBackgroundWorker;
        private ExButtonControl close2Button;
        private ExButtonControl saveButton;
        private ExButtonControl selectButton;
        private ExButtonControl closeButton;
        private ExButtonControl maximizeButton;
        private InOutButton inButton;
        private ExButtonControl playButton;
        private ExButtonControl outBackSkipButton;
        private ExButtonControl outPrevFrameButton;
        private ExButtonControl outNextFrameButton;
        private ExButtonControl outForwardSkipButton;
        private ExButtonControl inBackSkipButton;
        private ExButtonControl inPrevFrameButton;
        private ExButtonControl inNextFrameButton;
        private ExButtonControl inForwardSkipButton;
        private ExButtonControl thumbnailAreaScrollBarLeftButton;
        private ExButtonControl thumbnailAreaScrollBarRightButton;
        private ExButtonControl thumbnailAreaScrollBarLeverButton;
        private ImageList close2ButtonImageList;
        private ImageList saveButtonImageList;
        private ImageList selectButtonImageList;
        private ImageList closeButtonImageList;
        private ImageList maximizeButtonImageList;
        private ImageList playButtonImageList;
        private ImageList inOutBackSkipButtonImageList;
        private ImageList inOutPrevFrameButtonImageList;
        private ImageList inOutNextFrameButtonImageList;
        private ImageList inOutForwardSkipButtonImageList;
        private ImageList thumbnailAreaScrollBarLeftButtonImageList;
        private ImageList thumbnailAreaScrollBarRightButtonImageList;
        private ImageList thumbnailAreaScrollBarLeverButtonImageList;
        private ImageList deleteButtonImageList;
        private ImageList releaseButtonImageList;
        private ImageList pauseButtonImageList;
        private ImageList normalizeButtonImageList;
        private ImageList inButtonImageList;
        private ImageList outButtonImageList;
        private ExButtonControl previewButton;
        private ImageList previewStartButtonImageList;
        private ImageList previewStopButtonImageList;
        private ImageList setInPosButtonImageList;
        private ImageList setOutPosButtonImageList;
        private ExButtonControl setInPosButton;
        private ExButtonControl setOutPosButton;
        private TableLayoutPanel playControlAreaTableLayoutPanel;
        private ExButtonControl seekForwardSkipButton;
        private ExButtonControl seekNextFrameButton;
        private ExButtonControl seekPrevFrameButton;
        private ExButtonControl seekBackSkipButton;
        private ImageList seekButtonImageList;
        private ExButtonControl2 seekButton;
        private Label seekTimeValLabel;
        private TableLayoutPanel iisButtonTableLayoutPanel;
        private ExButtonControl unselectBadButton;
        private ExButtonControl selectGoodButton;
        private Panel inOutSelectAreaCenterBarLeftPanel;
        private DoubleBufferingPanel inOutSelectAreaCenterBarBottomPanel;
        private InOutButton outButton;
        private ImageList selectGoodButtonImageList;
        private ImageList unselectBadButtonImageList;
        private Panel inArrowPanel;
        private Panel outArrowPanel;
        private ToolTip sceneCutEditorToolTip;
        /// <summary>
        /// MyDispose disposes this container last, after the native objects, the clips and the
        /// scenes, and only when it is not null.
        /// </summary>
        private IContainer components;
        #endregion

        #region プロパティ
        /// <summary>
        /// 親ウィンドウハンドル
        /// </summary>
        public unsafe HWND__* ParentWindowHandle;

        /// <summary>
        /// 通知ウィンドウメッセージ種別
        /// </summary>
        public uint NotifyShowMessage;

        #endregion

        #region コンストラクタ, デストラクタ
        /// <summary>
        /// SceneCutEditor
        /// </summary>
        public unsafe SceneCutEditor()
        {
            // This is set true only as the last step of the try block. Any exception before that
            // leaves it false and triggers the cleanup in finally.
            bool success = false;
            // Declared before the try so the finally block and the rest of the constructor share
            // one scope for it.
            SetResourceCulture sr = null;

            try
            {
                // Created as the very first step, before InitializeComponent builds any control.
                sr = new SetResourceCulture();

                // AppStatus.None is cast to int because lastStatus is stored as an int.
                lastStatus = (int)AppStatus.None;

                InitializeComponent();

                // Runs after InitializeComponent, so the controls created there already exist when
                // this is called.
                InitializeComponent2();

                // One negative tick cannot equal any position at or after zero, so the previous
                // seek, in and out times start out different from every real position.
                this._prevTimeSeek = new TimeSpan(-1);

                this._prevTimeIn = new TimeSpan(-1);

                this._prevTimeOut = new TimeSpan(-1);

                // Select mode, playback and preview all start switched off.
                this.isSelectButtonOn = false;
                this.isPlaying = false;
                this.isPreviewing = false;

                // Clearing both native pointers and the renderer here means MyDispose finds
                // nothing to delete unless they are assigned later.
                this.contStreamPlayerWrapper = null;
                this.playRenderer = 0;
                this.playQuality = null;

                this.showInOutViewButton = false; // 作成点表示ボタンを表示するか

                // Any value other than Saved makes SetToolTips use the delete texts, so a caller
                // that never sets the type gets delete mode.
                this.EditType = VideoClip.SelectType.Deleted; // 編集種別

                // Both public fields start empty: a null window handle and a message type of zero.
                this.ParentWindowHandle = null; //ウィンドウハンドル

                this.NotifyShowMessage = 0;     //通知ウィンドウメッセージ種別

                // int.MaxValue leaves the file count effectively unlimited until the caller sets a
                // real limit.
                this.NumMaxCreateFile = int.MaxValue; // 作成可能なファイルの数

                // Like the file limit, int.MaxValue leaves the saved range count effectively
                // unlimited until the caller sets it.
                this.NumMaxSavedRange = int.MaxValue; // シーンカットエディタが保持可能な作成点数

                // Unlike the file and saved range limits, which start at int.MaxValue, the scene
                // count starts capped at 99.
                this.NumMaxScenes = 99;     // 最大シーン数

                this.lastFrameNo = 0;   // 最後に表示したフレーム番号

                // SetToolTips compares this against VideoClip.Unit.OneFrame to decide whether the
                // single-frame step buttons get tooltips.
                this.EditFrameUnit = -1;    // 切出画像を１つのものと見なす単位(フレーム数)

                this.MaxSaveSeconds = -1;   // １回に保存可能な最大秒数 ※-1=制限無し

                // Clears the result ranges through the ResultRangeList property right after
                // construction.
                this.ResultRangeList = null; // 切出し結果

                // MPD file creation starts switched off.
                this.CreateMPDFile = false; // MPDファイルを作成するか ※True=作成

                success = true;
            }
            finally
            {
                // Construction failed partway, so the form is disposed here before the exception
                // leaves the constructor. The caller never gets a reference it could release
                // itself.
                if (!success)
                {
                    // base.Dispose(true) calls the base class's Dispose(bool) directly, so any
                    // override of it in this class is not run on this path; the exception still
                    // propagates afterwards because the try has no catch.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// dispose
        /// </summary>
        private unsafe void MyDispose()
        {
            // Each native pointer is deleted and then set to null, so a second call to MyDispose
            // skips it instead of deleting the same object twice.
            if (playQuality != null)
            {
                // The quality settings object is deleted first, then the player wrapper.
                NativeHelper.DeletePowerCheckIni(playQuality);
                playQuality = null;
            }

            if (contStreamPlayerWrapper != null)
            {
                NativeHelper.DeleteContStreamPlayerWrapper(contStreamPlayerWrapper);
                contStreamPlayerWrapper = null;
            }

            // A null list is skipped, which covers a form whose clip list was never assigned.
            if (editList != null)
            {
                // Only clips that implement IDisposable are disposed here; the others are left to
                // the garbage collector.
                foreach (VideoClip vc in editList)
                {
                    // The as operator yields null for a clip that does not implement IDisposable,
                    // and for a null entry, so the test skips both without throwing.
                    if (vc as IDisposable != null)
                    {
                        ((IDisposable)(vc)).Dispose();
                    }
                }

                if (editList as IDisposable != null)
                {
                    ((IDisposable)(editList)).Dispose();
                }
            }

            // A null scene list is skipped in the same way as the clip list.
            if (sceneList != null)
            {
                // Same rule as for the clips: only scenes that implement IDisposable are disposed.
                foreach (Scene scene in sceneList)
                {
                    if (scene as IDisposable != null)
                    {
                        ((IDisposable)(scene)).Dispose();
                    }
                }

                if (sceneList as IDisposable != null)
                {
                    ((IDisposable)(sceneList)).Dispose();
                }
            }

            // Guarded by a null check so disposal still works when the container was never
            // created.
            if (components != null)
            {
                ((IDisposable)(components)).Dispose();
            }
        }
        #endregion

        #region SetToolTips
        /// <summary>
        /// ツールチップメッセージの設定
        /// </summary>
        private void SetToolTips()
        {
            // The seek skip buttons get their tooltips in every mode and carry no point name
            // prefix.
            this.sceneCutEditorToolTip.SetToolTip(this.seekBackSkipButton, ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            this.sceneCutEditorToolTip.SetToolTip(this.seekForwardSkipButton, ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));

            // The frame step tooltips are set only when the edit unit is at most one frame. With a
            // larger unit, these buttons get no tooltip from this method.
            if (EditFrameUnit <= (int)VideoClip.Unit.OneFrame)
            {
                // These two seek frame tooltips are set only inside the frame unit test; when it
                // fails, both buttons keep whatever tooltip they already had.
                this.sceneCutEditorToolTip.SetToolTip(this.seekPrevFrameButton, ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
                this.sceneCutEditorToolTip.SetToolTip(this.seekNextFrameButton, ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }

            // In and out point tooltips reuse the shared player texts with the point name and ": "
            // put in front.
            this.sceneCutEditorToolTip.SetToolTip(this.inBackSkipButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            this.sceneCutEditorToolTip.SetToolTip(this.inForwardSkipButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));
            // The same frame unit test guards each group, so the seek, in and out frame buttons
            // are either all labelled or all left as they were.
            if (EditFrameUnit <= (int)VideoClip.Unit.OneFrame)
            {
                // If the in point word were In and the frame text Previous frame, this tooltip
                // would read "In: Previous frame".
                this.sceneCutEditorToolTip.SetToolTip(this.inPrevFrameButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
                this.sceneCutEditorToolTip.SetToolTip(this.inNextFrameButton, ResTools.GetTextResource("IDS_WORD_IN_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }

            // Out point tooltips follow the same pattern as the in point ones, with the out point
            // word as the prefix.
            this.sceneCutEditorToolTip.SetToolTip(this.outBackSkipButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_PREV"));
            this.sceneCutEditorToolTip.SetToolTip(this.outForwardSkipButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_SOME_NEXT"));
            if (EditFrameUnit <= (int)VideoClip.Unit.OneFrame)
            {
                this.sceneCutEditorToolTip.SetToolTip(this.outPrevFrameButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_PREV"));
                this.sceneCutEditorToolTip.SetToolTip(this.outNextFrameButton, ResTools.GetTextResource("IDS_WORD_OUT_POINT") + ": " + ResTools.GetTextResource("IDS_PLAYER_FRAME_NEXT"));
            }
            // The tooltips from here through the play button depend on neither the edit type nor
            // the frame unit.
            this.sceneCutEditorToolTip.SetToolTip(this.setInPosButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_IN_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(this.setOutPosButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_OUT_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(this.seekButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SEEK_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(this.inButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_IN_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(this.outButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_OUT_POINT"));
            this.sceneCutEditorToolTip.SetToolTip(this.selectGoodButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_ALL_OK_AREA"));
            this.sceneCutEditorToolTip.SetToolTip(this.unselectBadButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SET_ALL_NG_AREA"));
            this.sceneCutEditorToolTip.SetToolTip(this.playButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_PLAY"));

            // Saved shows the save texts for preview, select, execute and close; every other edit
            // type, including the default Deleted, shows the delete texts.
            if (EditType == VideoClip.SelectType.Saved)
            {
                // The save variants of the preview, select, execute and close texts.
                this.sceneCutEditorToolTip.SetToolTip(this.previewButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_PLAY"));
                this.sceneCutEditorToolTip.SetToolTip(this.selectButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_SELECT"));
                this.sceneCutEditorToolTip.SetToolTip(this.saveButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_EXEC"));
                this.sceneCutEditorToolTip.SetToolTip(this.close2Button, ResTools.GetTextResource("IDS_SCE_TOOLTIP_SAVE_CLOSE"));
            }
            else
            {
                // These delete texts also apply when EditType is NotSelected, since only Saved
                // takes the other branch.
                this.sceneCutEditorToolTip.SetToolTip(this.previewButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_PLAY"));
                this.sceneCutEditorToolTip.SetToolTip(this.selectButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_SELECT"));
                this.sceneCutEditorToolTip.SetToolTip(this.saveButton, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_EXEC"));
                this.sceneCutEditorToolTip.SetToolTip(this.close2Button, ResTools.GetTextResource("IDS_SCE_TOOLTIP_DEL_CLOSE"));
            }
        }

        #endregion
    }
}
