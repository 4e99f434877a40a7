// Saving: the editor's check before the save dialog and the upload mode's play-list
// file, and the save dialog's writing (SaveFile) through the writer glue in Module1.Save.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public unsafe partial class SceneCutEditor
    {
        /// <summary>Whether every range of the play list lasts at least minSec seconds; total100ns gets their total length.</summary>
        private bool CheckMinSaveDuration(List<PlayTime> playList, int minSec, ref long total100ns)
        {
            bool longEnough = true;
            total100ns = 0;
            foreach (PlayTime playTime in playList)
            {
                total100ns += playTime.endTime - playTime.startTime;
                if (playTime.endTime - playTime.startTime < minSec * TimeSpan.TicksPerSecond) longEnough = false;
            }
            return longEnough;
        }

        /// <summary>Writes the play list as a recording at path at once (upload mode); 0 ok.</summary>
        private int CreatePlaylistContFile(string path, List<PlayTime> playList)
        {
            List<MediaEngine.PlayRange> ranges = new List<MediaEngine.PlayRange>();
            foreach (PlayTime playTime in playList)
                ranges.Add(new MediaEngine.PlayRange((MediaEngine.Scene)Module1.EngineObject(sceneList[playTime.sceneNo].contentInfoReaderWrapper->reader), playTime.startTime, playTime.endTime));
            try { MediaEngine.ContentWriter.WritePlayList(path, ranges); }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) { return unchecked((int)0x80004005); }
            return 0;
        }
    }

    public partial class SaveDialog
    {
        /// <summary>
        /// Writes the contStrmList ranges as a new recording in outputFolder through a new content-info
        /// writer (kept for DeleteCreatedFiles), reporting progress; a cancel request stops it (e.Cancel).
        /// The file is named after the input, "name.cont", or with -p or when that is taken "name_1.cont",
        /// "name_2.cont"...; with -2 an MPD file beside it holds the hardware info. 0 ok, else the error.
        /// </summary>
        private unsafe int SaveFile(ExBackgroundWorker worker, DoWorkEventArgs e)
        {
            string name = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(firstScene.sceneFileName));
            int postfix = usePostfix ? 1 : 0;
            while (File.Exists(outputFileName = postfix == 0 ? name + ".cont" : string.Format("{0}_{1}.cont", name, postfix)))
                postfix++;
            contentInfoWriterWrapper = Module1.CreateContentInfoWriter();
            CStreamCreatorWrapper* creator = Module1.CreateStreamCreator(contentInfoWriterWrapper);
            int result;
            try {
                result = Module1.StreamCreator_Write(creator, outputFileName, contStrmList, numContStrmList,
                    percent => { worker.ReportProgress(percent); return !worker.CancellationPending; });
            } finally {
                Module1.DeleteStreamCreator(creator);
            }
            if (result == 1) {
                e.Cancel = true;
                return 0;
            }
            if (result != 0)
                return result;
            // The recording is complete: no cancel from here on.
            CancelButtonEnable(false);
            firstRealFileName = outputFileName;
            if (createMPDFile)
                File.WriteAllText(Path.ChangeExtension(outputFileName, ".mpd"), string.Format(
                    "content={0}\napplication={1}\nversion={2}.{3}\napptype={4}\nvendor={5}\n",
                    Path.GetFileName(outputFileName), hwInfoAppName, hwInfoMajorVer, hwInfoMinorVer, appType, GetMpeg2VenderID()));
            return 0;
        }
    }
}
