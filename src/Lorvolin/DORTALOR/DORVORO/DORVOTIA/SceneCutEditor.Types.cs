/*
 * Sets up the nested types the scene cut editor form uses for its clips: a double-buffered panel
 * that shows one clip's thumbnail with a small icon laid over it, the clip constructor and its two
 * status enums, and a record holding a scene number, start and end times and an image. Each
 * VideoClip builds its own ThumbnailPanel and links it back to itself, so panel and clip refer to
 * each other. The panel constructor looks up the open form named SceneCutEditor and routes paint
 * and mouse events from the panel, its picture box and its icon box to that form's handlers.
 * Because of that lookup, a clip can only be created while that form is open.
 */
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.DORTALOR.Core.MediaOrchestra.Clips;
using Lorvolin.DORTALOR.Core.MediaOrchestra.ContentInformation;
using Lorvolin.DORTALOR.Core.ContentInformation;
using Lorvolin.DORTALOR.Core.Common;
using Lorvolin.DORTALOR.Core.MediaOrchestra;
using Lorvolin.DORTALOR.Core.Helper.Video.Player;
using Lorvolin.DORTALOR.PHIS.Utility.Image;
using Lorvolin.DORTALOR.PHIS.Utility.CoreException;
using Lorvolin.DORTALOR.ApplicationCommon;
using Lorvolin.DORTALOR.Core.Helper.Video;
using Lorvolin.DORTALOR.UIDC.Common.CommonTools;
using Lorvolin.DORTALOR.UIDC.Common;
using Lorvolin.DORTALOR.UIDC.Thumbnail.Components;
using Lorvolin.DORTALOR.Core.Common.Spec;
using Lorvolin.DORTALOR.UIDC.Common.Components.LanguageManagement;
using Lorvolin.DORTALOR.Core.Common.Clips;
using Lorvolin.DORTALOR.Core.Helper.CommonLibrary;
using Lorvolin.DORTALOR.UIDC.Common.Components.Communication.IPC;
using Lorvolin.DORTALOR.DORVORO.NameSpaces;
using Lorvolin.DORTALOR.UC.PLD;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    /// <summary>
    /// ˴¤Íçë¼ú·ŤÍÄČ[ťçĚť{fB
    /// </summary>

    public partial class SceneCutEditor : ExForm
    {
        #region NX
        /// <summary>
        /// ƒNƒŠƒbƒv‚đ•\Ž¦‚·‚éƒpƒlƒ‹
        /// </summary>
        public class ThumbnailPanel : DoubleBufferingPanel
        {
            /// <summary>
            /// ƒNƒŠƒbƒvƒIƒuƒWƒFƒNƒg
            /// </summary>
            public VideoClip clip;
            /// <summary>
            /// ƒŒƒCƒAƒEƒgƒpƒlƒ‹‚É’Ç‰Á‚³‚ê‚Ä‚¢‚é‚©
            /// </summary>
            public bool addedToLayoutPanel;
            /// <summary>
            /// ƒTƒ€ƒlƒCƒ‹‰ć‘śƒŠƒXƒgƒ{ƒbƒNƒX
            /// </summary>
            public PictureBox pictureBox;
            /// <summary>
            /// ƒTƒ€ƒlƒCƒ‹ƒAƒCƒRƒ“ƒ{ƒbƒNƒX
            /// </summary>
            public PictureBox iconPictureBox;

            public ThumbnailPanel()
                : base()
            {
                // Turns on buffered drawing before any child controls are added.
                this.DoubleBufferEnabled = true;

                //
                // pictureBox
                //
                this.pictureBox = new System.Windows.Forms.PictureBox();
                // The picture box is the panel's only direct child; the icon box is added to the
                // picture box instead.
                this.Controls.Add(this.pictureBox);

                this.pictureBox.BackColor = System.Drawing.Color.Black;
                // At (6,10) with size 144x114 the picture box ends at x 150 and y 124, leaving 6
                // pixels to the right and 15 below inside the 156x139 panel set further down.
                this.pictureBox.Location = new System.Drawing.Point(6, 10);
                this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
                this.pictureBox.Name = "";
                this.pictureBox.Size = new System.Drawing.Size(144, 114);
                // CenterImage draws the thumbnail at its own size in the middle of the box, so an
                // image larger than 144x114 is clipped at the edges rather than scaled.
                this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                this.pictureBox.TabIndex = 0;
                this.pictureBox.TabStop = false;

                //
                // iconPictureBox
                //
                this.iconPictureBox = new System.Windows.Forms.PictureBox();
                // Adding the icon box to the picture box makes its location relative to the
                // picture box and lets its transparent background show the picture box behind it.
                pictureBox.Controls.Add(iconPictureBox);

                this.iconPictureBox.BackColor = System.Drawing.Color.Transparent;
                // At (120,90) with size 24x24 the icon ends at (144,114), exactly the picture
                // box's bottom-right corner.
                this.iconPictureBox.Location = new System.Drawing.Point(120, 90);
                this.iconPictureBox.Margin = new System.Windows.Forms.Padding(0);
                this.iconPictureBox.Name = "";
                this.iconPictureBox.Size = new System.Drawing.Size(24, 24);
                this.iconPictureBox.TabIndex = 0;
                this.iconPictureBox.TabStop = false;

                //
                // thumbnailPanel
                //
                this.Name = "";
                this.Location = new System.Drawing.Point(0, 0);
                this.Margin = new System.Windows.Forms.Padding(0);
                // This size must keep enclosing the picture box bounds; anything below 150x124
                // cuts off the thumbnail.
                this.Size = new System.Drawing.Size(156, 139);
                this.TabIndex = 0;

                // Starts false because the constructor never places the panel in a layout panel.
                this.addedToLayoutPanel = false;

                #region Eventϊ•t‚
                // The form is found by its Name among the application's open forms; if none
                // matches, the as-cast gives null and the first handler hookup below throws a
                // NullReferenceException.
                SceneCutEditor parentForm = System.Windows.Forms.Application.OpenForms["SceneCutEditor"] as SceneCutEditor;

                // Panel, picture box and icon box each get their own handler set on the form, so a
                // click on the icon reaches only the icon handlers, since WinForms mouse events do
                // not pass up to the parent control.
                this.Paint += new System.Windows.Forms.PaintEventHandler(parentForm.thumbnailPanel_Paint);
                this.MouseDown += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPanel_MouseDown);
                this.MouseMove += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPanel_MouseMove);
                this.MouseUp += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPanel_MouseUp);

                this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPictureBox_MouseDown);
                this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPictureBox_MouseMove);
                this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailPictureBox_MouseUp);
                this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(parentForm.thumbnailPictureBox_Paint);

                this.iconPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailIconPictureBox_MouseDown);
                this.iconPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailIconPictureBox_MouseMove);
                this.iconPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(parentForm.thumbnailIconPictureBox_MouseUp);
                this.iconPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(parentForm.thumbnailIconPictureBox_Paint);
                #endregion
            }
        }

        /// <summary>
        /// ƒNƒŠƒbƒv‚đˆµ‚¤ƒNƒ‰ƒX
        /// </summary>
        public partial class VideoClip
        {
            /// <summary>
            /// īsíľ
            /// </summary>
            public enum IISType
            {
                /// <summary>
                /// Values are explicit, so reordering members keeps the stored numbers: 0 is None,
                /// 1 is GOOD and every NG_ member is negative, from -1 to -7, so the sign alone
                /// separates GOOD from the NG_ kinds.
                /// </summary>
                None = 0,
                /// <summary>
                /// ˝Na | ‚Ń
                /// </summary>
                NG_Pinboke = -4,
                /// <summary>
                /// ˝Na |śoŰě½s
                /// </summary>
                NG_Pan = -3,
                /// <summary>
                /// ˝Na | ˝Xćµ
                /// </summary>
                NG_Jimen = -2,
                /// <summary>
                /// ˝Na |ŁŁŮüü
                /// </summary>
                NG_Gyakou = -1,
                /// <summary>
                /// ́Ă
                /// </summary>
                GOOD = 1,
                /// <summary>
                /// ˝Na | ˝K
                /// </summary>
                NG_Tebure = -5,
                /// <summary>
                /// ˝Na | č½·
                /// </summary>
                NG_Teishoudo = -6,
                /// <summary>
                /// ˝Na | Šž­
                /// </summary>
                NG_Tilt = -7,
            }

            /// <summary>
            /// ČIšÔÄ[^Cv
            /// </summary>
            public enum SelectType
            {
                /// <summary>
                /// vó
                /// </summary>
                NotSelected = 0, None = NotSelected,
                /// <summary>
                /// Ši+]
                /// </summary>
                Saved = 1,
                /// <summary>
                /// čí
                /// </summary>
                Deleted = -1,
            }

            public VideoClip()
            {
                this.visible = true;
                this.focused = false;
                // A new clip starts visible and unfocused, with IISType.None and
                // SelectType.NotSelected, which both have the value 0.
                this.iisType = IISType.None;
                this.selectType = SelectType.NotSelected;
                this.selectConnection = 0;
                // Every clip owns a new panel, so building a VideoClip needs the same open form as
                // ThumbnailPanel.
                this.thumbnailPanel = new ThumbnailPanel();
                // A handler that receives the panel as its event sender can reach the clip through
                // this field.
                this.thumbnailPanel.clip = this;
                // Both frame images stay null until they are assigned, so code that reads them
                // must allow for null.
                this.firstFrameImage = null;
                this.lastFrameImage = null;
            }
        }
        #endregion

        #region čĚĂäé«ŚŞ
        /// <summary>
        /// čŽ¨ĚçXl
        /// </summary>
        private class PlayTime
        {
            /// <summary>
            /// V[ԍ
            /// </summary>
            public int sceneNo;
            /// <summary>
            /// čŽ¨ĚŤÜßÔ
            /// </summary>
            public long startTime;
            /// <summary>
            /// čŽ¨Ě˝ÜŞ
            /// </summary>
            public long endTime;
            /// <summary>
            /// ¸œŞĚąŤÉŠ¦é‰ć‘ś
            /// </summary>
            public Image image;

            /// <summary>
            /// Leaves every field at its default (sceneNo 0, both times 0 and image null), so
            /// callers fill them in after construction.
            /// </summary>
            public PlayTime()
            {
            }
        }

        /// <summary>
        /// ˝}EXĚvd[gđňß˝±ÚŻWűüXái/űü»He)
        /// </summary>
        private delegate void Delegate_ToggleMouseCursorToWait();
        #endregion
    }
}
