/*
 * Lays out the scene-cut editor's preview panels, runs its seek, IN and OUT buttons and its
 * playback, and looks up edit clips by time. Resize handlers fit the play, IN and OUT preview
 * panels into 4:3 boxes and fit each picture box to its image, while a paint handler draws the
 * range bar of the IN/OUT area. The seek, IN and OUT buttons step a time by one frame of the
 * current scene or by half a second, and the IN and OUT steps go through SetInTimeWithOrder and
 * SetOutTimeWithOrder, so IN never ends up after OUT. The play and preview buttons share
 * curPlayList and allPlayList and call the player through Play, Seek and Pause. They also start
 * playTimer, whose ticks turn the player's PTS into a video time and reset everything once the
 * player stops playing. The clip searches walk editList from its head and treat each clip as the
 * span that starts at startTime_Video and lasts for duration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.Core.ClipContent;
using Lorvolin.Core.Common;
using Lorvolin.Core.CoreException;
using Lorvolin.Core.Exception;
using Lorvolin.Core.FacadeOperation.Response.VideoThumbnail;
using Lorvolin.Core.Helper.ClipContent;
using Lorvolin.Core.MediaOrchestra;
using Lorvolin.Core.Helper.MakerPrivateCli;
using Lorvolin.Core.XML;
using Lorvolin.Core.Helper.XML;
using Lorvolin.Core.Log;
using Lorvolin.Core.Helper.NativeMethods;
using Lorvolin.Core.Helper.MakerPrivate;
using Lorvolin.Core.Helper.IISHilightHelper;

using Lorvolin.PP.Toolbox;
using Lorvolin.PP.RemoteUXToolbox;
using ULongPtr = System.UIntPtr;
using Lorvolin.Core.Threading;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public unsafe partial class SceneCutEditor : ExForm
    {
        // ===============================================================================
        /// <summary>
        /// IN/OUTエリア中央部のVIEW範囲を描画します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inOutSelectAreaCenterTableLayoutPanel_Paint(
            object sender, PaintEventArgs e )
        {
            // Nothing is drawn until a view width is known, so with a zero width neither the strip
            // nor the range is painted.
            if( inOutThumbnailViewWidth == 0 ) {
                return;
            }

            Rectangle rect;
            Point locationTop = this.inOutSelectAreaCenterBarCenterPanel.Location;
            // A 4-pixel strip is painted first, across the centre panel's X position and width,
            // ending at the top bar panel's height.
            rect = new Rectangle( locationTop.X,
                        this.inOutSelectAreaCenterBarTopPanel.Height - 4,
                        this.inOutSelectAreaCenterBarCenterPanel.Width,
                        4 );

            e.Graphics.FillRectangle( inOutUnviewAreaBarBrush, rect );

            // The visible range is painted second at the full height of the table, so it covers
            // the strip where the two overlap; for example, a view X of 120 and a width of 60 fill
            // columns 120 to 179.
            rect = new Rectangle( inOutThumbnailViewX,
                0,
                inOutThumbnailViewWidth,
                this.inOutSelectAreaCenterTableLayoutPanel.Height );

            e.Graphics.FillRectangle( inOutThumbnailViewRangeBrush, rect );
        }

        // ===============================================================================
        /// <summary>
        /// IN/OUTエリアの描画範囲をバーに合わせて再設定します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inOutSelectAreaCenterTableLayoutPanel_Resize(
            object sender, EventArgs e )
        {
            // サムネイル一覧未読込み時処理を行わない
            if( this.sceneList == null ) {
                return;
            }
            // When scenes are loaded, the stored seek, IN and OUT times are applied again so the
            // bar drawing follows the new size, each passed with the same flag value 16; an empty
            // scene list skips the call.
            if( this.sceneList.Count > 0 ) {
                SetInOutTime( this._curTimeSeek, 16,
                    this._curTimeIn, 16,
                    this._curTimeOut, 16 );
            }
        }

        // ===============================================================================
        /// <summary>
        /// IN側のプレビューエリアの描画イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inViewPanel_Paint( object sender, PaintEventArgs e )
        {
            Panel viewPanel = null;

            viewPanel = sender as Panel;
        }

        // ===============================================================================
        /// <summary>
        /// OUT側のプレビューエリアの描画イベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void outViewPanel_Paint( object sender, PaintEventArgs e )
        {
            Panel viewPanel = null;

            viewPanel = sender as Panel;
        }

        // ===============================================================================
        /// <summary>
        /// プレビューエリア枠線を描きます。
        /// </summary>
        // ===============================================================================
        private void DrawViewPanelFrame( Panel viewPanel,
                                            Graphics g,
                                            Pen pen )
        {
            //枠線を描く為の座標配列
            Point[] pointArray = null;

            // With travelSpace at 0, the frame starts at the panel's top-left pixel.
            int travelSpace = 0;

            int viewPanelTop = 0 + travelSpace;
            // Right and bottom use Width - 1 and Height - 1 because pixel coordinates start at 0,
            // so a 100 x 50 panel gets a frame from (0,0) to (99,49).
            int viewPanelBottom = viewPanel.Height - 1;
            int viewPanelLeft = 0 + travelSpace;
            int viewPanelRight = viewPanel.Width - 1;

            //枠線描画ポイントをセットして枠線を描く
            pointArray = new Point[]{ new Point( viewPanelLeft, viewPanelTop ),
                                              new Point( viewPanelRight, viewPanelTop ),
                                              new Point( viewPanelRight, viewPanelBottom ),
                                              new Point( viewPanelLeft, viewPanelBottom ),
                                              new Point( viewPanelLeft, viewPanelTop )};

            // Five points are passed so that the last segment returns to the starting corner and
            // closes the rectangle.
            g.DrawLines( pen, pointArray );
        }

        // ===============================================================================
        /// <summary>
        /// 各プレビューエリアに対してピクチャ描画エリアの位置を調整します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void viewPanel_Resize( object sender, EventArgs e )
        {
            //プレビューエリア(Panel)
            Panel viewPanel = null;
            //描画ピクチャ(PictureBox)
            PictureBox viewPictureBox = null;

            // The panel is expected to hold its picture box as its first child, and a panel with
            // no children is left alone.
            viewPanel = sender as Panel;
            if( viewPanel.Controls.Count <= 0 ) {
                return;
            }

            viewPictureBox = viewPanel.Controls[0] as PictureBox;

            int calcHeight;
            int calcWidth;
            int imageHeight;
            int imageWidth;

            // Without an image, the panel's own aspect ratio is used in place of the image's.
            if( viewPictureBox.Image == null ) {
                imageWidth = viewPanel.Width;
                imageHeight = viewPanel.Height;
            }
            else {
                imageWidth = viewPictureBox.Image.Width;
                imageHeight = viewPictureBox.Image.Height;
            }

            // The picture is 8 pixels narrower than the panel, 4 on each side, and its height
            // follows the image's aspect ratio at that width. For example, a 328 x 248 panel
            // showing a 1920 x 1080 image gives a width of 320, a height of 320 * 1080 / 1920 =
            // 180 and a top of (248 - 180) / 2 = 34.
            calcWidth = viewPanel.Width - 8;
            calcHeight = (int)( (double)calcWidth * (double)( imageHeight ) / (double)( imageWidth ) );

            int maxHeight = viewPanel.Height - 8;

            // A height that would not fit in the panel less 8 pixels is capped while the width is
            // kept, so the aspect ratio gives way. With no image the same 328 x 248 panel gives
            // 241, which is capped to 240 and placed at top 4.
            if( calcHeight > maxHeight ) {
                calcHeight = maxHeight;
            }

            // The picture is centred vertically, while its left edge stays fixed at 4.
            int heightCenter = ( viewPanel.Height - calcHeight ) / 2;
            //描画Pointをセットして
            viewPictureBox.Location = new Point( 4, heightCenter );

            //描画Sizeをセット
            viewPictureBox.Size = new Size( calcWidth, calcHeight );

            // 再生ウインドウがあるパネルの場合は移動する
            if( viewPanel == this.playViewPanel )
            {
                // Only the play panel also repositions the player window, and only after
                // contStreamPlayerWrapper has been created.
                if( contStreamPlayerWrapper != null )
                {
                    SetPlayWindowPos();
                }
            }
        }

        // ===============================================================================
        /// <summary>
        /// プレビューエリアと操作エリアのサイズを
        /// 再計算し再配置をします。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void viewAreaBasePanel_Resize(
            object sender, EventArgs e )
        {
            Panel viewAreaBasePanel = null;

            viewAreaBasePanel = sender as Panel;

            // The layout needs all three preview panels, and if any of them is still null nothing
            // is resized.
            if( this.inViewPanel == null ||
                this.outViewPanel == null ||
                this.playViewPanel == null ) {
                return;
            }

            // Layout is suspended on the three panels while their sizes and positions change, and
            // it is resumed at the end.
            this.inViewPanel.SuspendLayout();
            this.outViewPanel.SuspendLayout();
            this.playViewPanel.SuspendLayout();

            //プレビューエリアの幅
            int previewSectionWidth = viewAreaBasePanel.Width - 26;

            //IN/OUTプレビューエリアの幅
            int inOutPreviewTableWidth = previewSectionWidth * 5 / 11;

            //プレビュー/編集プレビューの間の幅
            int pvToEpvSectionWidth = ( previewSectionWidth - inOutPreviewTableWidth ) / 2;

            //プレビューエリアの高さ
            int previewSectionHeight = viewAreaBasePanel.Height;

            //IN/OUTプレビュー下のコントロールエリアの高さ
            float locationTableRowHeight = 0f;
            // The heights of all Absolute rows of the IN table are summed as the height of the
            // controls under the IN/OUT previews; rows of any other size type add nothing.
            TableLayoutRowStyleCollection rowStyleCollection = this.inViewTableLayoutPanel.RowStyles;
            for( int i = 0; i < rowStyleCollection.Count; i++ ) {
                if( rowStyleCollection[i].SizeType == SizeType.Absolute ) {
                    locationTableRowHeight += rowStyleCollection[i].Height;
                }
            }

            //編集プレビュー下のコントロールエリアの高さ
            int ePvAreaHeight =
                viewAreaBasePanel.Height - (int)locationTableRowHeight;

            //SCE：表示不具合対応
            int ep_w = 0;
            int ep_h = 0;
            // The play panel gets the largest 4:3 box that fits the IN/OUT table width and the
            // full height, and multiplying both sides avoids dividing. For example, a base of 1126
            // x 400 gives a section width of 1100, a table width of 1100 * 5 / 11 = 500 and a side
            // width of (1100 - 500) / 2 = 300. Because 500 * 3 = 1500 is less than 400 * 4 = 1600,
            // the play panel becomes 500 x 375.
            if( inOutPreviewTableWidth * 3 >=
                previewSectionHeight * 4 ) {
                ep_w = previewSectionHeight * 4 / 3;
                ep_h = previewSectionHeight;
            }
            else {
                ep_w = inOutPreviewTableWidth;
                ep_h = inOutPreviewTableWidth * 3 / 4;
            }
            this.playViewPanel.Size = new Size( ep_w, ep_h );

            //IN/OUTプレビューエリアサイズ設定
            if( pvToEpvSectionWidth * 3 >= ePvAreaHeight * 4 ) {
                ep_w = ePvAreaHeight * 4 / 3;
                ep_h = ePvAreaHeight;
            }
            else {
                ep_w = pvToEpvSectionWidth;
                ep_h = pvToEpvSectionWidth * 3 / 4;
            }
            // The IN and OUT previews get the same kind of 4:3 fit inside the side width and the
            // base height less the control rows. With 60 pixels of Absolute rows, the example
            // leaves a height of 340, and since 300 * 3 = 900 is less than 340 * 4 = 1360, each
            // preview becomes 300 x 225.
            Size prevInOutPreview = new Size( ep_w, ep_h );

            this.inViewPanel.Size = prevInOutPreview;

            //IN/OUT編集プレビューエリアサイズ設定
            Size secondPreview = new Size( ep_w, ep_h + (int)locationTableRowHeight );
            // The IN table adds the height of the control rows below its preview, so the example
            // table is 300 x 285.
            this.inViewTableLayoutPanel.Size = secondPreview;

            // The OUT panel and the OUT table copy the IN sizes, so both sides always match.
            this.outViewPanel.Size = this.inViewPanel.Size;
            this.outViewTableLayoutPanel.Size = this.inViewTableLayoutPanel.Size;

            int xKordinate = 0;
            int yKordinate = 0;

            //プレビュー位置の再配置
            xKordinate = ( viewAreaBasePanel.Width - playViewPanel.Width ) / 2;
            // The play panel is centred horizontally and aligned to the bottom, using the size set
            // just above, so in the example it lands at ((1126 - 500) / 2, 400 - 375) = (313, 25).
            yKordinate = viewAreaBasePanel.Height - playViewPanel.Height;
            Point prevLocationKordinate = new Point( xKordinate, yKordinate );
            this.playViewPanel.Location = prevLocationKordinate;

            //IN側編集プレビュー位置の再配置
            xKordinate = 0;
            // The IN table's top is the control area height less the preview height, 340 - 225 =
            // 115 in the example. This means the table's bottom, at 115 + 285 = 400, always meets
            // the base panel's bottom.
            yKordinate = ePvAreaHeight - this.inViewPanel.Height;
            Point inPreviewLocationKordinate = new Point( xKordinate, yKordinate );
            this.inViewTableLayoutPanel.Location = inPreviewLocationKordinate;

            //IN側プレビュー位置の再配置
            Point inPreviewLocation = new Point( 0, 0 );
            this.inViewPanel.Location = inPreviewLocation;

            //OUT側編集プレビュー位置の再配置
            xKordinate = viewAreaBasePanel.Width - this.outViewPanel.Width;
            // The OUT table is aligned to the right and reuses the IN table's top; in the example
            // its X is 1126 - 300 = 826.
            Point outPreviewLocationKordinate = new Point( xKordinate, yKordinate );
            this.outViewTableLayoutPanel.Location = outPreviewLocationKordinate;

            //OUT側プレビュー位置の再配置
            Point outPreviewLocation = new Point( 0, 0 );
            this.outViewPanel.Location = outPreviewLocation;

            this.inViewPanel.ResumeLayout();
            this.outViewPanel.ResumeLayout();
            this.playViewPanel.ResumeLayout();
        }

        // ===============================================================================
        /// <summary>
        /// シークエリアの「前フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void seekPrevFrameButton_Click(
            object sender,
            EventArgs e )
        {
            //再生初期化チェック
            if( this.contStreamPlayerWrapper == null ) {
                // Frame steps need the player, so the button does nothing until the player wrapper
                // exists.
                return;
            }
            //フレームを遡る
            TimeSpan backTime = this.CurTimeSeek - SearchScene( this.CurTimeSeek ).timeOfOneFrame;

            // The step is one frame of the scene that contains the current seek time, found
            // through SearchScene, so with a 40 ms frame 10.000 s goes back to 9.960 s. Unlike the
            // IN and OUT buttons, this handler does no clamping itself before it assigns
            // CurTimeSeek.
            this.CurTimeSeek = backTime;
        }

        // ===============================================================================
        /// <summary>
        /// シークエリアの「次フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void seekNextFrameButton_Click(
            object sender,
            EventArgs e )
        {
            //再生初期化チェック
            if( this.contStreamPlayerWrapper == null ) {
                return;
            }

            //フレームを進める
            TimeSpan proceedTime = this.CurTimeSeek + SearchScene( this.CurTimeSeek ).timeOfOneFrame;

            // The forward step mirrors the back step and adds the containing scene's frame time,
            // so 10.000 s becomes 10.040 s with a 40 ms frame.
            this.CurTimeSeek = proceedTime;
        }

        // ===============================================================================
        /// <summary>
        /// シークエリアの「前へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void seekBackSkipButton_Click(
            object sender,
            EventArgs e )
        {
            //再生初期化チェック
            if( this.contStreamPlayerWrapper == null ) {
                // Like the frame buttons, the skip buttons do nothing until the player wrapper
                // exists.
                return;
            }

            TimeSpan toSec = this.CurTimeSeek;
            // The span of 5,000,000 ticks is 0.5 s; it is passed to ReviseTimeToFrameByFPS
            // together with the current seek time, and the span that comes back is what gets
            // subtracted.
            TimeSpan skipSpan = ReviseTimeToFrameByFPS( new TimeSpan( 5000000L ), toSec );
            this.CurTimeSeek = this.CurTimeSeek - skipSpan;
        }

        // ===============================================================================
        /// <summary>
        /// シークエリアの「次へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void seekForwardSkipButton_Click(
            object sender,
            EventArgs e )
        {
            //再生初期化チェック
            if( this.contStreamPlayerWrapper == null ) {
                return;
            }
            TimeSpan toSec = this.CurTimeSeek;
            // The forward skip builds its span the same way as the back skip and adds it instead.
            TimeSpan skipSpan = ReviseTimeToFrameByFPS( new TimeSpan( 5000000L ), toSec );
            this.CurTimeSeek = this.CurTimeSeek + skipSpan;
        }

        // ===============================================================================
        /// <summary>
        /// IN時刻を範囲内に補正して設定し、OUT時刻より後の場合は
        /// OUT時刻もIN時刻に合わせて設定します。
        /// </summary>
        /// <param name="inTime"></param>
        // ===============================================================================
        private void SetInTimeWithOrder( TimeSpan inTime )
        {
            // マイナス時間の時、0:00:00:00.00に戻す
            if( inTime < TimeSpan.Zero ) {
                inTime = TimeSpan.Zero;
            }
            else if( inTime > this.lastFrameTime ) {
                // A time past the last frame is clamped to lastFrameTime, so IN stays between 0
                // and the last frame.
                inTime = this.lastFrameTime;
            }

            // If the new IN passes OUT, OUT is pulled forward to IN so the pair stays ordered. For
            // example, IN 12 s against OUT 10 s sets both to 12 s, while IN 8 s against OUT 10 s
            // leaves OUT at 10 s.
            TimeSpan _curTimeOut = this.CurTimeOut;
            uint timeOutZeroBit = 0;
            if( inTime > _curTimeOut ) {
                _curTimeOut = inTime;
                timeOutZeroBit = UInt32.MaxValue;
            }
            // The seek slot is passed as null with flag 0 and IN always with UInt32.MaxValue; OUT
            // carries UInt32.MaxValue only when it was moved, and 0 otherwise.
            SetInOutTime(null, 0, inTime, UInt32.MaxValue, _curTimeOut, timeOutZeroBit);
        }

        // ===============================================================================
        /// <summary>
        /// INエリアの「前フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inPrevFrameButton_Click(
            object sender,
            EventArgs e )
        {
            // The IN picture box is shown before the time changes. The step is one frame of the
            // scene that holds the current IN time, and SetInTimeWithOrder clamps the result and
            // keeps OUT from falling before it.
            this.inViewPictureBox.Visible = true;
            //フレームを遡る
            TimeSpan backTime = this.CurTimeIn - SearchScene( this.CurTimeIn ).timeOfOneFrame;

            SetInTimeWithOrder( backTime );
        }

        // ===============================================================================
        /// <summary>
        /// INエリアの「次フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inNextFrameButton_Click(
            object sender,
            EventArgs e )
        {
            // This works like the back step but adds the frame time of the containing scene.
            this.inViewPictureBox.Visible = true;
            //フレームを進める
            TimeSpan proceedTime = this.CurTimeIn + SearchScene( this.CurTimeIn ).timeOfOneFrame;

            SetInTimeWithOrder( proceedTime );
        }

        // ===============================================================================
        /// <summary>
        /// INエリアの「前へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inBackSkipButton_Click(
            object sender,
            EventArgs e )
        {
            this.inViewPictureBox.Visible = true;
            // The IN skips use a plain 0.5 s of 5,000,000 ticks rather than the revised span of
            // the seek skips; a skip below 0 ends at 0 through SetInTimeWithOrder, so 0.2 s
            // skipped back becomes 0.
            TimeSpan skipSpan = new TimeSpan( 5000000L );
            TimeSpan backTime = this.CurTimeIn - skipSpan;

            SetInTimeWithOrder( backTime );
        }

        // ===============================================================================
        /// <summary>
        /// INエリアの「次へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void inForwardSkipButton_Click(
            object sender,
            EventArgs e )
        {
            this.inViewPictureBox.Visible = true;
            // A forward skip that would pass lastFrameTime stops at lastFrameTime.
            TimeSpan skipSpan = new TimeSpan( 5000000L );

            TimeSpan proceedTime = this.CurTimeIn + skipSpan;

            SetInTimeWithOrder( proceedTime );
        }

        // ===============================================================================
        /// <summary>
        /// OUT時刻を範囲内に補正して設定し、IN時刻より前の場合は
        /// IN時刻もOUT時刻に合わせて設定します。
        /// </summary>
        /// <param name="outTime"></param>
        // ===============================================================================
        private void SetOutTimeWithOrder( TimeSpan outTime )
        {
            // OUT is clamped to the range from 0 to lastFrameTime in the same way as IN.
            if( outTime < TimeSpan.Zero ) {
                outTime = TimeSpan.Zero;
            }
            else if( outTime > this.lastFrameTime ) {
                outTime = this.lastFrameTime;
            }

            // If IN lies after the new OUT, IN is pulled back to OUT; for example, OUT moved to 5
            // s while IN is at 7 s sets both to 5 s.
            TimeSpan inTime = this.CurTimeIn;
            uint timeInZeroBit = 0;

            if( inTime > outTime )
            {
                inTime = outTime;
                timeInZeroBit = UInt32.MaxValue;
            }

            // OUT always carries UInt32.MaxValue, IN carries it only when it was moved, and the
            // seek slot stays null.
            SetInOutTime(null, 0, inTime, timeInZeroBit, outTime, UInt32.MaxValue);
        }

        // ===============================================================================
        /// <summary>
        /// OUTエリアの「前フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void outPrevFrameButton_Click(
            object sender,
            EventArgs e )
        {
            // The OUT frame steps use the frame time of the scene that holds the current OUT time
            // and go through SetOutTimeWithOrder.
            this.outViewPictureBox.Visible = true;
            //フレームを遡る
            TimeSpan backTime = this.CurTimeOut - SearchScene( this.CurTimeOut ).timeOfOneFrame;

            SetOutTimeWithOrder( backTime );
        }

        // ===============================================================================
        /// <summary>
        /// OUTエリアの「次フレームボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void outNextFrameButton_Click(
            object sender,
            EventArgs e )
        {
            this.outViewPictureBox.Visible = true;
            //フレームを進める
            TimeSpan proceedTime = this.CurTimeOut + SearchScene( this.CurTimeOut ).timeOfOneFrame;

            SetOutTimeWithOrder( proceedTime );
        }

        // ===============================================================================
        /// <summary>
        /// OUTエリアの「前へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void outBackSkipButton_Click(
            object sender,
            EventArgs e )
        {
            this.outViewPictureBox.Visible = true;
            // The OUT skips also use a plain 0.5 s span without any frame revision.
            TimeSpan skipSpan = new TimeSpan( 5000000L );
            TimeSpan backTime = this.CurTimeOut - skipSpan;

            SetOutTimeWithOrder( backTime );
        }

        // ===============================================================================
        /// <summary>
        /// OUTエリアの「次へスキップボタン」押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void outForwardSkipButton_Click(
            object sender,
            EventArgs e )
        {
            this.outViewPictureBox.Visible = true;
            TimeSpan skipSpan = new TimeSpan( 5000000L );

            TimeSpan proceedTime = this.CurTimeOut + skipSpan;

            SetOutTimeWithOrder( proceedTime );
        }

        // ===============================================================================
        /// <summary>
        /// 再生リストを作成します。
        /// </summary>
        /// <returns></returns>
        // ===============================================================================
        private List<PlayTime> CreatePlayList( uint playType )
        {
            VideoClip videoClip = null;
            PlayTime curPlayTime = null;
            List<PlayTime> workPlayList = null;

            curPlayTime = null;
            videoClip = null;
            try {
                PlayTime playTime;
                Scene scene = null;
                playTime = null;

                // Each call builds a fresh list, and playingPosTime is reset to TimeSpan.MinValue
                // to mark that no clip has been taken yet.
                workPlayList = new List<PlayTime>();
                curPlayTime = null;
                this.playingPosTime = TimeSpan.MinValue;
                foreach( VideoClip tempVideoClip in this.editList ) {
                    videoClip = tempVideoClip;
                    // Bit 1 of playType filters clips by edit mode: in Saved mode only Saved clips
                    // are kept, and otherwise every clip that is not Deleted is kept. Without bit
                    // 1, every clip in editList is used.
                    if( ( playType & 1 ) != 0 ) { //編集
                        if( this.EditType == VideoClip.SelectType.Saved ) {
                            if( videoClip.selectType != VideoClip.SelectType.Saved ) {
                                continue;
                            }
                        }
                        else {
                            if( videoClip.selectType == VideoClip.SelectType.Deleted ) {
                                continue;
                            }
                        }
                    }
                    //再生開始時間対策
                    if( this.playingPosTime == TimeSpan.MinValue ) {
                        // The first clip that passes the filter sets playingPosTime to its video
                        // start time.
                        this.playingPosTime = videoClip.startTime_Video;
                    }
                    // A clip joins the current entry only when it is in the same scene and starts
                    // in the scene's stream exactly where the entry ends; otherwise a new entry is
                    // opened. For example, clips in scene 2 at 4 s for 3 s and at 7 s for 2 s give
                    // one entry from 4 s to 9 s, while a next clip at 10 s opens a new entry.
                    if( curPlayTime == null ||
                        curPlayTime.sceneNo != videoClip.sceneNo ||
                        curPlayTime.endTime != videoClip.startTime_Scene.Ticks ) {
                        curPlayTime = new PlayTime();

                        curPlayTime.sceneNo = videoClip.sceneNo;
                        curPlayTime.startTime = videoClip.startTime_Scene.Ticks;
                        curPlayTime.endTime = curPlayTime.startTime + videoClip.duration.Ticks;
                        // Only the image of the entry's first clip is kept.
                        curPlayTime.image = videoClip.firstFrameImage;

                        workPlayList.Add( curPlayTime );
                    }
                    else {
                        // Merging only extends endTime, and startTime and image stay as the first
                        // clip set them.
                        curPlayTime.endTime =curPlayTime.endTime + videoClip.duration.Ticks;
                    }
                }
                // When no clip was taken and bit 16 is set, one entry is made for each scene,
                // covering its whole span and without an image. Without bit 16, the empty list is
                // returned.
                if( workPlayList.Count == 0 ) {
                    if( ( playType & 16 ) != 0 ) { // プレビュー
                        foreach( Scene tempScene in this.sceneList ) {
                            scene = tempScene;
                            playTime = new PlayTime();
                            playTime.sceneNo = scene.sceneNo;
                            playTime.startTime = scene.startTime_Scene.Ticks;
                            playTime.endTime = scene.startTime_Scene.Ticks + scene.duration.Ticks;
                            workPlayList.Add( playTime );
                        }
                    }
                }
            }
            catch( Exception ) {
                // Any exception discards the list that was being built, so the method then returns
                // null rather than a partial list.
                if( workPlayList != null ) {
                    workPlayList.Clear();
                    IDisposable disposable = workPlayList as IDisposable;

                    if( disposable != null ) {
                        disposable.Dispose();
                    }
                    workPlayList = null;
                }
            }

            return workPlayList;
        }

        // ===============================================================================
        /// <summary>
        /// GH1用再生リスト補正を行います。
        /// </summary>
        /// <param name="playList"></param>
        // ===============================================================================
        private void ShiftFirstFrameInPlayListForGH1( List<PlayTime> playList )
        {
            PlayTime playTime = null;
            Scene scene = null;

            // Each entry that does not start at its scene's first frame is moved one frame
            // earlier, so an entry at 5 s in a scene with 40 ms frames then starts at 4.96 s.
            // Entries at a scene start are left alone. Because PlayTime is a reference type, the
            // entries change in place, and sceneNo is used directly as an index into sceneList.
            foreach( PlayTime t in playList ) {
                playTime = t;
                scene = this.sceneList[ playTime.sceneNo ];
                if( playTime.startTime == scene.startTime_Scene.Ticks ) {
                    // シーン先頭の場合は補正を行わない。
                    continue;
                }
                playTime.startTime =
                    playTime.startTime - this.sceneList[playTime.sceneNo].timeOfOneFrame.Ticks;
            }
        }

        // ===============================================================================
        /// <summary>
        /// 再生・プレビュー時の共通操作制御を行います。
        /// </summary>
        /// <param name="enableFlag"></param>
        // ===============================================================================
        private void ToggleSettingsForPlayCommon( bool enableFlag )
        { 
           // The skip buttons in all three areas follow enableFlag.
           this.seekBackSkipButton.Enabled = enableFlag;
            this.seekForwardSkipButton.Enabled = enableFlag;

            this.inBackSkipButton.Enabled = enableFlag;
            this.inForwardSkipButton.Enabled = enableFlag;

            this.outBackSkipButton.Enabled = enableFlag;
            this.outForwardSkipButton.Enabled = enableFlag;

            // When EditFrameUnit is above 1, the frame-step buttons stay disabled whatever the
            // flag is; otherwise they follow the flag.
            if( EditFrameUnit > 1 ) {
                this.seekPrevFrameButton.Enabled = false;
                this.seekNextFrameButton.Enabled = false;
                this.inPrevFrameButton.Enabled = false;
                this.inNextFrameButton.Enabled = false;
                this.outPrevFrameButton.Enabled = false;
                this.outNextFrameButton.Enabled = false;
            }
            else {
                this.seekPrevFrameButton.Enabled = enableFlag;
                this.seekNextFrameButton.Enabled = enableFlag;
                this.inPrevFrameButton.Enabled = enableFlag;
                this.inNextFrameButton.Enabled = enableFlag;
                this.outPrevFrameButton.Enabled = enableFlag;
                this.outNextFrameButton.Enabled = enableFlag;
            }

            // The good and bad buttons are changed only when their existence flags are set, and
            // otherwise they keep their state.
            if( this.isExistIisOK ) {
                this.selectGoodButton.Enabled = enableFlag;
            }
            if( this.isExistIisNG ) {
                this.unselectBadButton.Enabled = enableFlag;
            }
            this.selectButton.Enabled = enableFlag;
            this.thumbnailAreaScrollBarLeverButton.Enabled = enableFlag;
            this.saveButton.Enabled = enableFlag;

            // The centre bar panel is repainted after the buttons change.
            this.inOutSelectAreaCenterBarCenterPanel.Refresh();
        }

        // ===============================================================================
        /// <summary>
        /// 再生時処理を切り替え、制御を行います。
        /// </summary>
        // ===============================================================================
        private void ToggleSettingsForPlay()
        {
            bool enableFlag;

            // The flag comes from the state before the toggle. Stopping playback, with isPlaying
            // true, enables the controls again and shows the play images, while starting playback
            // disables them and shows the pause images.
            if( this.isPlaying ) {
                enableFlag = true;
                this.playButton.ExButtonImageList = this.playButtonImageList;
            }
            else {
                enableFlag = false;
                this.playButton.ExButtonImageList = this.pauseButtonImageList;
            }

            this.isPlaying = !this.isPlaying;

            ToggleSettingsForPlayCommon( enableFlag );

            // Apart from the common set, only the preview button is switched here, so preview is
            // unavailable during playback.
            this.previewButton.Enabled = enableFlag;

            this.playButton.Refresh();
            // The play button itself is always enabled again, because playButton_Click disables it
            // while a click is handled.
            this.playButton.Enabled = true;
        }

        // ===============================================================================
        /// <summary>
        /// 再生処理を行います。
        /// </summary>
        /// <returns></returns>
        // ===============================================================================
        private Int32 Play()
        {
            Int32 iTryCount = 0;
            Int32 iRet;

            // ContStreamPlayer_Play is called again while it returns 1, with up to 10 retries 100
            // ms apart. That makes at most 11 calls and about one second of sleep on the calling
            // thread. Any other result, or a 1 left after the last retry, is returned as it is.
            while( true ) {
                iRet = ContStreamPlayer_Play( contStreamPlayerWrapper );
                if( ( iRet == 1 ) && ( iTryCount < 10 ) ) {
                    iTryCount++;
                    Thread.Sleep( 100 );
                }
                else {
                    break;
                }
            }

            return iRet;
        }

        // ===============================================================================
        /// <summary>
        /// シーク処理を行います。
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        // ===============================================================================
        private Int32 Seek( TimeSpan time )
        {
            Int32 iTryCount = 0;
            Int32 iRet;

            while( true ) {
                iRet = ContStreamPlayer_Seek( contStreamPlayerWrapper, time.Ticks );
                // A return of 1 is retried up to 10 more times, 100 ms apart, as in Play.
                if( ( iRet == 1 ) && ( iTryCount < 10 ) ) {
                    iTryCount++;
                    Thread.Sleep( 100 );
                    continue;
                }

                break;
            }

            // The play picture box is repainted after the seek, whatever the player returned.
            this.playViewPictureBox.Refresh();

            return iRet;
        }

        // ===============================================================================
        /// <summary>
        /// ポーズ操作を行います。
        /// </summary>
        /// <returns></returns>
        // ===============================================================================
        private Int32 Pause()
        {
            Int32 iRet;

            // Pausing is a single call without retries, and its result is passed back.
            iRet = ContStreamPlayer_Pause( contStreamPlayerWrapper );

            return iRet;
        }

        // ===============================================================================
        /// <summary>
        /// プレビューエリアのプレイボタン押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void playButton_Click(
                        object sender,
                        EventArgs e )
        {
            // Clicks are ignored while the button is disabled, and the button is disabled at once
            // so that a second click cannot start another pass before this one finishes.
            if( this.playButton.Enabled == false ) {
                return;
            }

            this.playButton.Enabled = false;

            Int32 iRet;

            if( this.isPlaying ) {
                // Pausing stops the timer first, then the player, and then switches the controls
                // back.
                this.playTimer.Stop();

                iRet = ContStreamPlayer_Pause( contStreamPlayerWrapper );
                ToggleSettingsForPlay();
                // With EditFrameUnit above 1, the stored seek time goes through ReviseTimeToFrame
                // with the arguments -1, EditFrameUnit / 2 and 0 and is assigned back. The player
                // is then sought to that time and paused again.
                if( this.EditFrameUnit > 1 ) {
                    TimeSpan fixedTime = ReviseTimeToFrame( this._curTimeSeek,
                        -1, this.EditFrameUnit / 2, 0 );
                    this.CurTimeSeek = fixedTime;

                    TimeSpan curTimeSeek = this.CurTimeSeek;
                    Seek( curTimeSeek );
                    Pause();
                }
            }
            else {
                // After a preview, curPlayList holds the preview list, so it is switched back to
                // allPlayList, prepared with mode 0 and sought to the current seek time. A failed
                // preparation re-enables the button and stops here.
                if( this.curPlayList != this.allPlayList ) {
                    this.curPlayList = this.allPlayList;
                    // If preparing fails, the method returns with the play button enabled again.
                    if( PrepareForPlay( ref this.curPlayList, 0 ) == false ) {
                        this.playButton.Enabled = true;
                        return;
                    }
                    TimeSpan stime = this.CurTimeSeek;
                    Seek( stime );
                }

                // A non-zero result from Play, including a 1 left after the retries, shows error
                // SCE7002, sets lastStatus to 1 and enables the button again. isPlaying is not
                // toggled, so the controls stay as they were.
                iRet = Play();
                if( iRet != 0 ) {
                    ResTools.ShowErrorMessage0(
                        this,
                        false,
                        "IDS_PLAYER_ERROR_PLAY",
                        string.Format( "SCE{0}", "7002" )
                        );
                    this.lastStatus = 1;
                    this.playButton.Enabled = true;
                }
                else {
                    // 再生を開始して再生用タイマーを開始する
                    this.playTimer.Interval = 100;
                    // The timer polls every 100 ms, and the controls switch to playing only after
                    // Play has succeeded.
                    this.playTimer.Start();
                    ToggleSettingsForPlay();
                }
            }
        }

        // ===============================================================================
        /// <summary>
        /// プレビュー時処理を切り替え、制御を行います。
        /// </summary>
        // ===============================================================================
        private void ToggleSettingsForPreview()
        {
            bool enableFlag;

            // Leaving preview, with isPreviewing true, restores allPlayList and prepares it with
            // mode 0, ignoring the result. Entering preview only changes the button images.
            if( this.isPreviewing ) {
                enableFlag = true;
                this.previewButton.ExButtonImageList = this.previewStartButtonImageList;

                this.curPlayList = this.allPlayList;
                PrepareForPlay( ref this.curPlayList, 0 );
            }
            else {
                enableFlag = false;
                this.previewButton.ExButtonImageList = this.previewStopButtonImageList;
            }

            this.isPreviewing = !this.isPreviewing;

            // While previewing, the IN and OUT buttons are hidden and the set-position and play
            // buttons are disabled, in addition to the common set.
            this.inButton.Visible = enableFlag;
            this.outButton.Visible = enableFlag;
            ToggleSettingsForPlayCommon( enableFlag );
            this.setInPosButton.Enabled = enableFlag;
            this.setOutPosButton.Enabled = enableFlag;
            this.playButton.Enabled = enableFlag;

            this.previewButton.Refresh();
            // The preview button is always enabled again, since previewButton_Click disables it
            // for the length of a click.
            this.previewButton.Enabled = true;
        }

        // ===============================================================================
        /// <summary>
        /// 再生タイマ呼び出しイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void playTimer_Tick( object sender, EventArgs e )
        {
            // While a seek button is held, ticks are skipped entirely, so neither the status nor
            // the position is read.
            if( this.seekButtonDown == true ) {
                //Labelの時間テキストを更新しないならここで処理を抜けてよい
                return;
            }

            Int32 iRet;
            UInt32 playingStatus = (UInt32)PlayerStatus.PLAYER_STS_NONE;
            UInt32 eos = 0;

            // ステータス状態取得
            iRet = ContStreamPlayer_GetPlayingStatus( contStreamPlayerWrapper, ref playingStatus, ref eos );
            // If the status query fails, the tick ends and the timer keeps running, so the next
            // tick tries again.
            if( iRet != 0 ) {
                return;
            }

            // Any status other than playing stops the timer and toggles whichever of play and
            // preview is active, checking each flag on its own. It then moves the seek position
            // back to 0 with a seek and a pause.
            if( playingStatus != (UInt32)PlayerStatus.PLAYER_STS_PLAYING ) {
                // タイマーを止める
                this.playTimer.Stop();

                // 再生中なら再生ボタンの設定変更処理を行う
                if( this.isPlaying == true ) {
                    ToggleSettingsForPlay();
                }
                // プレビュー中ならプレビューボタンの設定変更処理を行う
                if( this.isPreviewing == true )
                {
                    ToggleSettingsForPreview();
                }

                this.CurTimeSeek = TimeSpan.Zero;
                TimeSpan curTimeSeek = this.CurTimeSeek;
                Seek( curTimeSeek );
                Pause();
            }
            else {
                long frameInfo = 0;
                short listNo = 0;
                long pts = 0;
                _SYSTEMTIME d = new _SYSTEMTIME();

                //現在のPTSを取得
                iRet = ContStreamPlayer_GetFramePtsAndListNo( contStreamPlayerWrapper,
                    ref frameInfo, ref listNo, ref pts, ref d );
                // If the PTS query fails, the tick ends without moving the seek position.
                if( iRet != 0 ) {
                    return;
                }

                TimeSpan framePtsTime = new TimeSpan( pts );
                // listNo indexes curPlayList, so it has to stay within the list that the player
                // was prepared with.
                TimeSpan playTimeFix = new TimeSpan( this.curPlayList[listNo].startTime ) - this.sceneList[curPlayList[listNo].sceneNo].startTime_Scene;
                // The video position is the scene's start in the whole video, plus the play
                // entry's offset inside that scene (its stream start minus the scene's), plus the PTS
                // reported within that entry. For example, a scene start of 10 s, an entry offset of
                // 2 s and a PTS of 0.5 s give
                // 12.5 s.
                TimeSpan playingPosTime = this.sceneList[curPlayList[listNo].sceneNo].startTime_Video +
                                                playTimeFix + framePtsTime;

                this.playingPosTime = playingPosTime;
                // The computed time is clamped to lastFrameTime, so the seek position never goes
                // past the last frame.
                if( this.playingPosTime > this.lastFrameTime )
                {
                    // 計算上の終了時間が超えた場合
                    this.playingPosTime = this.lastFrameTime;
                }

                // 再生位置をシーク位置に設定し、トラックバー位置とテキスト表示を更新
                SetInOutTime( this.playingPosTime, 0xFFFFFEFFu, null, 0, null, 0 );

                // 再描画要求
                this.inOutSelectAreaCenterBarCenterPanel.Refresh();
            }
        }

        // ===============================================================================
        /// <summary>
        /// プレビューボタン押下時のイベントです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        // ===============================================================================
        private void previewButton_Click(
                        object sender,
                        EventArgs e )
        {
            String errtag = null;

            if( this.previewButton.Enabled == false )
            {
                return;
            }
            // A preview needs at least one selected section. With numSelected at 0 or below, the
            // error text depends on EditType, and the method returns before the button is
            // disabled.
            if( this.numSelected <= 0 )
            {
                if( this.EditType == VideoClip.SelectType.Saved )
                {
                    errtag = "IDS_EDT_ERR_NO_SAVE_AREA";
                }
                else
                {
                    errtag = "IDS_EDT_ERR_NO_DELETE_AREA";
                }

                ResTools.ShowErrorMessage0(
                    this,
                    false,
                    errtag,
                    string.Format( "SCE{0}", "7254" )
                    );

                return;
            }

            this.previewButton.Enabled = false;

            Int32 iRet;

            if( this.isPreviewing )
            {
                // Stopping the preview stops the timer, then the player, then switches the
                // controls; ToggleSettingsForPreview also switches curPlayList back to allPlayList
                // and prepares it.
                this.playTimer.Stop();

                iRet = Pause();
                ToggleSettingsForPreview();
                // With EditFrameUnit above 0, the stored _curTimeSeek is assigned back through the
                // CurTimeSeek property. The player is then sought to that time and paused.
                if( EditFrameUnit > 0 ) {
                    CurTimeSeek = _curTimeSeek;
                }
                TimeSpan curtime = CurTimeSeek;
                Seek( curtime );
                Pause();
            }
            else
            {
                // A preview list is built only while curPlayList still holds allPlayList, and a
                // preview list that is already current is used again. It is prepared with mode 1,
                // which also fills shortestDuration.
                if( this.curPlayList == this.allPlayList ) {
                    long shortestDuration = long.MaxValue;
                    this.curPlayList = null;

                    if( PrepareForPlay( ref this.curPlayList, 1, ref shortestDuration ) == false ) {
                        // If preparation fails, allPlayList is restored and the button is enabled
                        // again.
                        this.curPlayList = this.allPlayList;
                        this.previewButton.Enabled = true;
                        return;
                    }
                    // A shortest section of 1 s or less only triggers a warning; the preview
                    // still goes ahead.
                    if( shortestDuration <= TimeSpan.TicksPerSecond ) {
                        // 最小再生時間のチェックエラー
                        ResTools.ShowErrorMessage1(
                            this,
                            false,
                            "IDS_EDT_ERR_TOO_SHORT_CLIP",
                            string.Format( "SCE{0}", "7294" ),
                            1 );
                    }
                    Pause();
                }
                // isEditChanged is cleared, and the player is always sought to 0 before it plays.
                this.isEditChanged = false;
                Seek( TimeSpan.Zero );
                iRet = Play();
                // A failed start shows error SCE7426, sets lastStatus to 1 and enables the button
                // again. isPreviewing is left unchanged, and curPlayList keeps the preview list.
                if( iRet != 0 ) {
                    ResTools.ShowErrorMessage0(
                        this,
                        false,
                        "IDS_PLAYER_ERROR_PLAY",
                        string.Format( "SCE{0}", "7426" )
                        );
                    this.lastStatus = 1;
                    this.previewButton.Enabled = true;
                }
                else {
                    // 再生を開始して再生用タイマーを開始する
                    this.playTimer.Interval = 100;
                    // On success the timer polls every 100 ms, and the controls switch to preview
                    // mode.
                    this.playTimer.Start();
                    ToggleSettingsForPreview();
                }
            }
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す。
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        // ===============================================================================
        private LinkedListNode<VideoClip> SearchClip( TimeSpan time )
        {
            // The default search treats a clip's end time as outside the clip.
            LinkedListNode<VideoClip> clipNode = SearchClip( time, false );
            return clipNode;
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す。
        /// </summary>
        /// <param name="time"></param>
        /// <param name="includeEndTime" ></param>
        /// <returns></returns>
        // ===============================================================================
        private LinkedListNode<VideoClip> SearchClip
            ( TimeSpan time,
              bool includeEndTime )
        {
            LinkedListNode<VideoClip> returnnode = null;
            VideoClip videoClip = null;
            VideoClip foundClip = null;
            foundClip = null;

            // The spans are checked from the head of editList, and the first match wins. With
            // includeEndTime the end is included: a clip at 10 s lasting 5 s matches 15 s only in
            // this branch. A time on the border of two adjacent clips then matches the earlier
            // clip, while the half-open branch gives the later one.
            if( includeEndTime )
            {
                for( returnnode = this.editList.First;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    foundClip = returnnode.Value;
                    if( ( foundClip.startTime_Video <= time ) &&
                        ( time <= ( foundClip.startTime_Video + foundClip.duration ) ) )
                    {
                        break;
                    }
                }
            }
            else
            {
                for( returnnode = this.editList.First;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    videoClip = returnnode.Value;
                    if( ( videoClip.startTime_Video <= time ) &&
                        ( ( time ) < ( videoClip.startTime_Video + videoClip.duration ) ) )
                    {
                        break;
                    }
                }
            }

            // returnnode is null when the loop ran off the end, so a time with no match returns
            // null.
            return returnnode;
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す
        /// シーンの終一致も対象
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        // ===============================================================================
        private LinkedListNode<VideoClip> SearchClipWithEndTime( TimeSpan time )
        {
            return this.SearchClip( time, true );
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す。
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="videoClipNode1"></param>
        /// <param name="time2"></param>
        /// <param name="videoClipNode2"></param>
        // ===============================================================================
        private void SearchClips
            ( TimeSpan time1,
              ref LinkedListNode<VideoClip> videoClipNode1,
              TimeSpan time2,
              ref LinkedListNode<VideoClip> videoClipNode2 )
        {
            this.SearchClips( time1, ref videoClipNode1,
                time2, ref videoClipNode2,
                false );
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す。
        /// 2つ目の検索は1つ目で見つかったクリップから行う。
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="videoClipNode1"></param>
        /// <param name="time2"></param>
        /// <param name="videoClipNode2"></param>
        /// <param name="includeEndTime" ></param>
        // ===============================================================================
        private void SearchClips
            ( TimeSpan time1,
              ref LinkedListNode<VideoClip> videoClipNode1,
              TimeSpan time2,
              ref LinkedListNode<VideoClip> videoClipNode2,
              bool includeEndTime )
        {
            LinkedListNode<VideoClip> returnnode = null;
            VideoClip videoClip1 = null;
            VideoClip videoClip2 = null;
            VideoClip foundClip1 = null;
            VideoClip foundClip2 = null;
            foundClip1 = null;
            foundClip2 = null;
            // Both outputs are reset to null first, so a time with no match leaves null.
            videoClipNode1 = null;
            videoClipNode2 = null;

            if( includeEndTime )
            {
                for( returnnode = this.editList.First;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    foundClip1 = returnnode.Value;
                    if( ( foundClip1.startTime_Video <= time1 ) &&
                        ( time1 <= ( foundClip1.startTime_Video + foundClip1.duration ) ) )
                    {
                        videoClipNode1 = returnnode;
                        break;
                    }
                }

                // The second search resumes at the node found for time1, including that node, so
                // time2 is matched only in that clip or a later one. If time1 had no match,
                // returnnode is already null and this loop does not run.
                for( ;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    foundClip2 = returnnode.Value;
                    if( ( foundClip2.startTime_Video <= time2 ) &&
                        ( time2 <= ( foundClip2.startTime_Video + foundClip2.duration ) ) )
                    {
                        videoClipNode2 = returnnode;
                        break;
                    }
                }
            }
            else
            {
                for( returnnode = this.editList.First;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    videoClip1 = returnnode.Value;
                    if( ( videoClip1.startTime_Video <= time1 ) &&
                        ( time1 < ( videoClip1.startTime_Video + videoClip1.duration ) ) )
                    {
                        videoClipNode1 = returnnode;
                        break;
                    }
                }

                // The half-open branch chains the two searches the same way, so a time2 that lies
                // in a clip before time1's clip is not found.
                for( ;
                     returnnode != null;
                     returnnode = returnnode.Next )
                {
                    videoClip2 = returnnode.Value;
                    if( ( videoClip2.startTime_Video <= time2 ) &&
                        ( time2 < ( videoClip2.startTime_Video + videoClip2.duration ) ) )
                    {
                        videoClipNode2 = returnnode;
                        break;
                    }
                }
            }
        }

        // ===============================================================================
        /// <summary>
        /// このTimeSpanが含まれているシーン時間範囲のVideoClipを探す
        /// シーンの終一致も対象
        /// </summary>
        /// <param name="time1"></param>
        /// <param name="videoClipNode1"></param>
        /// <param name="time2"></param>
        /// <param name="videoClipNode2"></param>
        // ===============================================================================
        private void SearchClipsWithEndTime
            ( TimeSpan time1,
              ref LinkedListNode<VideoClip> videoClipNode1,
              TimeSpan time2,
              ref LinkedListNode<VideoClip> videoClipNode2 )
        {
            this.SearchClips( time1, ref videoClipNode1,
                   time2, ref videoClipNode2, true );
        }

        // ===============================================================================
        /// <summary>
        /// 指定された時間間のクリップを調べ、OKかNGが返す
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="selectType"></param>
        /// <returns>0:正常 -1:開始位置不一致 -2:終了位置不一致 -3:選択種別混在</returns>
        // ===============================================================================
        private Int32 CheckSelectType(
                       TimeSpan startTime,
                       TimeSpan endTime,
                       ref VideoClip.SelectType selectType )
        {
            LinkedListNode<VideoClip> startNode = null;
            LinkedListNode<VideoClip> checkNode = null;
            VideoClip videoClip = null;
            TimeSpan clipEndTime;
            VideoClip.SelectType firstSelectType;

            //開始時刻と一致するクリップを探す
            startNode = this.editList.First;
            // The early -1 exit treats editList as ordered by startTime_Video: once a clip starts
            // after startTime, no later clip is checked for an exact start.
            while( startNode != null )
            {
                TimeSpan clipStartTime = startNode.Value.startTime_Video;
                if( clipStartTime > startTime )
                {
                    return -1;
                }
                if( clipStartTime == startTime )
                {
                    break;
                }
                startNode = startNode.Next;
            }
            // startTime must equal the start of some clip, and running off the list also gives -1.
            if( startNode == null )
            {
                return -1;
            }

            //終了時刻まで同じ選択種別か調べる
            firstSelectType = startNode.Value.selectType;
            // From that clip on, every clip must share its select type, or -3 is returned.
            for( checkNode = startNode;
                 checkNode != null;
                 checkNode = checkNode.Next )
            {
                videoClip = checkNode.Value;
                if( videoClip.selectType != firstSelectType )
                {
                    return -3;
                }
                // A clip's end is taken as its end less one frame of its scene, passed through
                // ReviseTimeToFrame. For example, with 0.5 s frames and two Saved clips at 0 s and
                // 4 s, each lasting 4 s, the ends are 3.5 s and 7.5 s if ReviseTimeToFrame keeps
                // them. A range from 0 s to 7.5 s then returns 0 with Saved, while an end of 5 s
                // returns -2 at the second clip.
                clipEndTime = ReviseTimeToFrame( videoClip.startTime_Video + videoClip.duration -
                                                 this.sceneList[videoClip.sceneNo].timeOfOneFrame );
                if( clipEndTime > endTime )
                {
                    return -2;
                }
                if( clipEndTime == endTime )
                {
                    break;
                }
            }
            // Running out of clips before any end equals endTime also returns -2.
            if( checkNode == null )
            {
                return -2;
            }

            // selectType is written only on success, and on any error it keeps the caller's value.
            selectType = firstSelectType;
            return 0;
        }

        // ===============================================================================
        /// <summary>
        /// 編集行為を行う
        /// </summary>
        /// <param name="separateTime"></param>
        /// <param name="iisType"></param>
        /// <returns></returns>
        // ===============================================================================
        private LinkedListNode<VideoClip> SeparateClip
            (
            TimeSpan separateTime,
            Enum iisType
            )
        {
            LinkedListNode<VideoClip> clipNode1 = null;

            // The clip is found with the half-open search, so a time at a clip's end belongs to
            // the next clip. When no clip contains the time, null is returned and the node
            // overload is not called.
            clipNode1 = SearchClip( separateTime );
            if( clipNode1 == null )
            {
                return null;
            }
            return SeparateClip( clipNode1, separateTime, iisType );
        }
    }
}
