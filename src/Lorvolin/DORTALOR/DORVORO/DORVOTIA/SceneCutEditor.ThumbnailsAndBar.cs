/*
 * Drives the thumbnail strip and the In/Out selection bar of the scene cut editor: it maps the
 * scroll lever to thumbnail scrolling, turns a rubber-band drag over the thumbnails into focused
 * clips and an In/Out range, and keeps the seek, In and Out buttons and the bar painting in step
 * with CurTimeSeek, CurTimeIn and CurTimeOut. Bar pixels and timeline times are converted in both
 * directions by Conv_Virtual2Real and Conv_Real2Virtual, scaled by the bar width and
 * lastFrameTime. Mouse events on a thumbnail's icon, picture box and panel are shifted into parent
 * coordinates and passed upward until they reach the thumbnail area handlers. The drag handlers
 * depend on the order MouseDown (sets a "down" flag and a start point), Move (acts only while that
 * flag is set), MouseUp (clears the flag and commits through SetInOutTime). The clips come from
 * the linked list editList, and each one indexes its scene in sceneList by sceneNo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using MediaOrchestra;

using Lorvolin.Core.Helper.MakerPrivateCli;
using Lorvolin.Core.Helper.IISHilightHelper;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
  /// <summary>
  /// シーンカットメニューのツリーロジックを記述します。
  /// </summary>
  public partial class SceneCutEditor : ExForm
  {
    #region "イベントハンドラ"

    /// <summary>サムネイルエリアのスクロールレバーを移動したときに実行されます。</summary>
    private void thumbnailAreaScrollBarLeverButton_Move(object sender, EventArgs e)
    {
      /// <<処理概要>>
      /// 1). スクロールレバーの位置から、サムネイルの仮想表示領域の着目位置を算出する。
      /// 2). サムネイルエリアのExControlのScrollByPixelAt()メソッドを呼ぶ。
      /// 
      /// ※サムネイルエリアのスクロールレバーが動いたら、
      /// 　サムネイルエリアが動くのではなく、その逆。
      /// 　スクロールレバーを右に動かす＝サムネイルエリアが右寄せで表示される＝
      /// 　サムネイルエリアが左にスクロールする。

      // 何もしない
      if (scrollBarLeverDown == false)
      {
        // Move also fires whenever the lever's Location is set in code, so without this flag check
        // a position update would feed straight back into scrolling.
        return;
      }

      // Target pixel in the virtual thumbnail area: the lever's X within the bar, scaled by
      // virtual width over bar width. With lever X 50, virtual width 2000 and bar width 400, this
      // gives 50*2000/400 = 250. Multiplying before dividing stops integer division from reducing
      // small lever offsets to zero.
      int nVirtualScrollNewX;

      /// サムネイルエリア、及びスクロールレバーエリアの大きさを取得する。
      Rectangle rectThumbnailArea = this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle;
      Rectangle rectThumbnailAreaReal = this.thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle;
      int scrollBarAreaWidth = this.thumbnailScrollBarAreaCenterPanel.Width;
      Point scrollBarLeverLocation = this.thumbnailAreaScrollBarLeverButton.Location;

      /// サムネイルのAreaの着目位置を取得する。
      /// スクロールレバーの位置は、スクロールバーエリアのサイズで正規化されている。
      /// これを実際のサムネイルの表示サイズ比で拡大し、着目位置とする。
      nVirtualScrollNewX = (scrollBarLeverLocation.X * rectThumbnailArea.Width) / scrollBarAreaWidth;

      /// 計算した着目位置でサムネイルスクロールさせる。
      this.thumbnailAreaCenterExFlowLayoutPanel.ScrollByPixelAt(nVirtualScrollNewX);
    }

    /// <summary>サムネイルエリアの表示範囲が変わったときに実行されます。</summary>
    private void SetInOutSelectRange()
    {
      /// <<処理概要>>
      /// 1). サムネイルエリアの表示の左端と右端から、シーンカットのIn点、Out点の表示を決定する。

      VideoClip inClip = null;
      // The in and out clips are found by position in editList, because the panel reports
      // displayed thumbnails as indices and not as clips.
      VideoClip outClip = null;
      VideoClip clip = null;
      int inTmp = 0;
      int outTmp = 0;
      int index = 0;

      // The two ref values come back as the positions of the first and last displayed thumbnails,
      // and the loop below matches them against editList order.
      thumbnailAreaCenterExFlowLayoutPanel.GetDisplayedControlIndex(ref inTmp, ref outTmp, 52);
      if ((inTmp < 0) || (outTmp < 0))
      { 
        // A negative index means the panel reported no usable range, so the highlighted range
        // keeps its previous values.
        return;
      }

      inClip = null;
      outClip = null;
      index = 0;
      // The walk stops at outTmp, so the in clip is found only if inTmp is not greater than
      // outTmp; otherwise inClip stays null and falls back to the first clip below.
      foreach (VideoClip p in editList)
      {
        clip = p;
        if (index == inTmp)
        {
          inClip = clip;
        }

        if (index == outTmp)
        {
          outClip = clip;
          break;
        }

        index++;
      }

      if (inClip == null){
        // An index beyond the end of editList leaves a clip null, so the range widens to the first
        // or last clip and a range is still drawn.
        inClip = editList.First.Value;
      }
      if (outClip == null)
      {
        outClip = editList.Last.Value;
      }

      TimeSpan inX1 = inClip.startTime_Video;
      TimeSpan outX1= outClip.lastFrameTime_Video;
      // The range is computed in bar pixels. With a bar width of 1001, lastFrameTime 100 s, an in
      // clip starting at 20 s and an out clip whose last frame is at 39.9 s, X = 1000*20/100 = 200
      // and width = 399 - 200 + 1 = 200.
      inOutThumbnailViewX = Conv_Real2Virtual(inX1);
      inOutThumbnailViewWidth = Conv_Real2Virtual(outX1) - inOutThumbnailViewX + 1;
      // The half-button offset is applied only after the width has been taken, so the shift moves
      // the range without changing its width.
      inOutThumbnailViewX = inOutThumbnailViewX + halfInOutButuonWidth;
      inOutSelectAreaBaseTableLayoutPanel.Refresh();
    }

    private void thumbnailAreaCenterExFlowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
    {
      // Scrolling changes which thumbnails are visible, so the bar highlight is recomputed.
      SetInOutSelectRange();
    }

    private void thumbnailAreaCenterExFlowLayoutPanel_Resize(object sender, EventArgs e)
    {
      // A resize can change how many thumbnails fit, so the visible range is recomputed just as
      // after a scroll.
      SetInOutSelectRange();
    }

    private void thumbnailPanel_Paint(object sender, PaintEventArgs e)
    {
      ThumbnailPanel sndr = null;

      sndr = sender as ThumbnailPanel;

      // The focus frame is drawn 2 pixels outside the picture box on every side: bounds
      // (10,10,100,80) become (8,8,104,84), so the frame is not hidden under the child picture
      // box.
      if (sndr.clip.focused)
      {
        // フォーカス Rectangleの座標調整
        // 線はPictureBoxの外側に 2 pixels表示する。
        Rectangle rectFocusThumbnail = sndr.pictureBox.Bounds;
        rectFocusThumbnail.X -= 2;
        rectFocusThumbnail.Y -= 2;
        rectFocusThumbnail.Width += 4;
        rectFocusThumbnail.Height += 4;

        e.Graphics.DrawRectangle(this.focusPen, rectFocusThumbnail);
      }

      // 区間削除したサムネイルはが指定された場合。
      if (sndr.clip.selectType == VideoClip.SelectType.Deleted)
      {
        // Marks a deleted clip by overlaying deleteDrawBrush over the panel's full width and a
        // fixed height.
        e.Graphics.FillRectangle(this.deleteDrawBrush,
            0,
            0,
            sndr.Width,
            135);
      }
    }

    /// <summary>
    /// Child controls paint over their parent, so the panel's deleted overlay cannot cover the
    /// picture box, and the picture box paints its own overlay.
    /// </summary>
    private void thumbnailPictureBox_Paint(object sender, PaintEventArgs e)
    {
      PictureBox sndr = null;
      ThumbnailPanel pnlSndr = null;

      sndr = sender as PictureBox;

      pnlSndr = sndr.Parent as ThumbnailPanel;

      // 区間削除したサムネイルはが指定された場合。
      if (pnlSndr.clip.selectType == VideoClip.SelectType.Deleted)
      {
        Rectangle rectDrawArea = sndr.ClientRectangle;

        e.Graphics.FillRectangle(this.deleteDrawBrush, rectDrawArea);
      }
    }

    private void thumbnailIconPictureBox_Paint(object sender, PaintEventArgs e)
    {
      PictureBox sndr = null;
      ThumbnailPanel pnlSndr = null;

      sndr = sender as PictureBox;

      // The icon sits inside the picture box, which sits inside the panel, so the ThumbnailPanel
      // is the icon's grandparent.
      pnlSndr = sndr.Parent.Parent as ThumbnailPanel;

      // 区間削除したサムネイルはが指定された場合。
      if ((pnlSndr.clip.selectType == VideoClip.SelectType.Deleted)
        && (sndr.Image != null))
      {
        Rectangle rectDrawArea = sndr.ClientRectangle;

        e.Graphics.FillRectangle(this.deleteDrawBrush, rectDrawArea);
      }
    }

    /// <summary>スクロールバー領域がクリックされたときに実行されます。</summary>
    private void thumbnailScrollBarAreaCenterPanel_MouseClick(object sender, MouseEventArgs e)
    {
      /// <<処理概要>>
      /// 1). スクロールバー領域のクリック位置からクリックがレバーよりも左か右かを判断する。
      /// 2). サムネイルエリアのExControlのScrollByControl()メソッドを呼ぶ。
      /// 　　・左側がクリックされた場合　：　-2を渡す
      /// 　　・右側がクリックされた場合　：　2を渡す

      if (sceneList.Count <= 0)
      {
        // With no scenes there is nothing to scroll, and the lever is left where it is.
        return;
      }

      /// スクロールレバーの位置を取得する。
      Point scrollLeverLocation = this.thumbnailAreaScrollBarLeverButton.Location;

      // The click is compared with the lever's left edge, so a click on the lever itself counts as
      // a right-side click.
      if (e.X < scrollLeverLocation.X)
      {
        /// 領域の 左側をクリックした場合
        thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(-2);
      }
      else
      {
        /// 領域の 右側をクリックした場合
        thumbnailAreaCenterExFlowLayoutPanel.ScrollByControl(2);
      }

      // スクロールバーの位置調整
      AdjustThumbnailScrollLever();
    }

    /// <summary>スクロールレバーエリアのサイズが変更されたとき実行されます。</summary>
    private void thumbnailScrollBarAreaCenterPanel_Resize(object sender, EventArgs e)
    {
      // スクロールバーの位置を調整する関数の初めのほうで、
      // サムネイルエリアが参照されているので、Null判定が必要
      if ((this.thumbnailAreaCenterExFlowLayoutPanel != null) && (this.thumbnailScrollBarAreaCenterPanel != null) && (this.thumbnailAreaScrollBarLeverButton != null))
      {
        // スクロールバーの位置調整
        AdjustThumbnailScrollLever();
      }
    }

    /// <summary>サムネイルエリアのマウスの左ボタンが押されたとき実行されます。</summary>
    private void thumbnailAreaCenterExFlowLayoutPanel_MouseDown(object sender, MouseEventArgs e)
    {
      // 左ボタン以外は処理をしない。
      if (e.Button != MouseButtons.Left)
      {
        // Only the left button starts a rubber-band selection; the MouseUp handler applies the
        // same filter, so the down flag stays balanced.
        return;
      }

      Control thumbnailAreaControl = null;

      // The sender is either the thumbnail area itself or the parent passed in by the forwarding
      // handlers, with coordinates already converted into its client space.
      thumbnailAreaControl = sender as Control;

      this.isMouseDownInThumbailArea = true;

      // The start point is kept in screen coordinates, because DrawReversibleFrame draws in screen
      // space and SetSelectThumbnail compares the rectangle with each panel's screen rectangle.
      this.mouseDownPointInThumbailArea = thumbnailAreaControl.PointToScreen(new Point(e.X, e.Y));

      // A zero-size rectangle at the press point lets the first SetSelectThumbnail call select
      // just the thumbnail under the cursor.
      Rectangle rectThumbnail = new Rectangle(mouseDownPointInThumbailArea.X, mouseDownPointInThumbailArea.Y, 0, 0);

      this.rubberRectangleInThumbailArea = rectThumbnail;

      // シーンの選択。
      SetSelectThumbnail();
    }

    private void thumbnailAreaCenterExFlowLayoutPanel_MouseMove(object sender, MouseEventArgs e)
    {
      // Movement without a prior left-button press in the area is ignored.
      if (this.isMouseDownInThumbailArea == false)
      {
        return;
      }

      // Repainting the panel clears the reversible frame drawn by the previous move before the new
      // one is drawn.
      this.thumbnailAreaCenterExFlowLayoutPanel.Refresh();
      int x = e.X;
      int y = e.Y;
      // Clamps x so that x plus VirtualDisplayRectangle.X stays within 0 to
      // RealDisplayRectangle.Width - 1. With an offset of 0 and a real width of 800, x is held to
      // 0..799.
      if ((x + this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X) < 0)
      {
        x = -this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X;
      }
      else if ((x + this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X) >= this.thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle.Width)
      {
        x = this.thumbnailAreaCenterExFlowLayoutPanel.RealDisplayRectangle.Width - this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X - 1;
      }

      // y is held within 0 to VirtualDisplayRectangle.Height - 1, so the band cannot run above or
      // below the area.
      if (y < 0)
      {
        y = 0;
      }
      else if (y >= this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Height)
      {
        y = this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Height - 1;
      }

      // Width and height may come out negative when the drag goes left of or above the start
      // point; SetSelectThumbnail normalizes them.
      int width = 0;
      int height = 0;

      // マウス座標を画面座標に変換する。
      Point p1 = this.thumbnailAreaCenterExFlowLayoutPanel.PointToScreen(new Point(x, y));

      // 幅を決定する。
      width = (p1.X - this.mouseDownPointInThumbailArea.X) + this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.X;

      // 高さを決定する。
      height = (p1.Y - this.mouseDownPointInThumbailArea.Y) + this.thumbnailAreaCenterExFlowLayoutPanel.VirtualDisplayRectangle.Y;

      // The rectangle stays anchored at the press point, and only its size follows the mouse.
      Rectangle rectThumbnail = new Rectangle(mouseDownPointInThumbailArea.X, mouseDownPointInThumbailArea.Y, width, height);

      this.rubberRectangleInThumbailArea = rectThumbnail;

      // マウス移動で選択している色を決定する。
      Color c1 = Color.LightBlue;

      // マウスドラッグしたゴム紐の座標を描画する。
      ControlPaint.DrawReversibleFrame(this.rubberRectangleInThumbailArea, c1, FrameStyle.Dashed);

      // シーンの選択。
      SetSelectThumbnail();
    }

    /// <summary>サムネイルエリアのマウスの左ボタンが離されたとき実行されます。</summary>
    private void thumbnailAreaCenterExFlowLayoutPanel_MouseUp(object sender, MouseEventArgs e)
    {
      // 左ボタン以外は処理をしない。
      if (e.Button != MouseButtons.Left)
      {
        // Ignoring other buttons keeps a right click from ending a left-button drag.
        return;
      }

      // Clearing the flag first makes any later Move events return early.
      this.isMouseDownInThumbailArea = false;
      this.thumbnailAreaCenterExFlowLayoutPanel.Refresh();

      // An empty rectangle removes the band, so a later press starts fresh.
      Rectangle rectEmpty = new Rectangle(0, 0, 0, 0);
      this.rubberRectangleInThumbailArea = rectEmpty;

      // In、OutのPictureBoxを表示する。
      this.inViewPictureBox.Visible = true;
      this.outViewPictureBox.Visible = true;

      // 選択した範囲の更新。
      if (this.isPreviewing == false)
      {
        // The range built during the drag is committed from CurTimeIn and CurTimeOut with the flag
        // values shown, but only when not previewing.
        SetInOutTime(this.CurTimeIn, 0x100, this.CurTimeIn, 0x100, this.CurTimeOut, 0x100);
      }
    }

    /// <summary>シーンのサムネイルの選択のメイン処理。</summary>
    private void SetSelectThumbnail()
    {
      // Shiftキーを押下していなかったらフォーカスを全て解除する。
      if (this.isShiftKeyDown == false)
      {
        // Without Shift, each call starts from no focus, so the focus follows the current band;
        // with Shift, thumbnails focused earlier stay focused.
        ClearThumbnailFocus();
      }

      // 引き延ばした Rectangleワーク
      Rectangle rectSpread = new Rectangle();
      // Rectangle is a struct, so changes to this copy leave the stored band untouched.
      rectSpread = this.rubberRectangleInThumbailArea;

      /// ここから先  With and Height などがマイナスが出たら
      /// RectangleのIntersectsWithのメソッドが崩れるので
      /// 調整する
      if (rectSpread.Width < 0)
      {
        // Turns a negative size into a positive one: X 500 with Width -120 becomes X 380 with
        // Width 120, which is what IntersectsWith needs.
        rectSpread.Width = -rectSpread.Width;
        rectSpread.X = (rectSpread.X - rectSpread.Width);
      }

      if (rectSpread.Height < 0)
      {
        rectSpread.Height = -rectSpread.Height;
        rectSpread.Y = (rectSpread.Y - rectSpread.Height);
      }

      // These extremes act as markers; any intersecting clip replaces them, and if inTime stays at
      // MaxValue no clip was hit.
      TimeSpan inTime = TimeSpan.MaxValue;
      TimeSpan outTime = TimeSpan.MinValue;

      // 全のシーンを探す
      LinkedListNode<VideoClip> node = editList.First;

      while (node != null)
      {
        ThumbnailPanel pnl = node.Value.thumbnailPanel;

        Rectangle rectThumb = pnl.ClientRectangle;

        // 選択区間と交差しているか？
        Rectangle rectScrn = pnl.RectangleToScreen(rectThumb);

        if (rectScrn.IntersectsWith(rectSpread))
        {
          TimeSpan tmpIn;
          TimeSpan tmpOut;

          // The overload can widen one hit clip to its whole run of the same select type, so the
          // range below is the union of all hit runs.
          SetSelectThumbnail(node, out tmpIn, out tmpOut);

          if (tmpIn < inTime)
          {
            inTime = tmpIn;
          }
          if (tmpOut > outTime)
          {
            outTime = tmpOut;
          }
        }

        node = node.Next;
      }

      // When no thumbnail intersected the band, the current In/Out times are left as they are.
      if (inTime != TimeSpan.MaxValue)
      {
        // Inのサムネイル更新
        SetInOutTime(inTime, 0xFFFFFE7F, inTime, 0xFFFFFE7F, outTime, 0xFFFFFE7F);
      }
    }

    /// <summary>
    /// For an unselected clip, only that clip is focused and its range is start to start +
    /// duration. For any other select type, the range grows to the neighbours with the same
    /// selectType, and every clip in that run is focused. In both cases Out then becomes the time
    /// of the last frame.
    /// </summary>
    private void SetSelectThumbnail(LinkedListNode<VideoClip> videoClipNode, out TimeSpan inTime, out TimeSpan outTime)
    {
      VideoClip videoClip = null;

      LinkedListNode<VideoClip> videoClipNodeCheck;
      LinkedListNode<VideoClip> tmpClipNode;

      videoClipNodeCheck = null;
      tmpClipNode = null;
      VideoClip.SelectType arrangeSelectType;
      ThumbnailPanel thmbnlPanel = null;

      arrangeSelectType = videoClipNode.Value.selectType;
      // The branch depends on the clip's selectType: None covers the clip alone, and any other
      // type covers its whole run.
      switch (arrangeSelectType)
      {
        case VideoClip.SelectType.None:
          videoClip = videoClipNode.Value;
          // 選択したサムネイルに対して「枠」を描く
          videoClip.focused = true;
          thmbnlPanel = videoClip.thumbnailPanel;
          thmbnlPanel.Refresh();

          inTime = videoClip.startTime_Video;
          TimeSpan tmpIn = videoClip.startTime_Video + videoClip.duration;
          outTime = tmpIn;
          break;
        default:
          while (true)
          {
            // Walks back through Previous while the select type matches, to reach the first clip
            // of the run.
            videoClipNodeCheck = videoClipNode.Previous;
            if (videoClipNodeCheck == null)
            {
              break;
            }

            if (videoClipNodeCheck.Value.selectType != arrangeSelectType)
            {
              break;
            }
            videoClipNode = videoClipNodeCheck;
          }
          inTime = videoClipNode.Value.startTime_Video;

          // Walks forward from the run's first clip, focusing and repainting each clip until the
          // type changes or the list ends.
          while (videoClipNode != null)
          {
            videoClipNode.Value.focused = true;
            videoClipNode.Value.thumbnailPanel.Refresh();
            tmpClipNode = videoClipNode.Next;
            if (tmpClipNode == null)
            {
              break;
            }
            if (tmpClipNode.Value.selectType != arrangeSelectType)
            {
              break;
            }
            videoClipNode = tmpClipNode;
          }
          // videoClip ends up as the run's last clip, and the frame length used below comes from
          // its scene.
          videoClip = videoClipNode.Value;

          TimeSpan tmpOut = videoClip.startTime_Video + videoClip.duration;
          outTime = tmpOut;
          break;
      }

      // Out点は最終フレームの時刻とする。
      TimeSpan lastFrame = outTime - sceneList[videoClip.sceneNo].timeOfOneFrame;
      // Out is the end time minus one frame of the clip's scene, snapped to a frame. A clip at 10
      // s lasting 5 s, at 30 fps, gives 15 s - 1/30 s ≈ 14.967 s before snapping.
      outTime = ReviseTimeToFrame(lastFrame);
    }

    /// <summary>サムネイルエリアにあるパネルがクリックされたとき実行。</summary>
    private void thumbnailPanel_MouseDown(object sender, MouseEventArgs e)
    {
      Control control = null;

      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      // Location is the panel's offset within its parent, so adding it turns panel-relative mouse
      // coordinates into coordinates of the thumbnail area that receives the event.
      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      thumbnailAreaCenterExFlowLayoutPanel_MouseDown(control.Parent, relE);
    }

    /// <summary>サムネイルエリアにあるパネルの上をマウスが移動したとき実行。</summary>
    private void thumbnailPanel_MouseMove(object sender, MouseEventArgs e)
    {
      Control control = null;

      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      // Same conversion as MouseDown, so the drag can continue while the cursor is over a
      // thumbnail.
      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      thumbnailAreaCenterExFlowLayoutPanel_MouseMove(control.Parent, relE);
    }

    /// <summary>サムネイルエリアにあるパネルのマウスが離されたとき実行。</summary>
    private void thumbnailPanel_MouseUp(object sender, MouseEventArgs e)
    {
      Control control = null;

      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      // Same conversion again, so a release over a thumbnail still ends the drag in the area
      // handler.
      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      thumbnailAreaCenterExFlowLayoutPanel_MouseUp(control.Parent, relE);
    }

    /// <summary>サムネイルエリアにあるパネルの配下のピクチャボックスが押下されたとき実行する。</summary>
    private void thumbnailPictureBox_MouseDown(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // One step of the chain: the picture box's event goes to its parent panel, which in turn
      // passes it to the thumbnail area.
      thumbnailPanel_MouseDown(control.Parent, relE);
    }

    /// <summary>サムネイルエリアにあるパネルの配下のピクチャボックス上をマウスが移動したとき実行する。</summary>
    private void thumbnailPictureBox_MouseMove(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // The coordinates are shifted by one level before being handed to the panel's handler, which
      // shifts them again.
      thumbnailPanel_MouseMove(control.Parent, relE);
    }

    /// <summary>サムネイルエリアにあるパネルの配下のピクチャボックスのマウスが離されたとき実行する。</summary>
    private void thumbnailPictureBox_MouseUp(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // A release over the picture box reaches the area handler after two conversions.
      thumbnailPanel_MouseUp(control.Parent, relE);
    }

    /// <summary>ピクチャボックスの配下のアイコンが押下されたとき実行する。</summary>
    private void thumbnailIconPictureBox_MouseDown(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // The icon is the deepest level, so its events go up through picture box and panel, with one
      // offset added at each step.
      thumbnailPictureBox_MouseDown(control.Parent, relE);
    }

    /// <summary>ピクチャボックスの配下のアイコン上をマウスが移動したとき実行する。</summary>
    private void thumbnailIconPictureBox_MouseMove(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // The offset added here is the icon's position within its picture box.
      thumbnailPictureBox_MouseMove(control.Parent, relE);
    }

    /// <summary>ピクチャボックスの配下のアイコンのマウスが離されたとき実行する。</summary>
    private void thumbnailIconPictureBox_MouseUp(object sender, MouseEventArgs e)
    {
      Control control = null;
      control = sender as Control;

      // マウス座標が相対値なので、絶対値に直す。
      Point relP = new Point(control.Location.X + e.X, control.Location.Y + e.Y);

      MouseEventArgs relE = new MouseEventArgs(e.Button, e.Clicks, relP.X, relP.Y, e.Delta);

      // A release over the icon ends the drag in the same way as a release anywhere else in the
      // area.
      thumbnailPictureBox_MouseUp(control.Parent, relE);
    }
    #endregion

    #region "イベントハンドラ用の関数"


    /// <summary>
    /// すべてのサムネイルのフォーカスを解除するメソッドです。
    /// </summary>
    private void ClearThumbnailFocus()
    {
      foreach(VideoClip video in editList)
      {
        // Each panel is repainted so that thumbnailPanel_Paint stops drawing the focus frame.
        video.focused = false;

        // フォーカスを可視化させる。
        video.thumbnailPanel.Refresh();
      }
    }

    /// <summary>
    /// 選択したクリップにボーダ-表示、半透明表示を行います。
    /// </summary>
    /// <param name="videoClipNodeIn">In点シーンのリンクリスト配置ノード配置情報。</param>
    /// <param name="videoClipNodeOut">Out点シーンのリンクリスト配置ノード配置情報。</param>
    public void SetThumbnailSelected(LinkedListNode<VideoClip> videoClipNodeIn, LinkedListNode<VideoClip> videoClipNodeOut,VideoClip.SelectType selectType)
    {
      switch (selectType)
      {
        case VideoClip.SelectType.None:
          // Goes through the run from In to Out, both ends included, stopping past Out or at the
          // end of the list.
          while ((videoClipNodeIn != null) && (videoClipNodeIn != videoClipNodeOut.Next))
          {
            videoClipNodeIn.Value.thumbnailPanel.BackgroundImage = this.thumbnailNotSelectImage;
            videoClipNodeIn = videoClipNodeIn.Next;
          }

          break;
        default:
          if ((videoClipNodeIn == videoClipNodeOut))
          {
            // A run of one clip gets the single-selection image, not the left and right end
            // pieces.
            videoClipNodeIn.Value.thumbnailPanel.BackgroundImage = this.thumbnailSelectOneImage;
          }
          else
          {//複数シーンを区間削除、区間再生選択
            videoClipNodeIn.Value.thumbnailPanel.BackgroundImage = this.thumbnailSelectLeftImage;
            videoClipNodeIn = videoClipNodeIn.Next;
            // Middle clips between In and Out get the centre piece; the loop also stops at the end
            // of the list.
            while ((videoClipNodeIn != null) && (videoClipNodeIn != videoClipNodeOut))
            {
              videoClipNodeIn.Value.thumbnailPanel.BackgroundImage = this.thumbnailSelectCenterImage;
              videoClipNodeIn = videoClipNodeIn.Next;
            }
            videoClipNodeOut.Value.thumbnailPanel.BackgroundImage = this.thumbnailSelectRightImage;
          }
          break;
      }
    }

    #endregion

    #region "Clipのサムネイル、スクロールバー制御"


    // 現在時刻と再生リストから、再生リスト中の該当時刻を見つける関数。戻り値は、再生リスト上の時刻
    private long SearchTimeInPlayList(List<PlayTime> playList, long time)
    {
      // Turns a timeline time into a position within the play list, measured as the sum of the
      // lengths of the entries before it. Example with zero scene offsets and entries 0–100 and
      // 500–700: time 550 gives 100 + 50 = 150, and time 300 falls before the second entry and
      // gives 100.
      int i = 0;
      long listedTime=0;

      // 一致する区間を見つけたら、その時点で返却する
      for (i = 0; i < playList.Count; i++)
      {
        // The entries hold stream times: the time is taken into the stream of this entry's scene.
        long streamTime = time - sceneList[playList[i].sceneNo].startTime_Video.Ticks + sceneList[playList[i].sceneNo].startTime_Scene.Ticks;
        // 探す時刻が、始端点より前の場合
        if (streamTime < playList[i].startTime)
        {
          // A time falling in a gap before this entry snaps to the start of the entry.
          return listedTime;
        }

        // 一致する区間を見つけた場合
        if ((playList[i].startTime <= streamTime) && (streamTime < playList[i].endTime))
        {
          return listedTime + (streamTime - playList[i].startTime);
        }

        // 見つからなかった区間の長さを加算して次の区間を探しにいく
        listedTime = listedTime + (playList[i].endTime - playList[i].startTime);
      }

      // 見つからなかった場合は最後の区間の始端を返す
      return listedTime - (playList[playList.Count - 1].endTime - playList[playList.Count - 1].startTime);
    }
    #endregion

    #region "In Out ポイント制御"

    private void seekButton_Move(object sender, EventArgs e)
    {
      ExButtonControl2 button = null;

      // ボタンを押下していなかったら無処理
      if (seekButtonDown == false)
      {
        // Move also fires when the button is moved in code; only a press makes it a user seek.
        return;
      }

      button = sender as ExButtonControl2;

      // シークボタンの中心位置は、シークボタンの中央が
      // 仮想表示領域のどこにあるかを表すので、半分のシークボタンのサイズを足しこめばよい。
      TimeSpan spnlCenter;
      Point seekButtonloc = button.Location2; // 仮想表示領域の座標（"仮想座標"とも呼ぶ）
      // The seek time is taken at the button's centre, its virtual left edge plus half its width.
      spnlCenter = Conv_Virtual2Real(seekButtonloc.X + this.halfSeekButuonWidth);

      // シークポイントの更新
      SetInOutTime(spnlCenter, 7, null, 0, null, 0);

      // The bar and the button are repainted so the new seek point shows while dragging.
      this.inOutSelectAreaCenterBarCenterPanel.Refresh();

      this.seekButton.Refresh();
    }

    private void inButton_Move(object sender, EventArgs e)
    {
      // The Out handler can push the In button, which raises this event while only outButtonDown
      // is true, so either flag allows the update.
      if ((inButtonDown == false) && (outButtonDown == false))
      {
        return;
      }

      InOutButton button = null;
      TimeSpan stp;
      TimeSpan edp;

      button = sender as InOutButton;

      Point inOutButtonLocation = button.Location;
      // The In time comes from the button's left edge, with no half-width offset.
      stp = Conv_Virtual2Real(inOutButtonLocation.X);

      // 仮に edp に現在の位置を記録しておく。
      edp = this.CurTimeOut;

      // アウトポイントの座標とインポイントの座標を比べて
      // インポイントの座標の方が大きい場合はアウトポイントをインポイントの位置に移動する
      if (this.inButton.Location.X > this.outButton.Location.X)
      {
        Point outButtonLocation = outButton.Location;
        Point inButtonLocation = inButton.Location;
        Point newLocation = new Point(inButtonLocation.X, outButtonLocation.Y);
        // Setting outButton.Location raises outButton_Move at once, while inButtonDown is still
        // true, and that runs before the SetInOutTime call below. Out then gets the same time as
        // In, so the range never inverts.
        this.outButton.Location = newLocation;

        // Set edp.
        edp = stp;
      }

      // In、Outポイントの画像の更新。
      SetInOutTime(null, 0, stp, 7, edp, 7);

      this.inOutSelectAreaCenterBarCenterPanel.Refresh();
    }

    private void outButton_Move(object sender, EventArgs e)
    {
      if ((inButtonDown == false) && (outButtonDown == false))
      {
        return;
      }

      InOutButton button = null;
      TimeSpan stp;
      TimeSpan edp;

      button = sender as InOutButton;

      Point inOutButtonLocation = button.Location;

      // 仮に stp に現在の位置を記録しておく。
      edp = Conv_Virtual2Real(inOutButtonLocation.X);
      // Out is taken from the button; In keeps its current time unless the Out button has been
      // dragged past it.
      stp = this.CurTimeIn;

      // インポイントの座標とアウトポイントの座標を比べて
      // インポイントの座標よりアウトポイントの座標が小さい場合はインポイントをアウトポイントの位置に移動する
      if (this.inButton.Location.X > this.outButton.Location.X)
      {
        Point inButtonLocation = inButton.Location;
        Point outButtonLocation = outButton.Location;
        Point newLocation = new Point(outButtonLocation.X, inButtonLocation.Y);
        // Moving the In button raises inButton_Move within this handler, which is why
        // inButton_Move also accepts outButtonDown.
        inButton.Location = newLocation;

        // Set stp.
        stp = edp;
      }

      // In、Outポイントの画像の更新。
      SetInOutTime(null, 0, stp, 7, edp, 7);

      this.inOutSelectAreaCenterBarCenterPanel.Refresh();
    }

    /// <summary>
    /// 押下しているボタンの種類に応じた表示画像を設定します。
    /// </summary>
    /// <param name="button">操作に応じて画像を表示するボタン。</param>
    private void SetInOutImage(InOutButton button)
    {
      TimeSpan time;
      PictureBox viewPictureBox = null;

      // The In button type selects the In preview and CurTimeIn; any other type selects the Out
      // preview and CurTimeOut.
      switch (button.inOutButtonType)
      {
        case InOutButton.InOutButtonType.In:
          viewPictureBox = this.inViewPictureBox;
          time = this.CurTimeIn;
          break;
        default:
          viewPictureBox = this.outViewPictureBox;
          time = this.CurTimeOut;
          break;
      }

      SetInOutImage(viewPictureBox, time);
    }

    private unsafe void SetInOutImage(PictureBox viewPictureBox, TimeSpan time)
    {
      VideoClip video = null;
      Scene scene = null;

      // This call and the one at the end bracket the frame lookup; there is no early return
      // between them, so both always run.
      ToggleMouseCursorToWait();

      LinkedListNode<VideoClip> videoNode = null;

      // When no clip covers the time, the picture box keeps its current image.
      videoNode = SearchClip(time);
      if (videoNode != null)
      {
        video = videoNode.Value;

        // 画像を取得するシーンを選ぶ。
        scene = sceneList[video.sceneNo];

        // In点のとき
        if (time == video.startTime_Video)
        {
          // An exact In or Out time reuses the cached first or last frame image, so no frame has
          // to be decoded.
          viewPictureBox.Image = video.firstFrameImage;
        }
        // Out点のとき
        else if (time == video.lastFrameTime_Video)
        {
          viewPictureBox.Image = video.lastFrameImage;
        }
        // In,Out点以外のとき
        else
        {
          HBITMAP__* hBitmap = null;

          int rslt;

          int imgWidth = scene.imageWidth;
          int imgHeight = scene.imageHeight;

          // Converts timeline time into the scene's stream time: with scene startTime_Video 60 s,
          // startTime_Scene 5 s and time 70 s, the frame at 15 s is read.
          TimeSpan tmpTime = time - scene.startTime_Video + scene.startTime_Scene;
          time = tmpTime;
          long timeNum = time.Ticks;
          rslt = Module1.GetFrameBitmap(scene.streamInfoReaderWrapper, ref timeNum, (uint)imgWidth, (uint)imgHeight, ref hBitmap);
          // A nonzero result or a null handle shows an error with the requested time, and the old
          // image stays.
          if (rslt != 0 || hBitmap == null)
          {
            ResTools.ShowErrorMessage0(this, true, "IDS_SCAPD_ERR_THB", string.Format("SCE{0} time={1}", "5706", timeNum));
          }
          else
          {
            IntPtr hBmp = (IntPtr)hBitmap;

            // Image.FromHbitmap makes a GDI+ copy, so the GDI bitmap can be freed right after.
            viewPictureBox.Image = Image.FromHbitmap(hBmp);

            Module1.DeleteObject(hBitmap);
          }
        }
      }

      ToggleMouseCursorToWait();
    }

    private void seekButton_MouseDown(object sender, MouseEventArgs e)
    {
      this.seekButtonDown = true;

      // Playback is paused during the drag; seekButton_MouseUp seeks and resumes.
      if (this.isPlaying || this.isPreviewing)
      {
        this.Pause();
      }
    }

    private void inButton_MouseDown(object sender, MouseEventArgs e)
    {
      // This flag enables inButton_Move until inButton_MouseUp clears it.
      this.inButtonDown = true;
    }

    private void outButton_MouseDown(object sender, MouseEventArgs e)
    {
      // This flag enables outButton_Move until outButton_MouseUp clears it.
      this.outButtonDown = true;
    }

    private void seekButton_MouseUp(object sender, MouseEventArgs e)
    {
      ExButtonControl2 button = null;

      button = sender as ExButtonControl2;
      // The flag is cleared first, so a Move raised later is ignored.
      this.seekButtonDown = false;

      // 以下 Move と同じ処理
      TimeSpan spnlCenter;
      Point seekButtonLocation = button.Location2;
      spnlCenter = Conv_Virtual2Real(seekButtonLocation.X + this.halfSeekButuonWidth);

      // シークポイントの更新
      SetInOutTime(spnlCenter, 0xFFFFFFFD, null, 0, null, 0);

      // While playing or previewing, the new timeline seek time is turned into a play list
      // position, then Seek and Play resume from there.
      if (this.isPlaying || this.isPreviewing)
      {
        TimeSpan nwTime;
        long listedTime;
        TimeSpan ts;

        ts = CurTimeSeek;
        listedTime = SearchTimeInPlayList(this.curPlayList, ts.Ticks);
        nwTime = new TimeSpan(listedTime);
        this.Seek(nwTime);
        this.Play();
      }
    }

    private void inButton_MouseUp(object sender, MouseEventArgs e)
    {
      InOutButton button = null;

      button = sender as InOutButton;
      this.inButtonDown = false;

      // InのPictureBoxを表示する。
      this.inViewPictureBox.Visible = true;

      // 以下 Move と同じ処理
      TimeSpan stp;
      Point buttonLocation = button.Location;
      stp = Conv_Virtual2Real(buttonLocation.X);

      // Commits In at the release position, with Out unchanged, using the flag values shown.
      SetInOutTime(null, 0, stp, 0xFFFFFFFD, this.CurTimeOut, 0xFFFFFFFD);
    }

    private void outButton_MouseUp(object sender, MouseEventArgs e)
    {
      InOutButton button = null;

      button = sender as InOutButton;
      this.outButtonDown = false;

      // OutのPictureBoxを表示する。
      this.outViewPictureBox.Visible = true;

      // 以下 Move と同じ処理
      TimeSpan edp;
      Point buttonLocation = button.Location;
      edp = Conv_Virtual2Real(buttonLocation.X);

      // Commits Out at the release position, with In unchanged.
      SetInOutTime(null, 0, this.CurTimeIn, 0xFFFFFFFD, edp, 0xFFFFFFFD);
    }

    // インアウトポイント指定ラインエリア上の座標を、シーン上の時刻に変換する。
    private TimeSpan Conv_Virtual2Real(int v)
    {
      // Pixel v maps to time as v * lastFrameTime / (width - 1), so the last pixel column equals
      // lastFrameTime. With width 1001 and 100 s, v 250 gives 25 s before frame snapping.
      TimeSpan tsVblMax = this.lastFrameTime;
      int nRealMax = this.inOutSelectAreaCenterBarCenterPanel.Width - 1;
      TimeSpan tsReal = new TimeSpan(v * tsVblMax.Ticks / nRealMax);

      // フレーム単位の時刻に補正する
      TimeSpan retrslt = ReviseTimeToFrame(tsReal);

      // 正しい TimeSpan かのチェック
      // 戻した TimeSpan で、再び v になるかどうかを調べて
      // 不正なら前後検索で正しい TimeSpan を探す。
      if (Conv_Real2Virtual(retrslt) == v)
      {
        // Snapping and the integer division in Conv_Real2Virtual may map the time back to a
        // neighbouring pixel, so a time is accepted only when it returns to v.
        return retrslt;
      }

      // 次の座標で探してみる
      TimeSpan tst;
      // The time for v + 1 is tried next; after snapping down to a frame it may still land on
      // pixel v.
      TimeSpan tsForw = new TimeSpan((v + 1) * tsVblMax.Ticks / nRealMax);
      tst = ReviseTimeToFrame(tsForw);
      if (Conv_Real2Virtual(tst) == v)
      {
        return tst;
      }

      // 前の座標で探してみる
      TimeSpan tsBack = new TimeSpan((v - 1) * tsVblMax.Ticks / nRealMax);
      tst = ReviseTimeToFrame(tsBack);
      if (Conv_Real2Virtual(tst) == v)
      {
        return tst;
      }

      // 前後しても、正しい TimeSpan がみあたらない場合は
      // 最初の TimeSpan を返却する
      return retrslt;
    }

    private int Conv_Real2Virtual(TimeSpan r)
    {
      // r.Ticks is long, so the product is computed in long before the truncating division and the
      // cast to int; times past lastFrameTime give pixels beyond width - 1.
      int v = (int)((this.inOutSelectAreaCenterBarCenterPanel.Width - 1) * r.Ticks / lastFrameTime.Ticks);
      return v;
    }
    #endregion


    /// <summary>インアウトポイント指定ラインエリアでマウスの左ボタンが離されたとき実行されます。</summary>
    private void inOutSelectAreaCenterBarCenterPanel_MouseUp(object sender, MouseEventArgs e)
    {
      // 再生中の場合
      if ((isPlaying == true) || (isPreviewing == true))
      {
        // During playback, a click moves the seek point and the play list position, and playback
        // keeps running.
        TimeSpan nwTime;
        TimeSpan posPt;
        long listedTime;
        TimeSpan ts;

        posPt = Conv_Virtual2Real(e.X);
        SetInOutTime(posPt, 0xFFFFFEFF, null, 0, null, 0);
        ts = CurTimeSeek;
        listedTime = SearchTimeInPlayList(curPlayList, ts.Ticks);
        nwTime = new TimeSpan(listedTime);
        this.Seek(nwTime);        
      }
      else
      {
        TimeSpan tmpstp;
        tmpstp = Conv_Virtual2Real(e.X);
        // When not playing, a click sets the seek point and may also select the clicked run.
        this.CurTimeSeek = tmpstp;

        // シーンの検索
        tmpstp = CurTimeSeek;
        LinkedListNode<VideoClip> searchnode = SearchClip(tmpstp);
        if (searchnode == null)
        {
          return;
        }

        else if (searchnode.Value.selectType == VideoClip.SelectType.None)
        {
          // A click on an unselected clip moves only the seek point.
          return;
        }

        else
        { 
          // 前後に同じ選択タイプのシーンがあるかどうか
          LinkedListNode<VideoClip> firstClipNode;
          LinkedListNode<VideoClip> lastClipNode;
          firstClipNode = null;
          lastClipNode = null;

          VideoClip.SelectType tmpSelect = searchnode.Value.selectType;
          // Finds the first and last clips of the run around the clicked clip with the same select
          // type; if either is not found, nothing changes.
          SearchLinkedThumbnail(searchnode, tmpSelect, ref firstClipNode, ref lastClipNode);

          if (firstClipNode == null)
          {
            return;
          }

          if (lastClipNode == null)
          {
            return;
          }

          // The run becomes the range: In at its first clip's start and Out at its last clip's
          // final frame.
          this.CurTimeIn = firstClipNode.Value.startTime_Video;
          this.CurTimeOut = lastClipNode.Value.lastFrameTime_Video;

          ClearThumbnailFocus();
          SetFocusThumbnail(firstClipNode, lastClipNode);
          // Focus is redrawn for the run, and the thumbnails are scrolled so the run is visible.
          ScrollToShowThumbnail(firstClipNode, lastClipNode);
        }
      }
    }

    /// <summary>
    /// インアウトポイントの選択範囲を描画のエリアをペイントするイベント。
    /// </summary>
    private void inOutSelectAreaCenterBarCenterPanel_Paint(object sender, PaintEventArgs e)
    {
      VideoClip videoClip = null;

      // シーンと編集リストチェック
      if ((sceneList.Count <= 0) || (editList.Count <= 0) || (lastFrameTime == TimeSpan.Zero))
      {
        // A zero lastFrameTime would make Conv_Real2Virtual divide by zero, so painting stops
        // here, as it does with no scenes or clips.
        return;
      }

      Panel sndr = null;

      sndr = sender as Panel;

      bool first = true;
      foreach (VideoClip video in editList)
      {
        videoClip = video;

        // A selected clip fills from its start pixel for its duration in pixels, leaving a 1-pixel
        // margin at top and bottom.
        if (videoClip.selectType != VideoClip.SelectType.None)
        {
          // 選択されたシーンの開始位置、描画範囲を決定後、描画する。
          Rectangle rectSelectArea = new Rectangle(Conv_Real2Virtual(videoClip.startTime_Video), 1,
            Conv_Real2Virtual(videoClip.duration), this.inOutSelectAreaCenterBarCenterPanel.Height - 2);
          e.Graphics.FillRectangle(this.inOuSelectBrush, rectSelectArea);
        }

        // 先頭のVideoClipの左端にはセパレータを書かない。
        if (first == true)
        {
          first = false;
          continue;          
        }

        // 選択の有無に限らない、シーンの境界線をRectangleで書く。
        int nStartX;
        nStartX = Conv_Real2Virtual(videoClip.startTime_Video);

        // Separators are 2 pixels wide and drawn after the fill, so they stay visible over a
        // selection.
        Rectangle rectSepara = new Rectangle(nStartX, 1, 2,
          this.inOutSelectAreaCenterBarCenterPanel.Height - 2);
        e.Graphics.FillRectangle(this.inOutSeparateBrush, rectSepara);
      }

      // The In and Out lines are drawn only outside preview.
      if (this.isPreviewing == false)
      {
        int nAreaWidth = this.inOutSelectAreaCenterBarCenterPanel.Width;

        // インポイントの線を描く。
        // インレバーの計算
        int nInPointX;
        TimeSpan tmpin = CurTimeIn;
        nInPointX = Conv_Real2Virtual(tmpin);

        // インレバーが再生領域からはみ出てしまう場合は、つじつまのあう位置に戻す。
        if (nAreaWidth - nInPointX < 1)
        {
          nInPointX = nAreaWidth - 1 ;
        }

        Rectangle rectInPointArea = new Rectangle(nInPointX, 0, 1,
          this.inOutSelectAreaCenterBarCenterPanel.Height);
        e.Graphics.FillRectangle(this.inPointBrush, rectInPointArea);

        // アウトレバーの計算
        int nOutPointX;
        TimeSpan tmpout = CurTimeOut;
        nOutPointX = Conv_Real2Virtual(tmpout);

        // アウトレバーが再生領域からはみ出てしまう場合は、つじつまのあう位置に戻す。
        if (nAreaWidth - nOutPointX < 1)
        {
          // Held to the last column in the same way, so the Out line stays visible.
          nOutPointX = nAreaWidth - 1;
        }

        Rectangle rectOutPointArea = new Rectangle(nOutPointX, 0, 1,
          this.inOutSelectAreaCenterBarCenterPanel.Height);
        e.Graphics.FillRectangle(this.outPointBrush, rectOutPointArea);
      }
    }
  }
}
