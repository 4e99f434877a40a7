// Members the editor calls but the decompiled tree lacks. The property backing fields and the
// title-bar drag, closing and disposal are complete; the rest are minimal bodies that later steps
// fill in: "media engine" marks calls into the (absent) media engine, "editor logic" the editor's
// own loading/selection/saving code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public unsafe partial class SceneCutEditor
    {
        /// <summary>HRESULT E_NOTIMPL: what media-engine calls return until the engine is wired.</summary>
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        // Backing fields of the properties in SceneCutEditor.3.cs.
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

        private void InitializeMemberParameter()
        {
            // editor logic: filled in by the loading step
            sceneList = new List<Scene>();
            editList = new LinkedList<VideoClip>();
            allPlayList = new List<PlayTime>();
            curPlayList = allPlayList;
            lastFrameTime = new TimeSpan(1);
        }

        private void ResetInputFile()
        {
            // editor logic: filled in by the loading step
        }

        // ---- Selection ----

        /// <summary>Rebuilds the edit list after a selection change; returns the selected clip count.</summary>
        private int ReconstructEditList(ref int numSavedRange)
        {
            // editor logic: filled in by the selection step
            numSavedRange = 0;
            return 0;
        }

        private void SetTotalPlayAndDeleteTime()
        {
            // editor logic: filled in by the selection step
        }

        private void SelectALLOkNg(bool ok)
        {
            // editor logic: filled in by the selection step
        }

        // ---- Saving ----

        private bool CheckMinSaveDuration(List<PlayTime> playList, int minSec, ref long total100ns)
        {
            // editor logic: filled in by the saving step
            total100ns = 0;
            return false;
        }

        private int CreatePlaylistContFile(string path, List<PlayTime> playList)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }

        // ---- Playing ----

        private bool PrepareForPlay(ref List<PlayTime> playList, uint type)
        {
            long shortest = 0;
            return PrepareForPlay(ref playList, type, ref shortest);
        }

        private bool PrepareForPlay(ref List<PlayTime> playList, uint type, ref long shortest100ns)
        {
            // media engine: wired in the loading step
            return false;
        }

        private void SetPlayWindowPos()
        {
            // media engine: wired in the loading step
        }

        private int ContStreamPlayer_Play(CContStreamPlayerWrapper* player)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }

        private int ContStreamPlayer_Pause(CContStreamPlayerWrapper* player)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }

        private int ContStreamPlayer_Seek(CContStreamPlayerWrapper* player, long ticks)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }

        private int ContStreamPlayer_GetPlayingStatus(CContStreamPlayerWrapper* player, ref uint status, ref uint eos)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }

        private int ContStreamPlayer_GetFramePtsAndListNo(CContStreamPlayerWrapper* player, ref long frameInfo, ref short listNo, ref long pts100ns, ref _SYSTEMTIME time)
        {
            // media engine: wired in the loading step
            return E_NOTIMPL;
        }
    }

    public partial class SaveDialog
    {
        /// <summary>Writes the ranges to the output folder; 0 ok, else the error kept in endState.</summary>
        private int SaveFile(ExBackgroundWorker worker, DoWorkEventArgs e)
        {
            // media engine: wired in the loading step
            return unchecked((int)0x80004001);
        }
    }
}
