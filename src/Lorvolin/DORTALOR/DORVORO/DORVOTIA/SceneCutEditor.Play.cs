// The editor's playing members on the media engine stand-in's player (stubs/MediaEngine/Player.cs),
// held by contStreamPlayerWrapper: the play lists it is given, where its video is shown, and play,
// pause, seek, state and position.
using System;
using System.Collections.Generic;

namespace Lorvolin.DORTALOR.DORVORO.DORVOTIA
{
    public unsafe partial class SceneCutEditor
    {
        private bool PrepareForPlay(ref List<PlayTime> playList, uint type)
        {
            long shortest = 0;
            return PrepareForPlay(ref playList, type, ref shortest);
        }

        /// <summary>
        /// Hands a play list to the player, building it first when null (type 0 the whole input, 1
        /// the edited result); shortest100ns gets the length of its shortest entry when shorter.
        /// False without a player or an entry.
        /// </summary>
        private bool PrepareForPlay(ref List<PlayTime> playList, uint type, ref long shortest100ns)
        {
            if (playList == null) playList = CreatePlayList(type);
            MediaEngine.Player player = EnginePlayer(contStreamPlayerWrapper);
            if (player == null || playList == null || playList.Count == 0) return false;
            List<MediaEngine.PlayRange> ranges = new List<MediaEngine.PlayRange>();
            foreach (PlayTime playTime in playList)
            {
                MediaEngine.Scene scene = (MediaEngine.Scene)Module1.EngineObject(sceneList[playTime.sceneNo].streamInfoReaderWrapper->reader);
                ranges.Add(new MediaEngine.PlayRange(scene, playTime.startTime, playTime.endTime));
                shortest100ns = Math.Min(shortest100ns, playTime.endTime - playTime.startTime);
            }
            player.SetPlayList(ranges);
            return true;
        }

        /// <summary>Puts the video over playViewPictureBox: the player paints into that box's client
        /// area, so after the box moves or is resized it is repainted there at its new size.</summary>
        private void SetPlayWindowPos() => playViewPictureBox.Invalidate();

        /// <summary>The engine's player behind a wrapper; null for none.</summary>
        private static MediaEngine.Player EnginePlayer(CContStreamPlayerWrapper* player) =>
            player == null ? null : Module1.EngineObject(player->player) as MediaEngine.Player;

        /// <summary>Plays the play list from the current position; 0 ok (1 would be busy, retried by Play).</summary>
        private int ContStreamPlayer_Play(CContStreamPlayerWrapper* player)
        {
            MediaEngine.Player engine = EnginePlayer(player);
            return engine == null ? Module1.E_POINTER : engine.Play();
        }

        private int ContStreamPlayer_Pause(CContStreamPlayerWrapper* player)
        {
            MediaEngine.Player engine = EnginePlayer(player);
            return engine == null ? Module1.E_POINTER : engine.Pause();
        }

        /// <summary>Seeks the player to a time on its joined play-list timeline; 0 ok.</summary>
        private int ContStreamPlayer_Seek(CContStreamPlayerWrapper* player, long ticks)
        {
            MediaEngine.Player engine = EnginePlayer(player);
            return engine == null ? Module1.E_POINTER : engine.Seek(ticks);
        }

        /// <summary>status: PLAYER_STS_PLAYING while playing, else PLAYER_STS_NONE; eos 1 once play
        /// ran to the end of the list. 0 ok.</summary>
        private int ContStreamPlayer_GetPlayingStatus(CContStreamPlayerWrapper* player, ref uint status, ref uint eos)
        {
            MediaEngine.Player engine = EnginePlayer(player);
            if (engine == null) return Module1.E_POINTER;
            status = (uint)(engine.State == MediaEngine.PlayerState.Playing ? PlayerStatus.PLAYER_STS_PLAYING : PlayerStatus.PLAYER_STS_NONE);
            eos = engine.EndOfStream ? 1u : 0u;
            return 0;
        }

        /// <summary>The frame on show: its source frame number (frameInfo), its play-list entry and its
        /// time from that entry's start. The stand-in keeps no recording date, so time is left. 0 ok.</summary>
        private int ContStreamPlayer_GetFramePtsAndListNo(CContStreamPlayerWrapper* player, ref long frameInfo, ref short listNo, ref long pts100ns, ref _SYSTEMTIME time)
        {
            MediaEngine.Player engine = EnginePlayer(player);
            if (engine == null) return Module1.E_POINTER;
            engine.GetPosition(out int entry, out pts100ns, out frameInfo);
            listNo = (short)entry;
            return 0;
        }
    }
}
