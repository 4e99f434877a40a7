// The editor's property backing fields, the title-bar drag, closing and disposal, loading the
// input (on the media engine stand-in, stubs/MediaEngine) and rebuilding the selection. Playing
// is in SceneCutEditor.Play.cs, saving in SceneCutEditor.Save.cs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public unsafe partial class SceneCutEditor
    {
        // Backing fields of the properties in SceneCutEditor.Properties.cs.
        private string outputListFileName;
        private string presetOutputFolder;
        private string hwInfoAppName;
        private string inputFileName;
        private bool usePostfix;
        private bool youTubeMode;
        private bool neverShowIIS;
        private bool createResultListOnly;
        private bool useFileNameAsTitle;
        private bool useIIS;
        private int hwInfoMajorVer;
        private int hwInfoMinorVer;
        private int inputFileType;
        private SceneTimeRange inputFileRange;

        // ---- Window ----

        /// <summary>Moves the window while the title bar is held (offset kept by titleBarBase_MouseDown).</summary>
        private void titleBarBase_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDownOnTitleBar || !(mousePointOnTileBar is Point grab) || WindowState != FormWindowState.Normal)
                return;
            Location = new Point(Location.X + e.X - grab.X, Location.Y + e.Y - grab.Y);
        }

        /// <summary>Stops the playing timer; from here on the form is closing.</summary>
        private void SceneCutEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            playTimer.Stop();
        }

        /// <summary>Releases the native player, the play-quality table, clips and scenes (Dispose).</summary>
        private void ReleaseResources() => MyDispose();

        // ---- Loading ----

        /// <summary>
        /// Sets up what does not depend on the input: empty scene, clip and play lists, the player
        /// (shown in playViewPictureBox), the play-quality table (PowerCheck.ini), the bar's brushes and the
        /// thumbnail backgrounds, the time separators, and whether OK/NG ranges are used (not with -i).
        /// </summary>
        private void InitializeMemberParameter()
        {
            sceneList = new List<Scene>();
            editList = new LinkedList<VideoClip>();
            allPlayList = new List<PlayTime>();
            curPlayList = allPlayList;
            UseIIS = !NeverShowIIS;
            timeHour = ":";
            timemin = ":";
            timeSec = ":";
            timeFrame = "";

            contStreamPlayerWrapper = Module1.CreateContStreamPlayer(playViewPictureBox);
            playQuality = Module1.CPowerCheckIniConstruct((CPowerCheckIni*)Module1.@new((nuint)sizeof(CPowerCheckIni)));
            Module1.CPowerCheckIniRead(playQuality, Path.Combine(Path.GetDirectoryName(typeof(Module1).Assembly.Location), Module1.PowerCheckIniName));

            seekButtonWidth = seekButton.Width;
            halfSeekButuonWidth = seekButtonWidth / 2;
            inOutButuonWidth = inButton.Width;
            halfInOutButuonWidth = inOutButuonWidth / 2;

            Color selectColor = Color.FromArgb(255, 170, 0);
            inOutSeparateBrush = SolidTexture(Color.Gray);
            inPointBrush = SolidTexture(Color.LimeGreen);
            outPointBrush = SolidTexture(Color.OrangeRed);
            inOuSelectBrush = SolidTexture(selectColor);
            inOutThumbnailViewRangeBrush = SolidTexture(Color.FromArgb(70, Color.White));
            inOutUnviewAreaBarBrush = SolidTexture(Color.DimGray);
            focusPen = new Pen(Color.Orange, 2);
            deleteDrawBrush = new SolidBrush(Color.FromArgb(160, Color.Black));
            thumbnailNotSelectImage = ThumbnailBackground(thumbnailAreaBackColor, 0, 0);
            thumbnailSelectOneImage = ThumbnailBackground(selectColor, 3, 3);
            thumbnailSelectLeftImage = ThumbnailBackground(selectColor, 3, 0);
            thumbnailSelectCenterImage = ThumbnailBackground(selectColor, 0, 0);
            thumbnailSelectRightImage = ThumbnailBackground(selectColor, 0, 3);
        }

        private static TextureBrush SolidTexture(Color color)
        {
            Bitmap image = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(image)) g.Clear(color);
            return new TextureBrush(image);
        }

        /// <summary>A thumbnail panel's background: the strip's colour with a band of color, open on
        /// the sides not inset (a selected run joins its neighbours).</summary>
        private Image ThumbnailBackground(Color color, int left, int right)
        {
            Bitmap image = new Bitmap(156, 139);
            using (Graphics g = Graphics.FromImage(image))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.Clear(thumbnailAreaBackColor);
                g.FillRectangle(brush, left, 2, image.Width - left - right, 135);
            }
            return image;
        }

        /// <summary>
        /// Loads InputFileName, a recording of the media engine (stubs/MediaEngine/Recording.cs):
        /// one Scene per recorded scene (at most NumMaxScenes), one clip and thumbnail per scene,
        /// split at the OK/NG ranges unless -i, the whole play list handed to the player, the totals,
        /// the titles and the in/out points on the whole input. A file that cannot be read keeps the
        /// current input; with none loaded the editor closes.
        /// </summary>
        private void ResetInputFile()
        {
            MediaEngine.Recording recording;
            try
            {
                recording = MediaEngine.Recording.Load(InputFileName);
                if (recording.Scenes.Count == 0) throw new FormatException(InputFileName + ": no scene");
            }
            catch (Exception)
            {
                ResTools.ShowErrorMessage0(this, true, "IDS_ERR_NOTMDL", string.Format("SCE{0}", "4442"));
                if (sceneList.Count == 0) Close();
                return;
            }

            foreach (VideoClip clip in editList) clip.thumbnailPanel.Dispose();
            editList.Clear();
            foreach (Scene old in sceneList) old.Dispose();
            sceneList.Clear();

            totalTime = TimeSpan.Zero;
            totalFileSize = 0;
            for (int i = 0; i < recording.Scenes.Count && i < NumMaxScenes; i++)
            {
                MediaEngine.Scene source = recording.Scenes[i];
                Scene scene = new Scene();
                scene.sceneNo = i;
                scene.fps = recording.Fps;
                scene.fpsScale = recording.FpsScale;
                scene.videoAspectX = recording.AspectX;
                scene.videoAspectY = recording.AspectY;
                // Frames are grabbed at the size of the in/out pictures, which show them unscaled.
                scene.imageWidth = inViewPictureBox.Width;
                scene.imageHeight = inViewPictureBox.Width * recording.AspectY / recording.AspectX;
                scene.timeOfOneFrame = new TimeSpan(source.TimeOfOneFrame);
                scene.duration = new TimeSpan(source.Duration);
                scene.startTime_Video = new TimeSpan(source.StartTimeVideo);
                scene.startTime_Scene = new TimeSpan(source.StartTimeScene);
                scene.sceneFileName = recording.FileName;
                Module1.OpenScene(source, ref scene.contentInfoReaderWrapper, ref scene.streamInfoReaderWrapper);
                sceneList.Add(scene);
                totalTime += scene.duration;
                if (File.Exists(source.FileName)) totalFileSize += new FileInfo(source.FileName).Length;
            }
            Scene lastScene = sceneList[sceneList.Count - 1];
            lastFrameTime = ReviseTimeToFrame(totalTime - lastScene.timeOfOneFrame);
            lastFrameNo = (ulong)Module1.Trans100nsecToFrame(lastFrameTime.Ticks, (uint)lastScene.fps, (uint)lastScene.fpsScale);

            foreach (Scene scene in sceneList)
            {
                VideoClip clip = new VideoClip();
                clip.videoNo = 1;
                clip.sceneNo = scene.sceneNo;
                clip.clipNo = scene.sceneNo + 1;
                clip.startTime_Video = scene.startTime_Video;
                clip.startTime_Scene = scene.startTime_Scene;
                clip.duration = scene.duration;
                editList.AddLast(clip);
                SetThumbnailImage(clip);
            }

            isExistIisFile = isExistIisOK = isExistIisNG = false;
            if (UseIIS && recording.Iis.Count > 0)
            {
                List<IISInfo> iisList = new List<IISInfo>();
                foreach (MediaEngine.IisRange range in recording.Iis)
                    iisList.Add(new IISInfo { iisType = unchecked((ushort)range.Type), inPoint = range.InPoint, outPoint = range.OutPoint, inFileNo = (ushort)range.SceneIndex });
                SortIISInfo(iisList);
                foreach (IISInfo info in iisList)
                {
                    VideoClip.IISType type = (VideoClip.IISType)unchecked((short)info.iisType);
                    TimeSpan inPoint = new TimeSpan(info.inPoint), outPoint = new TimeSpan(info.outPoint);
                    SeparateClip(inPoint, type);
                    SeparateClip(outPoint, VideoClip.IISType.None);
                    // A range over a scene boundary also covers the clips starting inside it.
                    foreach (VideoClip clip in editList)
                        if (clip.startTime_Video > inPoint && clip.startTime_Video < outPoint)
                        {
                            clip.iisType = type;
                            SetThumbnailIisIcon(clip);
                        }
                    isExistIisOK |= type == VideoClip.IISType.GOOD;
                    isExistIisNG |= type < VideoClip.IISType.None;
                }
                isExistIisFile = true;
            }

            allPlayList = CreatePlayList(0);
            curPlayList = allPlayList;
            PrepareForPlay(ref curPlayList, 0);
            numSelected = ReconstructEditList(ref numSavedRange);
            SetTotalPlayAndDeleteTime();
            AllocateThumbnail();
            SetInOutSelectRange();

            videoName = Path.GetFileNameWithoutExtension(InputFileName);
            sceneTitleValLabel.Text = videoName;
            if (UseFileNameAsTitle) titleBarTitleLabel.Text = Text = Path.GetFileName(InputFileName);
            isEdited = isEditChanged = false;
            selectGoodButton.Visible = unselectBadButton.Visible = false;
            EnableAllButtons(true);
            SetInOutTime(TimeSpan.Zero, ~(uint)(1 << 1), TimeSpan.Zero, ~(uint)(1 << 1), lastFrameTime, ~(uint)(1 << 1));
        }

        // ---- Selection ----

        /// <summary>
        /// Rebuilds the edit list after a selection change: neighbouring pieces of one scene that
        /// share selection and OK/NG type again are joined, clips renumbered, and each clip's
        /// selectConnection set (0 none, 1 left end, 2 right end, 3 alone, 4 inside a selected run).
        /// Returns the number of selected runs; numSavedRange gets the number of runs the result keeps.
        /// </summary>
        private int ReconstructEditList(ref int numSavedRange)
        {
            LinkedListNode<VideoClip> node = editList.First;
            while (node != null && node.Next != null)
            {
                VideoClip clip = node.Value, next = node.Next.Value;
                if (clip.sceneNo == next.sceneNo && clip.selectType == next.selectType && clip.iisType == next.iisType &&
                    clip.startTime_Video + clip.duration == next.startTime_Video)
                {
                    clip.duration += next.duration;
                    clip.lastFrameImage = next.lastFrameImage;
                    clip.lastFrameTime_Video = next.lastFrameTime_Video;
                    next.thumbnailPanel.Dispose();
                    editList.Remove(node.Next);
                }
                else
                {
                    node = node.Next;
                }
            }

            int numSelectedRange = 0;
            int clipNo = 1;
            numSavedRange = 0;
            for (node = editList.First; node != null; node = node.Next)
            {
                VideoClip clip = node.Value;
                clip.clipNo = clipNo++;
                bool joinsPrevious = node.Previous != null && node.Previous.Value.selectType == clip.selectType;
                bool joinsNext = node.Next != null && node.Next.Value.selectType == clip.selectType;
                if (clip.selectType == VideoClip.SelectType.NotSelected)
                    clip.selectConnection = 0;
                else
                    clip.selectConnection = joinsPrevious ? (joinsNext ? 4u : 2u) : (joinsNext ? 1u : 3u);
                if (clip.selectType != VideoClip.SelectType.NotSelected && !joinsPrevious)
                    numSelectedRange++;
                if (IsKeptInResult(clip) && (node.Previous == null || !IsKeptInResult(node.Previous.Value)))
                    numSavedRange++;
            }
            return numSelectedRange;
        }

        /// <summary>Whether a clip is in the result: Saved mode keeps the saved clips, Deleted mode all but the deleted ones.</summary>
        private bool IsKeptInResult(VideoClip clip) =>
            EditType == VideoClip.SelectType.Saved ? clip.selectType == VideoClip.SelectType.Saved : clip.selectType != VideoClip.SelectType.Deleted;

        /// <summary>Shows the length of the result and of what is left out; the result's length is in
        /// the NG colour when it is empty or longer than MaxSaveSeconds.</summary>
        private void SetTotalPlayAndDeleteTime()
        {
            TimeSpan playTime = TimeSpan.Zero;
            foreach (VideoClip clip in editList)
                if (IsKeptInResult(clip)) playTime += clip.duration;
            totalPlayTimeValLabel.Text = TimeSpanToString(playTime);
            totalDeleteTimeValLabel.Text = TimeSpanToString(totalTime - playTime);
            bool ok = playTime > TimeSpan.Zero && (MaxSaveSeconds <= 0 || playTime <= _maxSave100nsec);
            totalPlayTimeValLabel.ForeColor = ok ? totalPlayTimeValLabel_OK_Color : totalPlayTimeValLabel_NG_Color;
        }

        /// <summary>
        /// Puts every OK range into the result (ok) or takes every NG range out of it (!ok): in
        /// Saved mode by selecting / releasing those clips, in Deleted mode by releasing / deleting them.
        /// </summary>
        private void SelectALLOkNg(bool ok)
        {
            VideoClip.SelectType selectType;
            if (EditType == VideoClip.SelectType.Saved)
                selectType = ok ? VideoClip.SelectType.Saved : VideoClip.SelectType.NotSelected;
            else
                selectType = ok ? VideoClip.SelectType.NotSelected : VideoClip.SelectType.Deleted;
            foreach (VideoClip clip in editList)
                if (ok ? clip.iisType == VideoClip.IISType.GOOD : clip.iisType < VideoClip.IISType.None)
                    clip.selectType = selectType;

            isEdited = true;
            isEditChanged = true;
            ClearThumbnailFocus();
            numSelected = ReconstructEditList(ref numSavedRange);
            SetTotalPlayAndDeleteTime();
            AllocateThumbnail();
            inOutSelectAreaCenterBarCenterPanel.Refresh();
            SetInOutTime(null, 0, CurTimeIn, 64, CurTimeOut, 64);
        }
    }
}
