/*
 * Relays MasterAudio playlist and Custom Event commands from a client to the server over UNET.
 * Each CallCmd method is a client-side entry point with three outcomes: it refuses to run when no
 * client is active, runs the matching Cmd method in place when this object is also the server, and
 * otherwise builds a command message by hand and passes it to SendCommandInternal. Every message
 * built here has the same layout: a length slot, the command message type, the command's
 * identifier, this object's network id, then the arguments in parameter order. The serialize
 * overrides keep this behaviour from carrying any synchronized state.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {

    /// <summary>
    /// This class provides the ability to run multi-player games with MasterAudio.
    /// </summary>
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {

        /// <summary>
        /// Names the relayed commands, one per Cmd method. Values follow declaration order,
        /// starting at 0 for CmdAddSoundGroupToDuckList, so inserting or moving a member renumbers
        /// every member after it.
        /// </summary>
        public enum AudioRPC {
            CmdAddSoundGroupToDuckList, 
            CmdChangeBusPitch, 
            CmdChangePlaylistByName, 
            CmdChangePlaylistInPlaylistControllerByName, 
            CmdChangePlaylistPitch, 
            CmdCreateBus, 
            CmdCreateCustomEvent, 
            CmdDeleteBusByName, 
            CmdDeletePlaylist, 
            CmdDeleteSoundGroup, 
            CmdFadeAllPlaylistsToVolume, 
            CmdFadeBusToVolume, 
            CmdFadeOutAllOfSound, 
            CmdFadeOutSoundGroupOfTransform, 
            CmdFadePlaylistToVolume, 
            CmdFadePlaylistToVolumeInPlaylistControllerByName, 
            CmdFadeSoundGroupToVolume, 
            CmdFireCustomEvent, 
            CmdMuteAllPlaylists, 
            CmdMuteBus, 
            CmdMuteEverything, 
            CmdMuteGroup, 
            CmdMutePlaylist, 
            CmdMutePlaylistControllerByName, 
            CmdPauseAllSoundsOfTransform, 
            CmdPauseBus, 
            CmdPauseBusOfTransform, 
            CmdPauseEverything, 
            CmdPauseMixer, 
            CmdPauseAllPlaylists, 
            CmdPausePlaylist, 
            CmdPausePlaylistControllerByName, 
            CmdPauseSoundGroup, 
            CmdPauseSoundGroupOfTransform, 
            CmdPlaySound, 
            CmdPlaySoundAtTransform, 
            CmdPlaySoundAtVector3, 
            CmdPlaySoundFollowTransform, 
            CmdQueueClipInPlaylistControllerByName, 
            CmdQueuePlaylistClip, 
            CmdRefillSoundGroupPool, 
            CmdRemoveSoundGroupFromDuckList, 
            CmdRestartAllPlaylists, 
            CmdRestartPlaylist, 
            CmdRestartPlaylistControllerByName, 
            CmdRouteGroupToBus, 
            CmdSetGroupVolume, 
            CmdSetMasterMixerVolume, 
            CmdSetPlaylistMasterVolume, 
            CmdSoloBus, 
            CmdSoloGroup, 
            CmdStartPlaylist, 
            CmdStartPlaylistInPlaylistControllerByName, 
            CmdStopAllOfSound, 
            CmdStopAllPlaylists, 
            CmdStopAllPlaylistsAfterCurrentSongs, 
            CmdStopAllSoundsOfTransform, 
            CmdStopBus, 
            CmdStopBusOfTransform, 
            CmdStopEverything, 
            CmdStopMixer, 
            CmdStopLoopingAllCurrentSongs, 
            CmdStopLoopingCurrentSong, 
            CmdStopLoopingCurrentSongInPlaylistControllerByName, 
            CmdStopPlaylist, 
            CmdStopPlaylistAfterCurrentSong, 
            CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName, 
            CmdStopPlaylistControllerByName, 
            CmdStopSoundGroupOfTransform, 
            CmdToggleMuteBus, 
            CmdToggleMuteAllPlaylists, 
            CmdToggleMutePlaylist, 
            CmdToggleMutePlaylistControllerByName, 
            CmdTriggerNextClipInPlaylistControllerByName, 
            CmdTriggerNextClipAllPlaylists, 
            CmdTriggerNextPlaylistClip, 
            CmdTriggerClipInPlaylistControllerByName, 
            CmdTriggerPlaylistClip, 
            CmdTriggerRandomClipAllPlaylists, 
            CmdTriggerRandomClipInPlaylistControllerByName, 
            CmdTriggerRandomPlaylistClip, 
            CmdUnmuteAllPlaylists, 
            CmdUnmuteBus, 
            CmdUnmuteEverything, 
            CmdUnmuteGroup, 
            CmdUnmutePlaylist, 
            CmdUnmutePlaylistControllerByName, 
            CmdUnpauseAllSoundsOfTransform, 
            CmdUnpauseAllPlaylists, 
            CmdUnpausePlaylist, 
            CmdUnpausePlaylistControllerByName, 
            CmdUnpauseBus, 
            CmdUnpauseBusOfTransform, 
            CmdUnpauseEverything, 
            CmdUnpauseMixer, 
            CmdUnpauseSoundGroup, 
            CmdUnpauseSoundGroupOfTransform, 
            CmdUnsoloBus, 
            CmdUnsoloGroup, 
            /// <summary>
            /// The last three members come after CmdUnsoloGroup rather than in name order, so their
            /// values are 99, 100 and 101: CmdFadeOutAllSoundsOfTransform is 99 and
            /// CmdGlideBusByPitch is 101.
            /// </summary>
            CmdFadeOutAllSoundsOfTransform, 
            CmdGlideSoundGroupByPitch, 
            CmdGlideBusByPitch
        }

        /// <summary>
        /// Asks the server to queue a named clip on a named playlist controller. This method is the
        /// reference pattern for every CallCmd method below, which differ only in the identifier
        /// and the arguments they write.
        /// </summary>
        public void CallCmdQueueClipInPlaylistControllerByName(string playlistControllerName, string clipName) {
            // With no active client there is no connection to send a command on, for example on a
            // dedicated server, so the call is logged as an error and dropped.
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdQueueClipInPlaylistControllerByName called on server.");
                return;
            }
            // On a host the server lives in this process, so the Cmd method runs directly and no
            // message is built or sent.
            if (isServer) {
                CmdQueueClipInPlaylistControllerByName(playlistControllerName, clipName);
                return;
            }
            var networkWriter = new NetworkWriter();
            // Reserves a two-byte slot for the message length, which UNET fills in when
            // SendCommandInternal finishes the message; the writer needs it first so the payload
            // lands after it.
            networkWriter.Write((short)0);
            // The UNET message type for commands, so the server routes this message to its
            // command handler rather than to another message type.
            networkWriter.Write(MsgType.Command);
            // The command's identifier, written in packed form, tells the server which Cmd handler
            // should read the rest of the message.
            networkWriter.WritePackedUInt32((uint)kCmdCmdQueueClipInPlaylistControllerByName);
            // The network id selects which networked object on the server receives the command. It
            // is looked up through GetComponent on every call.
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            // Arguments are written in parameter order, and the receiving side reads them in that
            // same order. Swapping these two strings would quietly exchange the controller name
            // and the clip name.
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(clipName);
            // Channel 0 is passed as the channel index. The command name is passed alongside the
            // writer and its bytes.
            SendCommandInternal(networkWriter, 0, "CmdQueueClipInPlaylistControllerByName");
        }

        /// <summary>
        /// Takes no arguments, so the message ends right after the network id.
        /// </summary>
        public void CallCmdStopPlaylistAfterCurrentSong() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopPlaylistAfterCurrentSong called on server.");
                return;
            }
            if (isServer) {
                CmdStopPlaylistAfterCurrentSong();
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopPlaylistAfterCurrentSong);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdStopPlaylistAfterCurrentSong");
        }

        /// <summary>
        /// Same as the previous command, but the controller to act on is chosen by name, and that
        /// name is the only argument written.
        /// </summary>
        public void CallCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName called on server.");
                return;
            }
            if (isServer) {
                CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(playlistControllerName);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            SendCommandInternal(networkWriter, 0, "CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName");
        }

        /// <summary>
        /// Takes no arguments and targets all playlists, so the message holds only the header, the
        /// identifier and the network id.
        /// </summary>
        public void CallCmdStopAllPlaylistsAfterCurrentSongs() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopAllPlaylistsAfterCurrentSongs called on server.");
                return;
            }
            if (isServer) {
                CmdStopAllPlaylistsAfterCurrentSongs();
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllPlaylistsAfterCurrentSongs);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdStopAllPlaylistsAfterCurrentSongs");
        }

        /// <summary>
        /// Sends one string, the clip name to trigger on the default playlist. The layout is the
        /// same as the queue command above, minus the controller name.
        /// </summary>
        public void CallCmdTriggerPlaylistClip(string clipName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerPlaylistClip called on server.");
                return;
            }
            if (isServer) {
                CmdTriggerPlaylistClip(clipName);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerPlaylistClip);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(clipName);
            SendCommandInternal(networkWriter, 0, "CmdTriggerPlaylistClip");
        }

        /// <summary>
        /// Writes the controller name before the clip name, matching the parameter order that the
        /// host path passes to the Cmd method.
        /// </summary>
        public void CallCmdTriggerClipInPlaylistControllerByName(string playlistControllerName, string clipName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerClipInPlaylistControllerByName called on server.");
                return;
            }
            if (isServer) {
                CmdTriggerClipInPlaylistControllerByName(playlistControllerName, clipName);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerClipInPlaylistControllerByName);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(clipName);
            SendCommandInternal(networkWriter, 0, "CmdTriggerClipInPlaylistControllerByName");
        }

        /// <summary>
        /// Switches playlists by name. playFirstClip goes out as a single boolean after the name.
        /// </summary>
        public void CallCmdChangePlaylistByName(string playlistName, bool playFirstClip) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdChangePlaylistByName called on server.");
                return;
            }
            if (isServer) {
                CmdChangePlaylistByName(playlistName, playFirstClip);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdChangePlaylistByName);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistName);
            // The boolean is written after the string, so the server must read the string first or
            // it will misread the stream.
            networkWriter.Write(playFirstClip);
            SendCommandInternal(networkWriter, 0, "CmdChangePlaylistByName");
        }

        /// <summary>
        /// Carries three arguments in order: controller name, playlist name, then the playFirstClip
        /// flag.
        /// </summary>
        public void CallCmdChangePlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName, bool playFirstClip) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdChangePlaylistInPlaylistControllerByName called on server.");
                return;
            }
            if (isServer) {
                CmdChangePlaylistInPlaylistControllerByName(playlistControllerName, playlistName, playFirstClip);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdChangePlaylistInPlaylistControllerByName);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(playlistName);
            networkWriter.Write(playFirstClip);
            SendCommandInternal(networkWriter, 0, "CmdChangePlaylistInPlaylistControllerByName");
        }

        /// <summary>
        /// Both floats are written as plain four-byte values in the order target volume, then fade
        /// time. For example, 0.5 and 2.0 go out as two floats in that sequence.
        /// </summary>
        public void CallCmdFadePlaylistToVolume(float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadePlaylistToVolume called on server.");
                return;
            }
            if (isServer) {
                CmdFadePlaylistToVolume(targetVolume, fadeTime);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadePlaylistToVolume);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadePlaylistToVolume");
        }

        /// <summary>
        /// The controller name is written before the two floats, so this message is the plain fade
        /// message with one string placed ahead of the floats.
        /// </summary>
        public void CallCmdFadePlaylistToVolumeInPlaylistControllerByName(string playlistControllerName, float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadePlaylistToVolumeInPlaylistControllerByName called on server.");
                return;
            }
            if (isServer) {
                CmdFadePlaylistToVolumeInPlaylistControllerByName(playlistControllerName, targetVolume, fadeTime);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadePlaylistToVolumeInPlaylistControllerByName");
        }

        /// <summary>
        /// Same two-float layout as the single-playlist fade. Only the identifier differs, and the
        /// server uses it to apply the fade to all playlists instead of one.
        /// </summary>
        public void CallCmdFadeAllPlaylistsToVolume(float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadeAllPlaylistsToVolume called on server.");
                return;
            }
            if (isServer) {
                CmdFadeAllPlaylistsToVolume(targetVolume, fadeTime);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeAllPlaylistsToVolume);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadeAllPlaylistsToVolume");
        }

        /// <summary>
        /// Sends only the playlist name. The host path and the network path both pass it through
        /// unchanged.
        /// </summary>
        public void CallCmdDeletePlaylist(string playlistName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdDeletePlaylist called on server.");
                return;
            }
            if (isServer) {
                CmdDeletePlaylist(playlistName);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdDeletePlaylist);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistName);
            SendCommandInternal(networkWriter, 0, "CmdDeletePlaylist");
        }

        /// <summary>
        /// sourceViewId and transformPath travel with the event name, so the server has an id and a
        /// transform path in hand when it fires the event.
        /// </summary>
        public void CallCmdFireCustomEvent(string customEventName, uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFireCustomEvent called on server.");
                return;
            }
            if (isServer) {
                CmdFireCustomEvent(customEventName, sourceViewId, transformPath);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFireCustomEvent);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(customEventName);
            // sourceViewId uses packed encoding rather than a fixed four bytes, so small ids take
            // fewer bytes on the wire.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdFireCustomEvent");
        }

        /// <summary>
        /// Sends every setting needed to create a Custom Event on the server. Enums go out as
        /// integers, and errorOnDuplicate is written last.
        /// </summary>
        public void CallCmdCreateCustomEvent(string customEventName, MasterAudio.CustomEventReceiveMode eventReceiveMode, float distanceThreshold, MasterAudio.EventReceiveFilter receiveFilter, int filterModeQty, string categoryName, bool errorOnDuplicate) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdCreateCustomEvent called on server.");
                return;
            }
            if (isServer) {
                CmdCreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
                return;
            }
            var networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdCreateCustomEvent);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(customEventName);
            // Both enums are cast to int and written as full four-byte integers, so the server
            // must read them as ints and cast them back to the same enum types.
            networkWriter.Write((int)eventReceiveMode);
            networkWriter.Write(distanceThreshold);
            networkWriter.Write((int)receiveFilter);
            // filterModeQty is cast to uint before packing. A negative value wraps around, so -1
            // is sent as 4294967295 and takes the longest packed form instead of a small one.
            networkWriter.WritePackedUInt32((uint)filterModeQty);
            networkWriter.Write(categoryName);
            networkWriter.Write(errorOnDuplicate);
            SendCommandInternal(networkWriter, 0, "CmdCreateCustomEvent");
        }

        /// <summary>
        /// Returning false reports that nothing was written, so this behaviour adds no state to
        /// UNET's synchronization updates.
        /// </summary>
        public override bool OnSerialize(NetworkWriter writer, bool forceAll) {
            return false;
        }

        /// <summary>
        /// Reads nothing, which matches OnSerialize writing nothing. If OnSerialize ever writes
        /// data, this method must read the same data back in the same order.
        /// </summary>
        public override void OnDeserialize(NetworkReader reader, bool initialState) {}
    }
}
