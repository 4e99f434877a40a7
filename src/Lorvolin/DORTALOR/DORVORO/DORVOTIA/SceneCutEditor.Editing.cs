/*
 * Edits a linked list of video clips (`editList`) for a scene-cut editor form and turns the chosen
 * ranges into saved output. The select button splits clips at the IN and OUT times, marks the
 * clips between them with the current edit type, and then rebuilds the selection count and
 * thumbnails. The save button checks the selection and limits, builds a play list and a
 * `ResultRangeList` of whole-video ranges, and then either writes a `.cont` file, closes, or hands
 * an unmanaged stream buffer to a `SaveDialog`. Thumbnail, time-text and file-size helpers read
 * the shared `sceneList`, whose scenes map video time to stream time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Lorvolin.Core.CoreException;
using Microsoft.Win32;
using Lorvolin.DORTALOR.DORVORO.VQP;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public partial class SceneCutEditor : ExForm
    {
        
        public partial class VideoClip
        {
            public int videoNo;                            // ビデオの番号
            public TimeSpan startTime_Video;               // ビデオ開始時刻
            public int sceneNo;                            // シーンの番号
            public TimeSpan startTime_Scene;                // シーン開始時刻
            public int clipNo;                             // クリップの番号
            public TimeSpan duration;              // 出力時間
            public bool visible;                   // 表示するか
            public bool focused;                   // フォーカス
            public IISType iisType;                // IISの種類
            public SelectType selectType;                  // 選択の種類
            /// <summary>
            /// The value picks the thumbnail background in `AllocateThumbnail`. Values 0 to 4 map
            /// to the not-selected, left, right, single and center images, and any other value
            /// leaves the background as it is.
            /// </summary>
            public uint selectConnection;                   // 選択したクリップ同士の連結
            public Image firstFrameImage;            // 開始時刻のサムネイル
            public Image lastFrameImage;             // 最終時刻のサムネイル
            /// <summary>
            /// Set by `SetThumbnailImage` to the frame-snapped time of the clip's last frame.
            /// `selectButton_Click` compares it with `CurTimeOut`.
            /// </summary>
            public TimeSpan lastFrameTime_Video;                // 最終時刻
            public ThumbnailPanel thumbnailPanel;           // サムネイルパネル
        }

        /// <summary>
        /// One output range in 100 ns ticks on the whole-video timeline. A duration of -1 marks a
        /// range that has not been filled in.
        /// </summary>
        public class SceneTimeRange
        {
            public long startTime;
            public long duration;

            public SceneTimeRange() {
                startTime = 0;
                duration = -1;
            }
        }

        /// <summary>
        /// Splits a clip at a time strictly inside it. For a clip that starts at 10 s and lasts 6
        /// s, a split at 13 s gives a 3 s difference: the current clip keeps 10–13 s, and a new
        /// node covers 13–16 s with its scene start moved 3 s later. The new node is inserted after
        /// the current one, and the `clipNo` of every later node goes up by one. A split exactly at
        /// the clip's start with a non-null `iisType` only retags the clip's IIS type. In every
        /// other case nothing changes and null is returned.
        /// </summary>
        private LinkedListNode<VideoClip> SeparateClip(LinkedListNode<VideoClip> curVideoClipNode, TimeSpan separateTime, Enum iisType) {
            LinkedListNode<VideoClip> newVideoClipNode = null;

            VideoClip curVideoClip = null, newVideoClip = null;
            newVideoClipNode = null;
            // Switches to the wait cursor. The second call near the end switches it back, because
            // the helper toggles.
            ToggleMouseCursorToWait();

            newVideoClipNode = null;
            curVideoClip = curVideoClipNode.Value;
            if (separateTime > curVideoClip.startTime_Video && separateTime < (curVideoClip.startTime_Video + curVideoClip.duration)) {

                newVideoClip = new VideoClip();
                newVideoClip.videoNo = curVideoClip.videoNo;            // １以上のインデックス
                newVideoClip.startTime_Video = separateTime;
                TimeSpan subDuration = newVideoClip.startTime_Video - curVideoClip.startTime_Video;

                newVideoClip.sceneNo = curVideoClip.sceneNo;            // １以上のインデックス
                newVideoClip.startTime_Scene = curVideoClip.startTime_Scene + subDuration;
                newVideoClip.clipNo = curVideoClip.clipNo;             // １以上
                newVideoClip.duration = curVideoClip.duration - subDuration;
                curVideoClip.duration = subDuration;
                newVideoClip.firstFrameImage = null;
                // The old last-frame image moves to the new clip, which now owns the old end. The
                // current clip's last image is cleared and the new clip's first image is null, so
                // the two `SetThumbnailImage` calls below grab only the frames that changed.
                newVideoClip.lastFrameImage = curVideoClip.lastFrameImage;
                newVideoClip.lastFrameTime_Video = curVideoClip.lastFrameTime_Video;
                curVideoClip.lastFrameImage = null;

                newVideoClip.visible = curVideoClip.visible;
                // A null `iisType` makes the new piece inherit the IIS type of the clip it was cut
                // from.
                if (iisType != null)
                    newVideoClip.iisType = (VideoClip.IISType)iisType;
                else
                    newVideoClip.iisType = curVideoClip.iisType;
                newVideoClip.selectType = curVideoClip.selectType;

                SetThumbnailImage(curVideoClip);
                SetThumbnailImage(newVideoClip);

                newVideoClipNode = new LinkedListNode<VideoClip>(newVideoClip);
                if (newVideoClipNode == null) {
                    ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE7779");
                    return null;
                }
                editList.AddAfter(curVideoClipNode, newVideoClipNode);

                // Later clips are renumbered because the inserted node shares its `clipNo` with
                // the clip it came from.
                while ((curVideoClipNode = curVideoClipNode.Next) != null)
                    curVideoClipNode.Value.clipNo++;
            } else if (separateTime == curVideoClip.startTime_Video && iisType != null) {
                curVideoClip.iisType = (VideoClip.IISType)iisType;
                SetThumbnailIisIcon(curVideoClip);
            }
            ToggleMouseCursorToWait();
            return newVideoClipNode;
        }

        #region 選択、保存等
        /// <summary>
        /// Applies the image list for the current state and then flips `isSelectButtonOn`, so the
        /// button shows what the next click will do. The same button alternates between selecting
        /// and releasing.
        /// </summary>
        private void ToggleSelectButton() {
            if (isSelectButtonOn) {
                selectButton.ExButtonImageList = selectButtonImageList;
            } else {
                selectButton.ExButtonImageList = releaseButtonImageList;
            }
            selectButton.Refresh();
            isSelectButtonOn = !isSelectButtonOn;
        }

        /// <summary>
        /// Clears the selection from IN to OUT and also over any neighbouring run that has the same
        /// select type. If IN sits in a Saved run covering clips 3–6 and IN is clip 5, the walk
        /// goes back to clip 3. OUT is extended forward the same way, and everything from the
        /// widened start through the widened end becomes NotSelected.
        /// </summary>
        private void UnselectFromInPointToOutPointIncludeNeiborVideoClip(LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut) {
            LinkedListNode<VideoClip> preVideoClipNodeIn = null, nextVideoClipNodeOut = null;
            VideoClip.SelectType selectTypeIn, selectTypeOut;

            preVideoClipNodeIn = videoClipNodeIn;
            nextVideoClipNodeOut = videoClipNodeOut;

            // binを含んでいる選択範囲の始めのnodeを求める。
            selectTypeIn = videoClipNodeIn.Value.selectType;
            if (selectTypeIn != VideoClip.SelectType.NotSelected) {
                while (preVideoClipNodeIn.Previous != null) {
                    if (preVideoClipNodeIn.Previous.Value.selectType != selectTypeIn) {
                        break;
                    }
                    preVideoClipNodeIn = preVideoClipNodeIn.Previous;
                }
            }

            // boutを含んでいる選択範囲の終りのnodeを求める。
            selectTypeOut = videoClipNodeOut.Value.selectType;
            if (selectTypeOut != VideoClip.SelectType.NotSelected) {
                while (nextVideoClipNodeOut.Next != null) {
                    if (nextVideoClipNodeOut.Next.Value.selectType != selectTypeOut) {
                        break;
                    }
                    nextVideoClipNodeOut = nextVideoClipNodeOut.Next;
                }
            }

            // 始めのnodeから終りのnodeまでの選択状態をNotSelectedに変える。
            do {
                preVideoClipNodeIn.Value.selectType = VideoClip.SelectType.NotSelected;
                preVideoClipNodeIn = preVideoClipNodeIn.Next;
            } while (preVideoClipNodeIn != null && preVideoClipNodeIn != nextVideoClipNodeOut.Next);
        }

        private void SetSelect(LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut) {
            VideoClip videoClipIn = null, videoClipOut = null;

            videoClipIn = videoClipNodeIn.Value;
            videoClipOut = videoClipNodeOut.Value;
    }

        /// <summary>
        /// Returns true only when every node from IN through OUT is NotSelected, which means the
        /// selection would add a new area instead of growing or merging with one. The walk stops at
        /// the list end if OUT is not reached.
        /// </summary>
        private bool IsIncreaseNumSelectedArea(LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut) {
            // IN点からOUT点までがすべて選択されていない場合、増加と判断する
            LinkedListNode<VideoClip> curVideoClipNode = null;
            curVideoClipNode = videoClipNodeIn;
            while (curVideoClipNode != null && curVideoClipNode != videoClipNodeOut.Next) {
                if (curVideoClipNode.Value.selectType != VideoClip.SelectType.NotSelected) {
                    return false;
                }
                curVideoClipNode = curVideoClipNode.Next;
            }
            return true;
        }

        /// <summary>
        /// Handles both actions of the select button. In select mode (`isSelectButtonOn` false) it
        /// checks limits, splits clips at IN and at one frame past OUT, and marks the clips in
        /// between with `EditType`. In release mode it only clears the affected runs. Both modes
        /// then recount the selection and redraw.
        /// </summary>
        private void selectButton_Click(object sender, EventArgs e) {
            LinkedListNode<VideoClip> videoClipNodeIn = null, videoClipNodeOut = null, videoClipNodeInitial = null;
            LinkedListNode<VideoClip> leftIn = null, rightIn = null;
            Scene scene = null;

            TimeSpan timeSelectedOut;

            isEdited = true;
            isEditChanged = true;
            inViewPictureBox.Visible = true;
            outViewPictureBox.Visible = true;
            ClearThumbnailFocus();
            
            TimeSpan curTimeOut = CurTimeOut;
    
                scene = SearchScene(curTimeOut);
                // The selected range ends one frame after the OUT frame, snapped to a frame
                // boundary, so the OUT frame itself falls inside the selection.
                TimeSpan subframeGap = curTimeOut + scene.timeOfOneFrame;

            timeSelectedOut = ReviseTimeToFrame(subframeGap);

            SearchClips(CurTimeIn, ref videoClipNodeIn, CurTimeOut, ref videoClipNodeOut);
            // A null OUT node is treated as the last clip.
            if (videoClipNodeOut == null) {
                videoClipNodeOut = editList.Last;
            }

            if (isSelectButtonOn == false) {
                // １ビデオクリップの全体が選択されているならばそのクリップの前なり後ろなりのビデオクリップを選択しなおす。
                leftIn = videoClipNodeIn.Value.startTime_Video == CurTimeIn && videoClipNodeIn.Previous != null ? videoClipNodeIn.Previous : videoClipNodeIn;
                rightIn = videoClipNodeOut.Value.lastFrameTime_Video == CurTimeOut && videoClipNodeOut.Next != null ? videoClipNodeOut.Next : videoClipNodeOut;
                bool increase = IsIncreaseNumSelectedArea(leftIn, rightIn);
                // No more than 30 separate selected areas are allowed, and only a selection that
                // adds a new area is refused.
                if (increase == true && numSelected >= 30) {
                    ResTools.ShowErrorMessage1(this, false, "IDS_EDT_ERR_TOO_MUCH_SELECT_AREA", "SCE7996", 30);
                    return;
                }
                bool saveCheck = false;
                // In Saved mode the saved-range limit applies only to a new area. In the other
                // mode it applies unless IN is at the first clip's start or OUT is at the last
                // clip's last frame.
                if ( EditType == VideoClip.SelectType.Saved )
                    saveCheck = increase;
                else
                {
                    // 先頭から終端までの全箇所を選択はOK
                    if (CurTimeIn != editList.First.Value.startTime_Video &&
                        CurTimeOut != editList.Last.Value.lastFrameTime_Video)
                        saveCheck = true;
                }
                if ( saveCheck )
                {
                    // 保存範囲の指定可能数を超えているかどうかのチェック
                    if (NumMaxSavedRange >= 0 && numSavedRange + 1 > NumMaxSavedRange) {
                        string errId;
                        if (EditType == VideoClip.SelectType.Saved)
                            errId = "IDS_EDT_ERR_TOO_MANY_SAVED_RANGE_SAVE";
                        else
                            errId = "IDS_EDT_ERR_TOO_MANY_SAVED_RANGE_DELETE";
                        ResTools.ShowErrorMessage1(this, false, errId, "SCE8022", NumMaxSavedRange);
                        return;
                    }
                }
            }

            // Note, ここでは中間部の範囲しか形成できないので、IN, OUTにかかる範囲は、
            // 一度選択状態を解除後、再度、IN, OUTの範囲により処理する。
            // １クリップの選択状態を解除
            UnselectFromInPointToOutPointIncludeNeiborVideoClip(videoClipNodeIn, videoClipNodeOut);

            if (isSelectButtonOn == false) {        // select()
                if (videoClipNodeIn.Value.startTime_Video != CurTimeIn) {
                    videoClipNodeIn = SeparateClip(CurTimeIn, null);
                }

                // OUT is looked up again after the IN split because the split changed the list.
                videoClipNodeOut = SearchClip(CurTimeOut);
                if (videoClipNodeOut == null) {
                    videoClipNodeOut = editList.Last;
                }
                // A split at `timeSelectedOut` returns the node that starts there, so its
                // `Previous` is the last clip inside the range. A null result falls back to the
                // last clip.
                if (videoClipNodeOut.Value.startTime_Video + videoClipNodeOut.Value.duration != timeSelectedOut) {
                    videoClipNodeOut = SeparateClip(timeSelectedOut, null);
                    if (videoClipNodeOut != null) {
                        videoClipNodeOut = videoClipNodeOut.Previous; 
                    } else {
                        videoClipNodeOut = editList.Last;
                    }
                }

                videoClipNodeInitial = videoClipNodeIn;
                while (videoClipNodeInitial != null && videoClipNodeInitial != videoClipNodeOut.Next) {
                    videoClipNodeInitial.Value.selectType = EditType;
                    videoClipNodeInitial = videoClipNodeInitial.Next;
                }
            }
            
            // Recounts the selected areas and updates `numSavedRange` through the ref argument.
            // These counts feed the limits checked on the next click.
            numSelected = ReconstructEditList(ref numSavedRange);           // 選択されているクリップの数をカウント
            SetTotalPlayAndDeleteTime();
            AllocateThumbnail();
            inOutSelectAreaCenterBarCenterPanel.Refresh();

            TimeSpan curTimeIn;
            curTimeOut = CurTimeOut;
            curTimeIn = CurTimeIn;
            SetInOutTime(null, 0, curTimeIn, 64, curTimeOut, 64);
            
        }

        private void selectGoodButton_Click(object sender, EventArgs e) {
            SelectALLOkNg(true);
        }

        private void unselectBadButton_Click(object sender, EventArgs e) {
            SelectALLOkNg(false);
        }

        /// <summary>
        /// Returns the minimum save length in seconds. The default is 2, and the
        /// `MinimumSaveTimeInSec` value under `SceneCutEditor` in `HKEY_LOCAL_MACHINE` replaces it
        /// when the read succeeds.
        /// </summary>
        private int GetMinimumSaveTime() {
            int minTime = 2;
            RegistryUtil reg = new RegistryUtil(Registry.LocalMachine);
            uint tmp = 0;
            if ( reg.GetUInt32( "SceneCutEditor", "MinimumSaveTimeInSec", ref tmp ) )
                minTime = (int)tmp;
            return minTime;
        }

        /// <summary>
        /// Stops playback, validates the selection and limits, builds the play list and
        /// `ResultRangeList`, and then ends in one of three ways. YouTube mode writes a `.cont`
        /// file. Result-list-only mode closes the form. Otherwise the `SaveDialog` runs over an
        /// unmanaged stream list.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {
            List<PlayTime> playList = null;
            SaveDialog saveDialog = null;
            unsafe {
                _SCStrmInfo* contStrmList = null;
                string resId = null;
                int sceneIndex;

                // Playback or preview is stopped and the UI switched back before saving, so the
                // stored seek position is stable.
                if (isPlaying || isPreviewing) {
                    playTimer.Stop();
                    int ret = Pause();
                    if (isPlaying) {
                        ToggleSettingsForPlay();
                    }
                    if (isPreviewing) {
                        ToggleSettingsForPreview();
                    }

                    // Hack?  前から２枚のフレームがレンダリングされないことがDX9の描画回避のための方法
                    if (EditFrameUnit > 1) {
                        CurTimeSeek = _curTimeSeek;
                        TimeSpan tmpSeek = CurTimeSeek;
                        Seek(tmpSeek);
                        Pause();
                    }
                }

                // A save needs at least one selected area. The message depends on whether the edit
                // type is save or delete.
                if (numSelected <= 0) {
                    if (EditType == VideoClip.SelectType.Saved) {
                        resId = "IDS_EDT_ERR_NO_SAVE_AREA";
                    } else {
                        resId = "IDS_EDT_ERR_NO_DELETE_AREA";
                    }
                    ResTools.ShowErrorMessage0(this, false, resId, "SCE8345");
                    return;
                }

                // 保存・削除範囲の選択ができているかどうかのチェック
                if (isSelectButtonOn == false) {
                    string warnMsg;
                    if (EditType == VideoClip.SelectType.Saved) {
                        warnMsg = ResTools.GetTextResource("IDS_EDT_WARN_CUR_SAVEAREA_NOT_SELECTED");
                    } else {
                        warnMsg = ResTools.GetTextResource("IDS_EDT_WARN_CUR_DELAREA_NOT_SELECTED");
                    }
                    DialogResult res = ResTools.ShowYesNoMessage(this, warnMsg);
                    if (res != DialogResult.Yes) {
                        return;
                    }
                }

                // 作成数が最大数に達したかどうかのチェック
                if (NumMaxCreateFile >= 0 && numCreateFile >= NumMaxCreateFile) {
                    ResTools.ShowErrorMessage0(this, false, "IDS_EDT_ERR_TOO_MANY_CREATE_FILES", "SCE8368");
                    return;
                }

                playList = CreatePlayList(1);           // ビデオプロセッサでは、MLSHレベルでEndSceneが５００msec手前になるので1msecに変更。
                if (playList == null) {
                    ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8375");
                    return;
                }

                // With frame units larger than one, the first frames of the play list are shifted
                // before any times are read from it.
                if ( EditFrameUnit > 1 ) 
                {
                    ShiftFirstFrameInPlayListForGH1(playList);
                }

                // 結果リストを作成しておく。
                ResultRangeList = new List<SceneTimeRange>();
                for(int i = 0; i < playList.Count; i++)
                {
                    SceneTimeRange item = new SceneTimeRange();
                    // Converts the start in the scene's stream into a whole-video time by way of the
                    // scene's start in both. The duration is endTime minus the stream start.
                    item.startTime = playList[i].startTime - sceneList[playList[i].sceneNo].startTime_Scene.Ticks + sceneList[playList[i].sceneNo].startTime_Video.Ticks;
                    item.duration = playList[i].endTime - playList[i].startTime;
                    ResultRangeList.Add(item);

                }

                int minsave = GetMinimumSaveTime();
                long tmpDelTime = 0;

                // `CheckMinSaveDuration` fills `tmpDelTime`, and the save stops with the minimum
                // length shown if the play list fails the check.
                if (!CheckMinSaveDuration(playList, minsave, ref tmpDelTime)) {
                    ResTools.ShowErrorMessage1( this, false, "IDS_PLAYER_WARNING_SPLIT_SCENE", "SCE8408", minsave );
                    return;
				}

                //「とにかく削れ」のとき
                if (tmpDelTime <= 0) {
                    MessageBox.Show(this, "すんません...。いくらなんでも、そりゃ無理です。\nせめて1フレームくらい残してくれないと...。(Sorry, in Japanese.)",
                      "秘密のレジストリ設定をしましたね？");
                    return;
                }

                // MaxSaveSeconds is shown in minutes and seconds.
                if (MaxSaveSeconds > 0 && tmpDelTime > _maxSave100nsec.Ticks) {
                    ResTools.ShowErrorMessage2( this, false, "IDS_SCE_ERR_OVER_TIME_FOR_YOTUBE", "SCE8443", (MaxSaveSeconds / 60), (MaxSaveSeconds % 60) );
                    return;
                }

                if (YouTubeMode) {
                    SaveForYouTubeMode(playList);
                    return;
                }

                //長さチェック終了
                if (CreateResultListOnly) {
                    Close();
                    return;
                }

                uint contStrmListSize;
                // Each `_SCStrmInfo` is 24 bytes. 178956970 × 24 = 4294967280 still fits in a
                // `uint`, and larger counts are capped at `uint.MaxValue`.
                if (playList.Count <= 178956970)    // 2^32 / 24
                    contStrmListSize = (uint)(playList.Count * 24);   // 2^32 / 24 (_SCStrmInfoのSize = 24Bytes)
                else
                    contStrmListSize = uint.MaxValue;
                contStrmList = (_SCStrmInfo*)Module1.@new(contStrmListSize);
                if (contStrmList == null) {
                    ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8469");
                    return;
                }
                sceneIndex = -1;
                // Each entry pairs the reader of its scene with the play list's stream start and
                // end ticks.
                for (int i = 0; i < playList.Count; i++) {
                    if (sceneIndex < 0 || sceneIndex != playList[i].sceneNo) {
                        sceneIndex = playList[i].sceneNo;
                    }
                    contStrmList[i].objSceneCutList = sceneList[sceneIndex].contentInfoReaderWrapper->reader;
                    contStrmList[i].begin = playList[i].startTime;
                    contStrmList[i].end = playList[i].endTime;
                }

                saveDialog = new SaveDialog();
                if (saveDialog == null) {
                    Module1.delete(contStrmList);
                    ResTools.ShowErrorMessage0(this, true, "IDS_ERR_OUT_OF_MEMORY", "SCE8486");
                    return;
                }
                saveDialog.numContStrmList = playList.Count;
                // The dialog reads this unmanaged buffer; it is freed once the dialog has closed.
                saveDialog.contStrmList = contStrmList;
                saveDialog.firstScene = sceneList[playList[0].sceneNo];
                saveDialog.StartPosition = FormStartPosition.CenterParent;
                saveDialog.appType = appType;
                saveDialog.presetOutputFolder = PresetOutputFolder;
                saveDialog.usePostfix = UsePostfix;
                saveDialog.createMPDFile = CreateMPDFile;
                saveDialog.hwInfoAppName = HwInfoAppName;
                saveDialog.hwInfoMajorVer = HwInfoMajorVer;
                saveDialog.hwInfoMinorVer = HwInfoMinorVer;
                // `ShowDialog` is modal, so the buffer is freed only after the dialog returns.
                saveDialog.ShowDialog(this);
                Module1.delete(contStrmList);
                // A save that was not cancelled and ended with state 0 is counted, and its file
                // name recorded when an output list file is set.
                if (!saveDialog.canceled && saveDialog.endState == 0) {
                    if (OutputListFileName != null && OutputListFileName.Length > 0)
                        AddOutputFileNameToOutputList(saveDialog.outputFileName);
                    numCreateFile++;
                }
                // Any ending other than cancel closes the editor when an output folder was preset.
                if (!saveDialog.canceled) {             // キャンセル以外「デッドライン」「閉じる」で終了
                    if (PresetOutputFolder != null) {    // 保存先ファイルを固定指定した場合は、作成終了で閉じる
                        Close();
                    }
                }
                saveDialog.Dispose();
            
            }
        }

        /// <summary>
        /// Sums the play list durations in ticks and scales the total file size by the same share
        /// of the total time.
        /// </summary>
        private long EstimateEditedFileSize(List<PlayTime> playList) {
            long edittedTotalTime = 0;
            long editedFileSize;

            foreach (PlayTime pt in playList) {
                edittedTotalTime += pt.endTime - pt.startTime;
            }
            editedFileSize = EstimateFileSize(edittedTotalTime);
            return editedFileSize;
        }
        
        private long EstimateFileSize(long time) {
            // Assumes size grows with duration. A 1 GB file of 100 s with 25 s kept gives 256 MB.
            long editedFileSize = (long)(totalFileSize * ((double)time / totalTime.Ticks));
            return editedFileSize;
        }

        /// <summary>
        /// Creates an empty temporary file only to get a unique name, deletes it, and writes the
        /// play list to the same name with a `.cont` extension. The path is then appended to the
        /// output list, and the form closes.
        /// </summary>
        private void SaveForYouTubeMode(List<PlayTime> playList) {
            string outputFileName = null;
            int returnValue;
            outputFileName = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(outputFileName);
            outputFileName = System.IO.Path.ChangeExtension(outputFileName, ".cont");
            returnValue = CreatePlaylistContFile(outputFileName, playList);
            AddOutputFileNameToOutputList(outputFileName);
            Close();
        }

        /// <summary>
        /// Appends one line in UTF-16 to `OutputListFileName`. Any exception is swallowed, so a
        /// failed write leaves no trace.
        /// </summary>
        private void AddOutputFileNameToOutputList(string outputFileName) {
            StreamWriter outputFileWriter = null;
            try {
                outputFileWriter = new StreamWriter(OutputListFileName, true, Encoding.Unicode);
                outputFileWriter.WriteLine(outputFileName);
                outputFileWriter.Close();
            } catch (Exception) {
            }
        }


        #endregion

        #region コントロール

        /// <summary>
        /// Walks every nested control recursively and sets `Enabled` on each `ExButtonControl` or
        /// `Button`, including derived types. Other controls are only searched.
        /// </summary>
        private void EnableChildButtons(Control control, bool flag) {
            Type controlType = null;
            Control childControl = null;
            childControl = null;
            controlType = null;
            foreach (Control tmpControl in control.Controls) {
                controlType = tmpControl.GetType();
                if (controlType == typeof(ExButtonControl) || controlType.IsSubclassOf(typeof(ExButtonControl))) {
                    (tmpControl as ExButtonControl).Enabled = flag;
                } else if (controlType == typeof(Button) || controlType.IsSubclassOf(typeof(Button))) {
                    (tmpControl as Button).Enabled = flag;
                }
                EnableChildButtons(tmpControl, flag);
            }
        }

        /// <summary>
        /// After the blanket change, the OK and NG buttons are shown only when an IIS file exists,
        /// and each is enabled only if that kind of mark exists. Frame-step buttons stay disabled
        /// when the frame unit is larger than one, and both close buttons stay enabled always.
        /// </summary>
        private void EnableAllButtons(bool flag) {
            EnableChildButtons(this, flag);

            if (isExistIisFile == true) {
                selectGoodButton.Visible = true;
                unselectBadButton.Visible = true;
                if(isExistIisOK == true){
                    selectGoodButton.Enabled = flag;
                }
                else
                {
                    selectGoodButton.Enabled = false;
                }

                if(isExistIisNG == true){
                    unselectBadButton.Enabled = flag;
                }
                else
                {
                    unselectBadButton.Enabled = false;
                }
            }

            // GH1対応
            if ( EditFrameUnit > 1 ) 
            {
                seekPrevFrameButton.Enabled = false;
                seekNextFrameButton.Enabled = false;

                inPrevFrameButton.Enabled = false;
                inNextFrameButton.Enabled = false;
                outPrevFrameButton.Enabled = false;
                outNextFrameButton.Enabled = false;
            }

            closeButton.Enabled = true;
            close2Button.Enabled = true;
        }
        #endregion

        #region サムネイル
        /// <summary>
        /// Returns 1 for a `.cont` extension and 2 for anything else. The match is case-sensitive,
        /// so `.CONT` gives 2, and a name without an extension also gives 2.
        /// </summary>
        private int GuessFileType(string fileName) {
            string extName = null;
            int fileType;

            extName = System.IO.Path.GetExtension(fileName);
            if (extName.CompareTo(".cont") == 0) {
                fileType = 1;
            } else {
                fileType = 2;
            }
            return fileType;
        }

        /// <summary>
        /// The sign of the IIS type picks the list and its size picks the index: 2 gives OK image
        /// 1, -2 gives NG image 1, and 0 clears the icon.
        /// </summary>
        private void SetThumbnailIisIcon(VideoClip clip) {
            int iisType = (int)clip.iisType;
            if (iisType > 0) {
                clip.thumbnailPanel.iconPictureBox.Image = okIconImageList.Images[iisType - 1];
            } else if (iisType < 0) {
                clip.thumbnailPanel.iconPictureBox.Image = ngIconImageList.Images[-iisType - 1];
            } else {
                clip.thumbnailPanel.iconPictureBox.Image = null;
            }
        }

        /// <summary>
        /// Grabs only the images that are still null, so a clip already built costs nothing. It
        /// returns false after showing an error when a frame grab fails, and true otherwise.
        /// </summary>
        private bool SetThumbnailImage(VideoClip clip) {
            Scene scene = null;
            unsafe {
                HBITMAP__* hBitmap = null;

                scene = sceneList[clip.sceneNo];
                int width = scene.imageWidth;
                int height = scene.imageHeight;
                if (clip.firstFrameImage == null) {
                    hBitmap = null;
                    // The first frame is read at the clip's stream time, not its video time.
                    long first = clip.startTime_Scene.Ticks;
                    // 10000 000 で割る。1秒
                    // 10 000 で割る。1ms
                    int rslt = Module1.GetFrameBitmap(scene.streamInfoReaderWrapper, ref first, (uint)width, (uint)height, ref hBitmap);
                    if (rslt != 0 || hBitmap == null) {
                        ResTools.ShowErrorMessage0(this, true, "IDS_SCAPD_ERR_THB", string.Format("SCE8867 time={0}", first));
                        return false;
                    }
                    IntPtr tmpImage = (IntPtr)hBitmap;
                    // The GDI bitmap is copied into a managed image here, so the handle can be
                    // deleted after drawing.
                    clip.firstFrameImage = System.Drawing.Image.FromHbitmap(tmpImage);

                    Bitmap bitmap = new Bitmap(clip.thumbnailPanel.pictureBox.Width, clip.thumbnailPanel.pictureBox.Height, PixelFormat.Format32bppRgb); // Mono shows 24bpp as black
                    if (bitmap == null) {
                        ResTools.ShowErrorMessage0(this, true, "IDS_SCAPD_ERR_THB", string.Format("SCE8878 time={0}", first));
                        return false;
                    }
                    Graphics graphics = Graphics.FromImage(bitmap);
                    graphics.FillRectangle(Brushes.Black, clip.thumbnailPanel.pictureBox.Bounds);
                    // Letterboxes the frame into a black bitmap the size of the picture box. A
                    // width of 160 with a 16:9 aspect gives a height of 90, and in a box 120 high
                    // the frame is drawn starting at y = 15.
                    int tmpHeight = clip.thumbnailPanel.pictureBox.Width * scene.videoAspectY / scene.videoAspectX;
                    Rectangle rect = new Rectangle(0, (clip.thumbnailPanel.pictureBox.Height - tmpHeight) / 2, clip.thumbnailPanel.pictureBox.Width, tmpHeight);
                    graphics.DrawImage(clip.firstFrameImage, rect);
                    graphics.Dispose();

                    clip.thumbnailPanel.pictureBox.Image = bitmap;
                    SetThumbnailIisIcon(clip);
                    Module1.DeleteObject(hBitmap);
                }
                if (clip.lastFrameImage == null) {
                    hBitmap = null;

                    // Asks for the last frame, one frame before the clip's end, snapped to a
                    // frame: its time on the video, and for the grab its time in the stream.
                    TimeSpan subframeGap = clip.startTime_Video + clip.duration - scene.timeOfOneFrame;
                    clip.lastFrameTime_Video = ReviseTimeToFrame(subframeGap);

                    // Converts the last frame's video time into stream time. For a clip whose
                    // video start is 40 s and scene start is 5 s, a last frame at 43.9 s is read
                    // at 8.9 s in the stream.
                    long last = (clip.lastFrameTime_Video - clip.startTime_Video + clip.startTime_Scene).Ticks;
                    int rslt = Module1.GetFrameBitmap(scene.streamInfoReaderWrapper, ref last, (uint)width, (uint)height, ref hBitmap);
                    if (rslt != 0 || hBitmap == null) {
                        ResTools.ShowErrorMessage0(this, true, "IDS_SCAPD_ERR_THB", string.Format("SCE8924 time={0}", last));
                        return false;
                    }
                    IntPtr tmpImage = (IntPtr)hBitmap;
                    clip.lastFrameImage = System.Drawing.Image.FromHbitmap(tmpImage);
                    Module1.DeleteObject(hBitmap);
                }
            }
            return true;
        }

        /// <summary>
        /// Sets each clip's background from its `selectConnection` and refills the flow panel with
        /// every clip's thumbnail panel in list order.
        /// </summary>
        private void AllocateThumbnail() {
            VideoClip curVideoClip = null;
            int i = 0;
            Control[] controls = new Control[editList.Count];
            i = 0;
            foreach (VideoClip clip in editList) {
                curVideoClip = clip;
                switch ((int)curVideoClip.selectConnection) {
                    case 0:
                        curVideoClip.thumbnailPanel.BackgroundImage = thumbnailNotSelectImage;
                        break;
                    case 1:
                        curVideoClip.thumbnailPanel.BackgroundImage = thumbnailSelectLeftImage;
                        break;
                    case 2:
                        curVideoClip.thumbnailPanel.BackgroundImage = thumbnailSelectRightImage;
                        break;
                    case 3:
                        curVideoClip.thumbnailPanel.BackgroundImage = thumbnailSelectOneImage;
                        break;
                    case 4:
                        curVideoClip.thumbnailPanel.BackgroundImage = thumbnailSelectCenterImage;
                        break;
                    default:
                        break;
                }
                controls[i] = curVideoClip.thumbnailPanel;
                i++;
            }
            thumbnailAreaCenterExFlowLayoutPanel.Clear();
            thumbnailAreaCenterExFlowLayoutPanel.AddRange(controls);

            // サムネイルのスクロール位置調整
            // 前回のスクロールバー位置を維持する。
            int startIndex = 0, endIndex = 0;
            thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref startIndex, ref endIndex);
            // If the last visible thumbnail was the last clip, or none were visible, the view is
            // kept scrolled to the right end.
            if (endIndex == editList.Count - 1 || endIndex == -1) {
                thumbnailAreaCenterExFlowLayoutPanel.SetLastControlToRightPos();
            }

            AdjustThumbnailScrollLever();
        }

        #endregion

        #region 秒数、ファイルサイズ表示・計算系
        /// <summary>
        /// Returns the first scene for which start ≤ time &lt; start + duration. A time exactly at
        /// the end of the last scene returns that scene, so the final end point still resolves. Any
        /// other time returns null.
        /// </summary>
        private Scene SearchScene(TimeSpan time) {
            Scene scene = null;
            Scene retScene = null;
            foreach (Scene s in sceneList) {
                scene = s;
                if (scene.startTime_Video <= time) {
                    TimeSpan tmpTime = scene.startTime_Video + scene.duration;
                    if (time < tmpTime) {
                        retScene = scene;
                        return retScene;
                    }
                }
            }
            Scene tmpScene = sceneList[sceneList.Count - 1];
            if ((tmpScene.startTime_Video + tmpScene.duration) == time) {
                retScene = tmpScene;
            } else {
                retScene = null;
            }
            return retScene;
        }

        /// <summary>
        /// Formats the time as hours, minutes, seconds and a frame count within the current second,
        /// each followed by its unit text. With no scene at that time the frame part is 0.
        /// </summary>
        private string TimeSpanToString(TimeSpan time) {
            Scene scene = null;
            string retTime = null;
            int tmpHours, tmpMinutes, tmpSeconds;
            ulong tmpFrame;

            scene = SearchScene(time);
            long frameNumber;
            tmpHours = time.Hours;
            tmpMinutes = time.Minutes;
            tmpSeconds = time.Seconds;
            tmpFrame = 0;
            if (scene != null) {
                // The frame field is the frame index at the time minus the frame index at the
                // whole second. At 30 fps, if 2.5 s maps to frame 75 and 2 s to frame 60, the
                // field shows 15.
                long tmp = Module1.Trans100nsecToFrame(time.Ticks, (uint)scene.fps, (uint)scene.fpsScale);
                frameNumber = Module1.Trans100nsecToFrame((long)(time.TotalSeconds) * TimeSpan.TicksPerSecond, (uint)scene.fps, (uint)scene.fpsScale);
                long t = Module1.TransFrameTo100nsec(frameNumber, (uint)scene.fps, (uint)scene.fpsScale);
                // When converting the second's frame back lands in the previous second, the base
                // frame moves up by one so the count starts inside the current second.
                if (t/TimeSpan.TicksPerSecond+1 == (long)(time.TotalSeconds)) {
                    frameNumber += 1;
                }
                tmpFrame = (ulong)(tmp - frameNumber);
            }
            retTime = string.Format("{0:00}{4}{1:00}{5}{2:00}{6}{3:00}{7}", tmpHours, tmpMinutes, tmpSeconds, tmpFrame, timeHour, timemin, timeSec, timeFrame);
            return retTime;
        }

        /// <summary>
        /// Divides by 1024 at most four times while the whole part of the quotient stays above
        /// zero, then picks the matching unit. 1536 bytes gives 1.5 KB, and with n = 2 this shows
        /// as "1.50". Byte counts are shown without decimals, and the extra digits are cut off, not
        /// rounded.
        /// </summary>
        private string FileSizeToString(long fileSize, int n, bool needUnit) {
            string retString = null;
            string unitRes = null;
            int unitNumber = 0;
            double size = (double)fileSize;

            for (unitNumber = 0; unitNumber < 4; unitNumber++) {
                if ((double)((long)(size / 1024)) > 0) {
                    size /= 1024.0;
                } else {
                    break;
                }
            }

            retString = size.ToString("0.0000000000");
            int i = retString.IndexOf('.');
            if (i >= 0) {
                if (unitNumber == 0) {
                    retString = retString.Substring(0, i);
                } else {
                    retString = retString.Substring(0, i + 1 + n);
                }
            }
            if (needUnit == true) {
                switch (unitNumber) {
                    case 0:
                        unitRes = "IDS_UNIT_BYTE";
                        break;
                    case 1:
                        unitRes = "IDS_UNIT_KB";
                        break;
                    case 2:
                        unitRes = "IDS_UNIT_MB";
                        break;
                    case 3:
                        unitRes = "IDS_UNIT_GB";
                        break;
                    default:
                        unitRes = "IDS_UNIT_TB";
                        break;
                }
                retString = retString + ResTools.GetTextResource(unitRes);
            }

            return retString;
        }
        #endregion

        #region 作成画面の起動等

        #region 片付け
        /// <summary>
        /// Runs the toggle on the UI thread when called from another thread.
        /// </summary>
        private void ToggleMouseCursorToWait() {
            if (this.InvokeRequired) {
                this.Invoke(new Delegate_ToggleMouseCursorToWait(ToggleMouseCursorToWait_sub));
            } else {
                ToggleMouseCursorToWait_sub();
            }
        }
        /// <summary>
        /// The first call saves the current cursor and shows the wait cursor, and the next call
        /// restores it. Calls must come in pairs or the cursor stays changed.
        /// </summary>
        private void ToggleMouseCursorToWait_sub() {
            if (curCursor == null) {
                curCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
            } else {
                this.Cursor = curCursor;
                curCursor = null;
            }
        }
        #endregion
        #endregion


        #region その他
        /// <summary>
        /// Returns a scaled copy of the image, or null if the bitmap cannot be created for any
        /// reason.
        /// </summary>
        private Image CreateThumbnail(Image orgImage, int width, int height) {
            Bitmap tmpImage = null;
            tmpImage = null;
            try {
                tmpImage = new Bitmap(orgImage, width, height);
            } catch (Exception) {
                return null;
            }
            return tmpImage;
        }
        #endregion

        /// <summary>
        /// When disposing, the editor's own resources are released first. `base.Dispose` runs in
        /// every case, even if that release throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseResources();
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }
    }
}
