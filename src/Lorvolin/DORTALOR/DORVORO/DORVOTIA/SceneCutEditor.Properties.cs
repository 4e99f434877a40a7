/*
 * Hosts the scene cut editor window's layout setup, public settings properties, time-to-frame
 * snapping, and the central seek/in/out update routine. Most UI changes to the three timeline
 * positions go through SetInOutTime, directly or via the CurTimeSeek, CurTimeIn and CurTimeOut
 * setters. Its flag bits choose which steps run for each position: snapping, skipping an unchanged
 * value, storing, moving buttons, updating labels, updating selection state, and seeking.
 * SortIISInfo cleans up a list of IIS ranges in place so no two entries overlap. The form's load,
 * show, drag-drop, key and title-bar handlers, and the thumbnail strip's scrolling helpers,
 * complete the partial class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Data;
using Lorvolin.MediaOrchestra.Helpers;
using Lorvolin.MediaOrchestra.Common;
using Lorvolin.Core.IISHilight;
using Lorvolin.DORTALOR.DORVORO.IFRD;
using Lorvolin.DORTALOR.DORVORO.IFRD.Win32API;
using Lorvolin.DORTALOR.DesignBase.MakerPrivateCalibration;
using Lorvolin.DORTALOR.DesignBase.HMSOCIIS;

using System.Runtime.InteropServices.ComTypes;


namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public partial class SceneCutEditor : ExForm
    {
        private void InitializeComponent2()
        {
            ResourceManager rm = null;

            // Turns on double buffering for the base layout and the three timeline bars, which are
            // repainted on every SetInOutTime call, so redraws do not flicker.
            this.base0TableLayoutPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarCenterPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarTopPanel.DoubleBufferEnabled = true;
            this.inOutSelectAreaCenterBarBottomPanel.DoubleBufferEnabled = true;

            this.inButton.inOutButtonType = InOutButton.InOutButtonType.In;
            this.outButton.inOutButtonType = InOutButton.InOutButtonType.Out;

            // Moves the seek button out of the inner center panel into its wider base panel, so it
            // can be drawn across the full base width rather than being clipped at the inner
            // panel's edges.
            this.inOutSelectAreaCenterBarCenterPanel.Controls.Remove(this.seekButton);
            this.inOutSelectAreaCenterBarCenterBasePanel.Controls.Add(this.seekButton);
            this.seekButton.BringToFront();

            // シークボタンの移動位置調整
            Point p0 = this.inOutSelectAreaCenterBarCenterBasePanel.Location;
            // p1 and p3 map the same point through the base panel and the center panel, so p3.X -
            // p1.X is how far the center panel's client origin sits to the right of the base
            // panel's.
            Point p1 = this.inOutSelectAreaCenterBarCenterBasePanel.PointToScreen(p0);
            Point p2 = this.inOutSelectAreaCenterBarCenterBasePanel.Location;
            Point p3 = this.inOutSelectAreaCenterBarCenterPanel.PointToScreen(p2);
            int leftOffset = p3.X - p1.X;
            this.seekButton.LocationOffsetX = leftOffset;
            // Example: leftOffset 20, button width 16, base width 600, center width 560:
            // MovableOffsetLeft = 20 - 8 = 12, and MovableOffsetRight = 8 - (600 - 560 - 20) =
            // -12.
            this.seekButton.MovableOffsetLeft = leftOffset - this.seekButton.Size.Width / 2;
            this.seekButton.MovableOffsetRight = this.seekButton.Size.Width / 2 - (this.inOutSelectAreaCenterBarCenterBasePanel.Width - this.inOutSelectAreaCenterBarCenterPanel.Width - leftOffset);

            // Colors come from this resource set. If a lookup fails or is not a Color, the cast
            // throws, and the labels keep their designer colors.
            rm = new ResourceManager("Lorvolin.DORTALOR.DORVORO.DORVOTIA.SceneCutEditorCommon", System.Reflection.Assembly.GetExecutingAssembly());
            try
            {
                guiTextColor = (Color)rm.GetObject("GUITextColor");
				this.totalPlayTimeLabel.ForeColor = guiTextColor;
                this.totalDeleteTimeLabel.ForeColor = guiTextColor;
                this.totalPlayTimeValLabel.ForeColor = guiTextColor;
                this.totalDeleteTimeValLabel.ForeColor = guiTextColor;
                this.selectedTimeLabel.ForeColor = guiTextColor;
                this.selectedTimeValLabel.ForeColor = guiTextColor;
                this.titleBarTitleLabel.ForeColor = guiTextColor;
                this.sceneTitleLabel.ForeColor = guiTextColor;
                this.sceneTitleValLabel.ForeColor = guiTextColor;
                this.inTimeLabel.ForeColor = guiTextColor;
                this.inTimeValLabel.ForeColor = guiTextColor;
                this.outTimeLabel.ForeColor = guiTextColor;
                this.outTimeValLabel.ForeColor = guiTextColor;
                this.seekTimeValLabel.ForeColor = guiTextColor;
            }
            catch (Exception ex)
            {
                // 無視
            }
            // Captured after the resource step, so it holds the loaded text color or the designer
            // color. The NG color is set to the same value.
            totalPlayTimeValLabel_OK_Color = totalPlayTimeValLabel.ForeColor;
            totalPlayTimeValLabel_NG_Color = totalPlayTimeValLabel_OK_Color;
            
            try
            {
                thumbnailAreaBackColor = (Color)rm.GetObject("ThumbnailAreaBackColor");
                this.thumbnailAreaCenterExFlowLayoutPanel.BackColor = thumbnailAreaBackColor;
            }
            catch (Exception ex) 
            {
                // 無視
            }
        }

        /// <summary>
        /// These settings properties are plain field wrappers with no checks. Callers set them
        /// before showing the form and read results such as ResultRangeList after it closes.
        /// </summary>
        public SceneCutEditor.VideoClip.SelectType EditType
        {
            get { return (this.editType); }
            set { this.editType = value; }
        }

        public string OutputListFileName
        {
            get { return (this.outputListFileName); }
            set { this.outputListFileName = value; }
        }

        public string PresetOutputFolder
        {
            get { return (this.presetOutputFolder); }
            set { this.presetOutputFolder = value; }
        }

        public bool UsePostfix
        {
            get { return (this.usePostfix); }
            set { this.usePostfix = value; }
        }

        public bool YouTubeMode
        {
            get { return (this.youTubeMode); }
            set { this.youTubeMode = value; }
        }

        public bool NeverShowIIS
        {
            get { return (this.neverShowIIS); }
            set { this.neverShowIIS = value; }
        }

        public int NumMaxCreateFile
        {
            get { return (this.numMaxCreateFile); }
            set { this.numMaxCreateFile = value; }
        }

        public int NumMaxSavedRange
        {
            get { return (this.numMaxSavedRange); }
            set { this.numMaxSavedRange = value; }
        }

        public int NumMaxScenes
        {
            get { return (this.numMaxScenes); }
            set { this.numMaxScenes = value; }
        }

        public SceneCutEditor.SceneTimeRange InputTimeRange
        {
            get { return (this.inputFileRange); }
            set { this.inputFileRange = value; }
        }

        public List<SceneCutEditor.SceneTimeRange> ResultRangeList
        {
            get { return (this.resultRangeList); }
            set { this.resultRangeList = value; }
        }

        public bool CreateResultListOnly
        {
            get { return (this.createResultListOnly); }
            set { this.createResultListOnly = value; }
        }

        public bool UseFileNameAsTitle
        {
            get { return (this.useFileNameAsTitle); }
            set { this.useFileNameAsTitle = value; }
        }

        public bool CreateMPDFile
        {
            get { return (this.createMPDFile); }
            set { this.createMPDFile = value; }
        }

        public string HwInfoAppName
        {
            get { return (this.hwInfoAppName); }
            set { this.hwInfoAppName = value; }
        }

        public int HwInfoMajorVer
        {
            get { return (this.hwInfoMajorVer); }
            set { this.hwInfoMajorVer = value; }
        }

        public int HwInfoMinorVer
        {
            get { return (this.hwInfoMinorVer); }
            set { this.hwInfoMinorVer = value; }
        }

        /// <summary>
        /// Frame step for editing. SetInOutTime snaps in, out and idle seek times to multiples of
        /// it. A value above 1 also changes how the selected duration is computed and when the
        /// select button is enabled.
        /// </summary>
        public int EditFrameUnit
        {
            get 
            { 
                return (this.editFrameUnit); 
            }
            set 
            { 
                this.editFrameUnit = value;
            }
        }

        /// <summary>
        /// Stored as a TimeSpan. The getter truncates to whole seconds, so 90.7 s reads back as 90.
        /// </summary>
        public int MaxSaveSeconds
        {
            get
            {
                int t = (int)(_maxSave100nsec.Ticks / TimeSpan.TicksPerSecond);
                return(t);
            }
            set
            {
                // TimeSpan.TicksPerSecond is a long, so the product is computed in 64 bits before
                // it becomes ticks.
                TimeSpan t = new TimeSpan(value * TimeSpan.TicksPerSecond);
                _maxSave100nsec = t;
            }
        }

        private bool UseIIS
        {
            get 
            { 
                return (this.useIIS); 
            }
            set
            {
                this.useIIS = value;
            }
        }

        /// <summary>
        /// Snaps to the nearest frame boundary using the default conversion, with no multiple
        /// rounding and no frame offset.
        /// </summary>
        private TimeSpan ReviseTimeToFrame(TimeSpan time)
        {
            return (ReviseTimeToFrame(time, -1, 0L, 0));
        }

        private TimeSpan ReviseTimeToFrame(TimeSpan time, int roundFrame)
        {
            return (ReviseTimeToFrame(time, roundFrame, 0L, 0));
        }

        /// <summary>
        /// Converts a time to a frame number using the frame rate of the scene that contains it. It
        /// then adds addFrame, optionally rounds to a multiple of roundFrame, and converts back to
        /// a time. roundType below zero rounds down, above zero rounds up, and zero uses Module1's
        /// plain conversion. A time outside every scene is returned unchanged.
        /// </summary>
        private TimeSpan ReviseTimeToFrame(
            TimeSpan time,
            int      roundFrame,
            long    addFrame,
            int     roundType)
        {
            long   frame = 0;
            int fps = 0;
            int fpsScale = 0;

            SceneCutEditor.Scene  scene = null;

            scene = this.SearchScene(time);
            if (scene == null)
            {
                return (time);
            }
            fps = scene.fps;
            fpsScale = scene.fpsScale;

            if (roundType < 0)
            {
                frame = Module1.Trans100nsecToFrameRoundDown(time.Ticks, (uint)fps, (uint)fpsScale);
            }
            else if (roundType > 0)
            {
                frame = Module1.Trans100nsecToFrameRoundUp(time.Ticks, (uint)fps, (uint)fpsScale);
            }
            else
            {
                frame = Module1.Trans100nsecToFrame(time.Ticks, (uint)fps, (uint)fpsScale);
            }

            frame = frame + addFrame;

            // A roundFrame of 1, 0 or -1 skips multiple rounding. Example with roundFrame 5: frame
            // 7 becomes (7+2)/5*5 = 5, and frame 8 becomes (8+2)/5*5 = 10.
            if (roundFrame > 1)
            {
                frame = (frame + (roundFrame - 1) / 2) / roundFrame * roundFrame;
                // Rounding up can pass the last frame, so the result is clamped to lastFrameNo.
                if ((ulong)frame > this.lastFrameNo)
                {
                    frame = (long)this.lastFrameNo;
                }
            }

            TimeSpan revisedTime = new TimeSpan(Module1.TransFrameTo100nsec(frame, (uint)fps, (uint)fpsScale));

            return (revisedTime);
        }

        /// <summary>
        /// Like ReviseTimeToFrame with default rounding, except the frame rate comes from the scene
        /// containing fpstime, not time. This lets a time be snapped on another scene's frame grid.
        /// If no scene contains fpstime, time is returned unchanged.
        /// </summary>
        private TimeSpan ReviseTimeToFrameByFPS(TimeSpan time, TimeSpan fpstime)
        {
            SceneCutEditor.Scene scene = null;
            scene = this.SearchScene(fpstime);
            if (scene == null)
            {
                return (time);
            }

            int fps = scene.fps;
            int fpsScale = scene.fpsScale;

            TimeSpan revisedTime = new TimeSpan(Module1.TransFrameTo100nsec(Module1.Trans100nsecToFrame(time.Ticks, (uint)fps, (uint)fpsScale), (uint)fps, (uint)fpsScale));

            return (revisedTime);
        }

        /// <summary>
        /// Each position has its own flag word. Bit 0 stores the value, bit 1 skips everything if
        /// the value equals the last stored one, and bit 2 snaps to frames. Bit 4 moves the button,
        /// bit 5 sets the label, bits 6 and 7 update selection state, bit 8 seeks or loads the
        /// preview image, and bit 9 updates the selected-duration label.
        /// </summary>
        private unsafe void SetInOutTime(
            ValueType seekTime, uint actionFlagSeek,
            ValueType inTime , uint actionFlagIn,
            ValueType outTime, uint actionFlagOut)
        {
            TimeSpan seekTimeLocal;
            TimeSpan inTimeLocal;
            TimeSpan outTimeLocal;
            

            seekTimeLocal = new TimeSpan(0L);
            // A null argument leaves that position alone: its flags are cleared and its current
            // value is used only as input for the selection and duration checks below.
            if (seekTime != null)
            {
                seekTimeLocal = (TimeSpan)seekTime;
            }
            else
            {
                actionFlagSeek = 0;
                seekTimeLocal = this._curTimeSeek;
            }

            inTimeLocal = new TimeSpan(0L);
            if (inTime != null)
            {
                inTimeLocal = (TimeSpan)inTime;
            }
            else
            {
                actionFlagIn = 0;
                inTimeLocal = this._curTimeIn;
            }

            outTimeLocal = new TimeSpan(0L);
            if (outTime != null)
            {
                outTimeLocal = (TimeSpan)outTime;
            }
            else
            {
                actionFlagOut = 0;
                outTimeLocal = this._curTimeOut;
            }

            // Snapping runs before the unchanged check, so a raw time that snaps to the stored
            // value counts as unchanged.
            if ((actionFlagSeek & (1 << 2)) != 0)
            {
                // During playback or preview, the seek time snaps to the exact frame. Otherwise it
                // also snaps to EditFrameUnit multiples, so an idle seek lands on the same grid as
                // in and out.
                if (this.isPlaying || this.isPreviewing)
                {
                    seekTimeLocal = this.ReviseTimeToFrame(seekTimeLocal);
                }
                else
                {
                    seekTimeLocal = this.ReviseTimeToFrame(seekTimeLocal, this.EditFrameUnit);
                }
            }
            if ((actionFlagIn & (1 << 2)) != 0)
            {
                inTimeLocal = this.ReviseTimeToFrame(inTimeLocal, this.EditFrameUnit);
            }
            if ((actionFlagOut & (1 << 2)) != 0)
            {
                outTimeLocal = this.ReviseTimeToFrame(outTimeLocal, this.EditFrameUnit);
            }

            // Clearing the whole flag word cancels every later step for that position, including
            // storing, redrawing and seeking. This is how repeated calls with an identical time
            // cost nothing.
            if ((actionFlagSeek & (1 << 1)) != 0)
            {
                if (seekTimeLocal == _prevTimeSeek)
                {
                    actionFlagSeek = 0;
                }
            }
            if ((actionFlagIn & (1 << 1)) != 0)
            {
                if (inTimeLocal == _prevTimeIn)
                {
                    actionFlagIn = 0;
                }
            }
            if ((actionFlagOut & (1 << 1)) != 0)
            {
                if (outTimeLocal == _prevTimeOut)
                {
                    actionFlagOut = 0;
                }
            }

            // _prev* tracks the last stored value, and the bit-1 check above compares against it.
            // The check must run before these assignments overwrite it.
            if ((actionFlagSeek & (1 << 0)) != 0)
            {
                this._curTimeSeek = seekTimeLocal;
                _prevTimeSeek = this._curTimeSeek;
            }
            if ((actionFlagIn & (1 << 0)) != 0)
            {
                this._curTimeIn = inTimeLocal;
                _prevTimeIn = this._curTimeIn;
            }
            if ((actionFlagOut & (1 << 0)) != 0)
            {
                this._curTimeOut = outTimeLocal;
                _prevTimeOut = this._curTimeOut;
            }
            
            TimeSpan durationCurrentScene;
            TimeSpan durationTime;
            SceneCutEditor.VideoClip.SelectType nextSelectType;
            Point  newLocation;
            Point location2;
            Point location;

            // The seek button is not moved while the user holds it down, so a programmatic update
            // does not fight a drag. Its Location2 is its center position, hence the half-width
            // subtraction. The in and out buttons are placed by their left edge instead.
            if (((actionFlagSeek & (1 << 4)) != 0) && (!this.seekButtonDown))
            {
				location2 = new Point(Conv_Real2Virtual(seekTimeLocal) - this.halfSeekButuonWidth, this.seekButton.Location2.Y);
				this.seekButton.Location2 = location2;
				this.seekButton.Refresh();
			}
            if ((actionFlagIn & (1 << 4)) != 0)
            {
                location = this.inButton.Location;
                newLocation = new Point(Conv_Real2Virtual(inTimeLocal), location.Y);
                this.inButton.Location = newLocation;
                this.inButton.Refresh();
            }
            if ((actionFlagOut & (1 << 4)) != 0)
            {
                location = this.outButton.Location;
                newLocation = new Point(Conv_Real2Virtual(outTimeLocal), location.Y);
                this.outButton.Location = newLocation;
                this.outButton.Refresh();
            }
            if ((actionFlagSeek & (1 << 5)) != 0)
            {
                this.seekTimeValLabel.Text = TimeSpanToString(seekTimeLocal);
            }
            if ((actionFlagIn & (1 << 5)) != 0)
            {
                this.inTimeValLabel.Text = TimeSpanToString(inTimeLocal);
            }
            if ((actionFlagOut & (1 << 5)) != 0)
            {
                this.outTimeValLabel.Text = TimeSpanToString(outTimeLocal);
            }
            // Bits 6 and 7 are tested on the OR of both flag words, so a request from either the
            // in side or the out side triggers a single selection check over the pair.
            if (((actionFlagIn | actionFlagOut) & ((1 << 6) | (1 << 7))) != 0)
            {
                int rt = 0;
                nextSelectType = SceneCutEditor.VideoClip.SelectType.NotSelected;
                rt = CheckSelectType(inTimeLocal, outTimeLocal, ref nextSelectType);
                // CheckSelectType returns 0 when the in-out range does not cross a selection
                // boundary. nextSelectType then tells whether the range lies inside a selected
                // area, and the select button is toggled to match.
                if (rt == 0)
                {   // not crossing the selection area. 
                    if (nextSelectType != SceneCutEditor.VideoClip.SelectType.NotSelected)
                    {
                        if (((actionFlagIn | actionFlagOut) & (1 << 6)) != 0)
                        {
                            if (!isSelectButtonOn)
                            {
                                this.ToggleSelectButton();
                            }
                        }
                    }
                    else
                    {
                        if (((actionFlagIn | actionFlagOut) & (1 << 6)) != 0)
                        {
                            if (isSelectButtonOn)
                            {
                                this.ToggleSelectButton();
                            }
                        }
                        if (((actionFlagIn | actionFlagOut) & (1 << 7)) != 0)
                        {
                            this.ClearThumbnailFocus();
                        }
                    }
                }
                else
                {   // crossing the selection area. 
                    if (((actionFlagIn | actionFlagOut) & (1 << 6)) != 0)
                    {
                        if (isSelectButtonOn)
                        {
                            this.ToggleSelectButton();
                        }
                    }
                    if (((actionFlagIn | actionFlagOut) & (1 << 7)) != 0)
                    {
                        this.ClearThumbnailFocus();
                    }
                }

                // With multi-frame editing, an empty range (in equal to out) cannot be selected,
                // so the select button is disabled. This applies only while neither playing nor
                // previewing.
                if (EditFrameUnit > 1)
                {
                    if (!isPlaying && !isPreviewing)
                    {
                        if (inTimeLocal == outTimeLocal)
                        {
                            this.selectButton.Enabled = false;
                        }
                        else
                        {
                            this.selectButton.Enabled = true;
                        }
                    }
                }
            }
            // The out frame counts as part of the selection in single-frame mode, so one frame's
            // duration is added. At 30 fps, in 0 and out 1 s show about 1.033 s. With
            // EditFrameUnit above 1, the plain difference is shown.
            if (((actionFlagIn | actionFlagOut) & (1 << 9)) != 0)
            {
                durationCurrentScene = new TimeSpan(0);
                Scene currentScene = null;
                currentScene = SearchScene(outTimeLocal);
                if (currentScene != null)
                {
                    durationCurrentScene = currentScene.timeOfOneFrame;
                }
                else
                {
                    // An out time beyond every scene falls back to the last scene's frame length,
                    // which requires sceneList to be non-empty here.
                    durationCurrentScene = sceneList[sceneList.Count - 1].timeOfOneFrame;
                }

                if (EditFrameUnit > 1)
                {
                    durationTime = outTimeLocal - inTimeLocal;
                    this.selectedTimeValLabel.Text = TimeSpanToString(durationTime);
                }
                else
                {
                    durationTime = outTimeLocal - inTimeLocal + durationCurrentScene;
                    this.selectedTimeValLabel.Text = TimeSpanToString(durationTime);
                }
            }

			// These three bars are repainted on every call, even when no flag asked for any visual
			// change, so the highlighted in-out band always matches the current values.
			inOutSelectAreaCenterBarTopPanel.Refresh();
			inOutSelectAreaCenterBarCenterPanel.Refresh();
			inOutSelectAreaCenterBarBottomPanel.Refresh();

            // Seeking and reloading preview images run last, after positions and labels are
            // updated, and only if bit 8 survived the unchanged check.
            if ((actionFlagSeek & (1 << 8)) != 0)
            {
                if (contStreamPlayerWrapper != null)
                {
                    int seekRes = this.Seek(seekTimeLocal);
                }
            }

            if ((actionFlagIn & (1 << 8)) != 0)
            {
                this.SetInOutImage(this.inViewPictureBox, inTimeLocal);
            }

            if ((actionFlagOut & (1 << 8)) != 0)
            {
                this.SetInOutImage(this.outViewPictureBox, outTimeLocal);
            }


        }

        private TimeSpan CurTimeSeek
        {
            get { return (this._curTimeSeek); }
            // Clamps to the range from zero to the last frame time, then applies every step of
            // SetInOutTime to the seek position only. Because all flags include bit 1, setting the
            // same value again does nothing.
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }
                this.SetInOutTime(value, uint.MaxValue, null, 0, null, 0);
            }
        }

        private TimeSpan CurTimeIn
        {
            get { return (this._curTimeIn); }
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }

                this.SetInOutTime(null, 0, value, uint.MaxValue, null, 0);
            }
        }
        
        private TimeSpan CurTimeOut
        {
            get { return (this._curTimeOut); }
            set
            {
                if (value < TimeSpan.Zero)
                {
                    value = TimeSpan.Zero;
                }
                else if (value > this.lastFrameTime)
                {
                    value = this.lastFrameTime;
                }
                this.SetInOutTime(null, 0, null, 0, value, uint.MaxValue);
            }
        }

        /// <summary>
        /// Copies the seek time to the in point with every action except the unchanged check, so
        /// the in image and labels refresh even when the time did not move.
        /// </summary>
        private void setInPosButton_Click(object sender, EventArgs e)
        {
            this.inViewPictureBox.Visible = true;

            TimeSpan seekTime = this.CurTimeSeek;

            this.SetInOutTime(null, 0, seekTime, ~(uint)(1 << 1), null, 0);

            TimeSpan outTime = this.CurTimeOut;
            // Keeps in no later than out by pushing the out point forward to the new in point
            // through the clamping setter.
            if (this.CurTimeIn > outTime)
            {
                TimeSpan inTime = this.CurTimeIn;
                this.CurTimeOut = inTime;
            }
        }

        private void setOutPosButton_Click(object sender, EventArgs e)
        {
            this.outViewPictureBox.Visible = true;

            TimeSpan seekTime = this.CurTimeSeek;

            this.SetInOutTime(null, 0, null, 0, seekTime, ~(uint)(1 << 1));

            TimeSpan outTime = this.CurTimeOut;
            // The mirror rule for the out button: if the new out point falls before in, the in
            // point is pulled back to it.
            if (this.CurTimeIn > outTime)
            {
                TimeSpan inTime = this.CurTimeOut;
                this.CurTimeIn = inTime;
            }
        }

        public string InputFileName
        {
            get { return (this.inputFileName); }
            set { this.inputFileName = value; }
        }

        public int InputFileType
        {
            get { return (this.inputFileType); }
            set { this.inputFileType = value; }
        }

        /// <summary>
        /// Sorts the list with IISInfoComparer, then walks neighbouring pairs and edits their in
        /// and out points in place until no pair overlaps. An entry with iisType 1 wins any overlap
        /// against one of another type. Between entries of the same type, a partial overlap merges
        /// them into the earlier one, and a contained entry is dropped.
        /// </summary>
        private void SortIISInfo(List<IISInfo> iisInfoList)
        {
            int i = 0;
            IISInfo addInfo = null;
            iisInfoList.Sort(new IISInfoComparer());
            for (i = 0; i < iisInfoList.Count - 1; i++)
            {
                // A pair that only touches, where the earlier entry ends exactly where the next
                // begins, is not treated as overlapping.
                if (iisInfoList[i].outPoint <= iisInfoList[i + 1].inPoint)
                {   // not crossing
                    continue;
                }
                if (iisInfoList[i].outPoint <= iisInfoList[i + 1].outPoint)
                {   // 後半部分が重複
                    if (iisInfoList[i].iisType == 1) // スコアがマイナスのクラスを優先する
                    {
                        if (iisInfoList[i + 1].iisType == 1) // スコアがマイナスのクラスを優先する
                        {
                            // Both have type 1: the earlier entry is extended to the later end,
                            // and the later one is made empty so the removal step below deletes
                            // it.
                            iisInfoList[i].outPoint = iisInfoList[i + 1].outPoint;
                            iisInfoList[i + 1].inPoint = iisInfoList[i + 1].outPoint;
                        }
                        else
                        {
                            iisInfoList[i + 1].inPoint = iisInfoList[i].outPoint;
                        }
                    }
                    else
                    {
                        if (iisInfoList[i + 1].iisType == 1) // スコアがマイナスのクラスを優先する
                        {
                            iisInfoList[i].outPoint = iisInfoList[i + 1].inPoint;
                        }
                        else
                        {
                            iisInfoList[i].outPoint = iisInfoList[i + 1].outPoint;
                            iisInfoList[i + 1].inPoint = iisInfoList[i + 1].outPoint;
                        }
                    }
                }
                else
                {   // イン点が重包
                    if (iisInfoList[i].iisType == 1) // スコアがマイナスのクラスを優先する
                    {
                        iisInfoList[i + 1].inPoint = iisInfoList[i + 1].outPoint;
                    }
                    else
                    {
                        // A type-1 range inside a non-type-1 range splits it. Example: [0,100)
                        // type 0 and [30,60) type 1. The first entry becomes [0,30), and a copy
                        // [30,100) is inserted after the type-1 entry. The next iteration then
                        // trims that copy to [60,100).
                        if (iisInfoList[i + 1].iisType == 1) // スコアがマイナスのクラスを優先する
                        {
                            addInfo = new IISInfo();
                            addInfo.iisType = iisInfoList[i].iisType;
                            addInfo.iisScore = iisInfoList[i].iisScore;
                            addInfo.iisClass = iisInfoList[i].iisClass;
                            addInfo.inPoint = iisInfoList[i].inPoint;
                            addInfo.outPoint = iisInfoList[i].outPoint;
                            addInfo.inFileNo = iisInfoList[i].inFileNo;
                            addInfo.inPoint = iisInfoList[i + 1].inPoint;

                            iisInfoList[i].outPoint = addInfo.inPoint;
                            iisInfoList.Insert(i + 2, addInfo);
                        }
                        else
                        {
                            iisInfoList[i + 1].inPoint = iisInfoList[i + 1].outPoint;
                        }
                    }
                }

                // An emptied next entry is removed, and i is stepped back so the loop's i++
                // compares the same entry with its new neighbour.
                if (iisInfoList[i + 1].outPoint <= iisInfoList[i + 1].inPoint)
                {
                    iisInfoList.RemoveAt(i + 1);
                    i--;
                }
                if (i >= 0)
                {
                    // An emptied current entry is removed, and i moves back two so the previous
                    // entry is rechecked against the new neighbour. It is clamped at -1 so the
                    // walk restarts at index 0.
                    if (iisInfoList[i].outPoint <= iisInfoList[i].inPoint)
                    {
                        iisInfoList.RemoveAt(i);
                        i -= 2;
                        if (i < -1)
                        {
                            i = -1;
                        }
                    }
                }
            }

            return;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Clearing the result list before closing means a caller reading ResultRangeList after
            // this close sees null.
            this.ResultRangeList = null;
            this.Close();
        }

        /// <summary>
        /// Maximizing also drops the window border, and the previous border style is kept in
        /// preBorderStype to be restored on the way back. The button's image list is swapped to
        /// match the new state. Layout is suspended so both changes apply in one pass.
        /// </summary>
        private void maximizeButton_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (this.WindowState == FormWindowState.Normal)
            {
                this.maximizeButton.ExButtonImageList = this.normalizeButtonImageList;
                this.preBorderStype = this.FormBorderStyle;
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.maximizeButton.ExButtonImageList = this.maximizeButtonImageList;
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = this.preBorderStype;
            }
            this.ResumeLayout();
        }


        private void SceneCutEditor_Load(object sender, EventArgs e)
        {
            RegistryUtil regUtilHKLM = null;
            RegistryUtil regUtilHKCU = null;

            string appName = null;

            // The application name and type come from HKLM. If APPTYPE cannot be read, appType is
            // set to 0xFFFFFFFF.
            regUtilHKLM = new RegistryUtil(Registry.LocalMachine);
            appName = regUtilHKLM.GetString("Settings", "APPNAME");
            
            ResTools.SetApplicationName(appName);

            if (!regUtilHKLM.GetUInt32("Settings", "APPTYPE", ref this.appType))
            {
                this.appType = 0xFFFFFFFF;
            }

            UInt32 val1 = 0;
            // Any non-zero ShowInOutViewButton value turns on the eight in/out skip and frame-step
            // buttons shown below.
            regUtilHKLM.GetUInt32("SceneCutEditor", "ShowInOutViewButton", ref val1);
            if (val1 > 0)
            {
                showInOutViewButton = true;
            }

            regUtilHKCU = new RegistryUtil(Registry.CurrentUser);
            // The renderer choice is per user, from HKCU, and defaults to 0 when missing.
            if (!regUtilHKCU.GetUInt32("Settings\\Player", "Renderer", ref this.playRenderer))
            {
                this.playRenderer = 0;
            }

            try
            {
                InitializeMemberParameter();

                SetToolTips();
            }
            catch (Exception ex)
            {
                // A failure during member setup is reported, and lastStatus is marked -1. The form
                // still finishes this handler and then closes itself at the end.
                ResTools.ShowErrorMessage0(this, true, "IDS_ERR_NOTMDL", string.Format("SCE{0}", "4442"));
                this.lastStatus = -1;
            }

            if (this.showInOutViewButton)
            {
                this.inBackSkipButton.Visible = true;
                this.inForwardSkipButton.Visible = true;
                this.inPrevFrameButton.Visible = true;
                this.inNextFrameButton.Visible = true;
                this.outBackSkipButton.Visible = true;
                this.outForwardSkipButton.Visible = true;
                this.outPrevFrameButton.Visible = true;
                this.outNextFrameButton.Visible = true;
            }

            if (this.lastStatus == -1)
            {
                this.Close();
                return;
            }
        }

        private unsafe void SceneCutEditor_Shown(object sender, EventArgs e)
        {
            // 計算した幅/高さでフォームを再初期化
            Rectangle workingArea = Screen.GetWorkingArea(this);
            // Fits the form inside the screen's working area. Example on a 1920-wide area at left
            // 0: a 2000-wide form at left 100 is first cut to 1920 wide, and left then becomes 0
            // so its right edge stays on screen.
            int left = this.Bounds.Left;
            int top = this.Bounds.Top;
            int width = this.Bounds.Width;
            int height = this.Bounds.Height;
            if (width > workingArea.Width)
            {
                width = workingArea.Width;
            }
            if (height > workingArea.Height)
            {
                height = workingArea.Height;
            }
            if (left < workingArea.Left)
            {
                left = workingArea.Left;
            }
            else if (left + width > workingArea.Left + workingArea.Width)
            {
                left = workingArea.Left + workingArea.Width - width;
            }
            if (top < workingArea.Top)
            {
                top = workingArea.Top;
            }
            else if (top + height > workingArea.Top + workingArea.Height)
            {
                top = workingArea.Top + workingArea.Height - height;
            }
            Rectangle bounds = new Rectangle(left, top, width, height);
            this.Bounds = bounds;

            // The timeline buttons start at x 0, and all buttons are disabled until ResetInputFile
            // loads the input and sets real positions.
            Point location = this.seekButton.Location;
            Point newLocation = new Point(0, location.Y);
            this.seekButton.Location = newLocation;
            location = this.inButton.Location;
            newLocation = new Point(0, location.Y);
            this.inButton.Location = newLocation;
            location = this.outButton.Location;
            newLocation = new Point(0, location.Y);
            this.outButton.Location = newLocation;

            this.EnableAllButtons(false);

            // The parent window is notified only when both a handle and a message id were
            // supplied. PostMessageW queues the message without waiting for the parent.
            if (this.ParentWindowHandle != null)
            {
                if (this.NotifyShowMessage != 0)
                {
                    Module1.PostMessageW(this.ParentWindowHandle, this.NotifyShowMessage, 0, 0);
                }
            }

            ResetInputFile();

        }

        /// <summary>
        /// While a player exists, the video picture box is repainted after each move so the picture
        /// does not go stale at its new position.
        /// </summary>
        private unsafe void SceneCutEditor_Move(object sender, EventArgs e)
        {
            if (this.playViewPictureBox != null)
            {
                if (this.contStreamPlayerWrapper != null)
                {
                    this.playViewPictureBox.Refresh();
                }
            }
        }

        /// <summary>
        /// All key events are marked handled here, so keystrokes reach no default form handling;
        /// only the Shift state is kept, for adding to the thumbnail selection.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs ke)
        {
            isShiftKeyDown = ke.Shift;
            ke.Handled = true;
        }

        protected override void OnKeyUp(KeyEventArgs ke)
        {
            // Updating on key-up as well means releasing Shift clears the flag.
            isShiftKeyDown = ke.Shift;
            ke.Handled = true;
        }

        private void SceneCutEditor_DragEnter(object sender, DragEventArgs e)
        {
            //コントロール内にドラッグされたとき実行される
            //ドラッグされたデータ形式を調べ、ファイルのときはコピーとする
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any other data leaves the effect at None, so the drop is refused.
                e.Effect = DragDropEffects.Copy;
            }
        }
        
        private void SceneCutEditor_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used. Its type is guessed from the name before the
            // editor reloads it.
            this.InputFileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            this.InputFileType = this.GuessFileType(this.inputFileName);
            this.ResetInputFile();
        }

        private void titleBarBase_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Records where the left button went down in title-bar coordinates. The flag stays
                // set until the left button is released.
                this.isMouseDownOnTitleBar = true;
                this.mousePointOnTileBar = e.Location;    
            }
        }

        private void titleBarBase_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.isMouseDownOnTitleBar = false;
            }
        }

        private void titleBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

		/// <summary>
		/// Sizes and places the scroll lever in proportion to the thumbnail strip. Example: view
		/// width 400, virtual width 1600, track width 200 gives a lever 50 wide. A virtual X of
		/// -800 puts the lever at 100.
		/// </summary>
		private void AdjustThumbnailScrollLever()
		{
			Rectangle scrollArea = this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle;
			Rectangle viewArea = this.thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle;

			int totalAbsolutewidth = this.thumbnailScrollBarAreaCenterPanel.Width;

			int leverWidth = viewArea.Width * totalAbsolutewidth / scrollArea.Width;
			this.thumbnailAreaScrollBarLeverButton.Width = leverWidth;

			int leverPosFromLeft = -scrollArea.X * totalAbsolutewidth / scrollArea.Width;
			Point newLocation = new Point(leverPosFromLeft, this.thumbnailAreaScrollBarLeverButton.Location.Y);
			this.thumbnailAreaScrollBarLeverButton.Location = newLocation;
			return;
		}

        /// <summary>
        /// Widens from the given clip in both directions while neighbouring clips have the given
        /// selectType. The result is the contiguous run around it, and the starting clip itself is
        /// included whatever its own type.
        /// </summary>
        private void SearchLinkedThumbnail(
            LinkedListNode<VideoClip> videoClipNode,
            VideoClip.SelectType selectType,
            ref LinkedListNode<VideoClip> pFirstVideoClipNode,
            ref LinkedListNode<VideoClip> pLastVideoClipNode)
        {
            pFirstVideoClipNode = videoClipNode;
            while (pFirstVideoClipNode.Previous != null)
            {
                if (pFirstVideoClipNode.Previous.Value.selectType == selectType)
                {
                    pFirstVideoClipNode = pFirstVideoClipNode.Previous;
                }
                else
                {
                    break;
                }
            }
            pLastVideoClipNode = videoClipNode;
            while (pLastVideoClipNode.Next != null)
            {
                if (pLastVideoClipNode.Next.Value.selectType == selectType)
                {
                    pLastVideoClipNode = pLastVideoClipNode.Next;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Marks every clip from first to last, inclusive, as focused. It stops early at the list
        /// end if last is never reached. Other clips are not unfocused here. The panel is repainted
        /// once at the end.
        /// </summary>
        private void SetFocusThumbnail(LinkedListNode<VideoClip> firstVideoClipNode, LinkedListNode<VideoClip> lastVideoClipNode)
        {
            LinkedListNode<VideoClip> videoClipNode = null;
            videoClipNode = firstVideoClipNode;
            while (true)
            {
                videoClipNode.Value.focused = true;
                if (videoClipNode == lastVideoClipNode)
                {
                    break;
                }
                videoClipNode = videoClipNode.Next;
                if (videoClipNode == null)
                {
                    break;
                }
            }

            this.thumbnailAreaCenterExFlowLayoutPanel.Refresh();
        }

		private void ScrollToShowThumbnail(LinkedListNode<VideoClip> firstVideoClipNode, LinkedListNode<VideoClip> lastVideoClipNode)
		{
            int firstIndexDisplayed = 0;
            int lastIndexDisplayed = 0;
            int firstIndexToDisplay = 0;
            int lastIndexToDisplay = 0;
            LinkedListNode<VideoClip> videoClipNode = null;
            int index;
            int diff;

            index = 0;
            // Finds the list indexes of first and then last. If either is not found in that order,
            // nothing is scrolled.
            for (videoClipNode = this.editList.First; videoClipNode != null; videoClipNode = videoClipNode.Next)
            {
                if (videoClipNode == firstVideoClipNode)
                {
                    firstIndexToDisplay = index;
                    break;
                }
                index++;
            }
            if (videoClipNode == null)
            {
                return;
            }
            for (; videoClipNode != null; videoClipNode = videoClipNode.Next)
            {
                if (videoClipNode == lastVideoClipNode)
                {
                    lastIndexToDisplay = index;
                    break;
                }
                index++;
            }
            if (videoClipNode == null)
            {
                return;
            }

            int thumbnailWidth = 0;
            thumbnailWidth = this.editList.First.Value.thumbnailPanel.Width;
            // The visible index range is measured with the thumbnail width less 6 pixels.
            this.thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref firstIndexDisplayed, ref lastIndexDisplayed, thumbnailWidth - 6);

            diff = 0;
            // diff first shifts the view so the last wanted clip is visible, then adds enough to
            // reveal the first wanted clip too. Example: visible 10..19 and wanted 2..4 give diff
            // 6 then 8. ScrollByControl(-8) then shows 2..11.
            if (lastIndexToDisplay < firstIndexDisplayed)
            {
                diff = firstIndexDisplayed - lastIndexToDisplay;
            }
            else if (lastIndexToDisplay > lastIndexDisplayed)
            {
                diff = lastIndexDisplayed - lastIndexToDisplay;
            }
            if (diff != 0)
            {
                firstIndexDisplayed -= diff;
                lastIndexDisplayed -= diff;
            }

            if (firstIndexToDisplay < firstIndexDisplayed)
            {
                diff += firstIndexDisplayed - firstIndexToDisplay;
            }
            else if (lastIndexToDisplay > lastIndexDisplayed)
            {
                diff += lastIndexDisplayed - firstIndexToDisplay;
            }
            this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-diff);
			this.AdjustThumbnailScrollLever();

            return;
		}

		/// <summary>
		/// Each arrow scrolls the strip by one thumbnail, and the lever is resynced after each
		/// scroll.
		/// </summary>
		private void thumbnailAreaScrollBarLeftButton_Click(object sender, EventArgs e)
		{
			this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-1);
			this.AdjustThumbnailScrollLever();
		}

		private void thumbnailAreaScrollBarRightButton_Click(object sender, EventArgs e)
		{
			this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(1);
			this.AdjustThumbnailScrollLever();
		}

		private void thumbnailAreaScrollBarLeverButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Marks the lever as held until mouse up.
			this.scrollBarLeverDown = true;
		}

		private void thumbnailAreaScrollBarLeverButton_MouseUp(object sender, MouseEventArgs e)
		{
			this.scrollBarLeverDown = false;
		}


	}
}
