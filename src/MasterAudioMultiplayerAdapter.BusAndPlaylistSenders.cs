/*
 * Client-side senders that route MasterAudio bus, ducking and playlist requests to the server
 * through UNet commands. Every Call method follows the same three-way branch. If no network client
 * is active, it only logs an error. If this instance is also the server (a host), it runs the
 * matching Cmd method directly. Otherwise it serializes a command message and passes it to
 * SendCommandInternal on channel 0. The message holds a zero short, MsgType.Command, the command's
 * kCmd id, this object's netId, then the arguments in parameter order, and the receiving side must
 * read them back in that exact order.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    /// <summary>
    /// This class wraps the most common MasterAudio methods from any class to be able to call them via commands from the clients to the server.
    /// </summary>
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {

        /// <summary>
        /// Builds the bus fade request. After the netId, five values follow: busName, newVolume,
        /// fadeTime, willStopAfterFade and willResetVolumeAfterFade, which is one string, two
        /// floats and two bools. The branches are exclusive, so each call does exactly one thing:
        /// log, run locally, or send.
        /// </summary>
        public void CallCmdFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            // NetworkClient.active is a static flag that is false when this process runs no
            // client, for example a dedicated server. The call is then only logged and neither
            // runs nor sends anything, so code running only on a server has to call the Cmd method
            // itself.
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadeBusToVolume called on server.");
            }
            else {
                // On a host the server lives in this process, so the Cmd runs in place without
                // building any bytes. Its effects happen before this method returns, whereas a
                // remote client's request takes effect only after the message arrives.
                if (isServer) {
                    CmdFadeBusToVolume(busName, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
                }
                else {
                    // A fresh writer for each call keeps the bytes of separate commands from
                    // mixing.
                    NetworkWriter networkWriter = new NetworkWriter();
                    // The zero short is a two-byte slot written ahead of the message type, the
                    // same header every sender here writes. It is not one of the arguments and
                    // must stay before MsgType.Command.
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    // The packed kCmd id is what the receiver uses to choose the handler that
                    // decodes the rest of the message. Writing another command's id here would
                    // make the server read these fields as that command's arguments.
                    networkWriter.WritePackedUInt32((uint)kCmdCmdFadeBusToVolume);
                    // netId selects the networked object whose adapter receives the command.
                    // GetComponent is looked up on every call rather than cached.
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // From this write on, order is the contract: the reader takes a string, two
                    // floats and two bools in exactly this sequence. For example, swapping
                    // newVolume and fadeTime keeps the message the same size, so it decodes
                    // without error but with the two values exchanged.
                    networkWriter.Write(busName);
                    networkWriter.Write(newVolume);
                    networkWriter.Write(fadeTime);
                    networkWriter.Write(willStopAfterFade);
                    networkWriter.Write(willResetVolumeAfterFade);
                    // The writer, channel 0 and the command's name are handed over together. The
                    // name string is a label for the command, not part of the written payload.
                    SendCommandInternal(networkWriter, 0, "CmdFadeBusToVolume");
                }
            }
        }

        /// <summary>
        /// Sends a pitch glide for a bus. After the netId the payload is busName, then
        /// pitchAddition and glideTime, so one string and two floats. It branches between logging,
        /// local run and sending the same way as the fade sender.
        /// </summary>
        public void CallCmdGlideBusByPitch(string busName, float pitchAddition, float glideTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdGlideBusByPitch called on server.");
            }
            else {
                // On a host no message is built, so only remote clients pay the cost of
                // serialization.
                if (isServer) {
                    CmdGlideBusByPitch(busName, pitchAddition, glideTime);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    // kCmdCmdGlideBusByPitch has to differ from every other kCmd id used in this
                    // class, since the id alone decides which decoder reads the payload.
                    networkWriter.WritePackedUInt32((uint)kCmdCmdGlideBusByPitch);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(busName);
                    // pitchAddition precedes glideTime. Both are floats, so exchanging the two
                    // writes would still decode cleanly, just with the meanings swapped.
                    networkWriter.Write(pitchAddition);
                    networkWriter.Write(glideTime);
                    SendCommandInternal(networkWriter, 0, "CmdGlideBusByPitch");
                }
            }
        }

        /// <summary>
        /// Sends a sound-group ducking entry. It writes sType followed by riseVolumeStart,
        /// duckedVolCut and unduckTime: one string and then three consecutive floats, the longest
        /// run of same-typed values in this class. A reordering here would pass unnoticed on the
        /// wire.
        /// </summary>
        public void CallCmdAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdAddSoundGroupToDuckList called on server.");
            }
            else {
                // A host passes the four values straight to the Cmd method, so no float goes
                // through the writer.
                if (isServer) {
                    CmdAddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdAddSoundGroupToDuckList);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // sType goes first because the receiver reads the string before the three
                    // floats. Putting a float first would make the reader treat float bytes as a
                    // string.
                    networkWriter.Write(sType);
                    networkWriter.Write(riseVolumeStart);
                    networkWriter.Write(duckedVolCut);
                    networkWriter.Write(unduckTime);
                    SendCommandInternal(networkWriter, 0, "CmdAddSoundGroupToDuckList");
                }
            }
        }

        /// <summary>
        /// Counterpart to the duck-list add. Only sType travels, so the message is the header, the
        /// id, the netId and one string.
        /// </summary>
        public void CallCmdRemoveSoundGroupFromDuckList(string sType) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdRemoveSoundGroupFromDuckList called on server.");
            }
            else {
                if (isServer) {
                    CmdRemoveSoundGroupFromDuckList(sType);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdRemoveSoundGroupFromDuckList);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // sType is written exactly as given; this method does not inspect or alter it.
                    networkWriter.Write(sType);
                    SendCommandInternal(networkWriter, 0, "CmdRemoveSoundGroupFromDuckList");
                }
            }
        }

        /// <summary>
        /// Sends a playlist pitch change. The argument order is string, float, string, with the
        /// pitch placed between playlistName and songName, and the receiver must read the float in
        /// that middle position.
        /// </summary>
        public void CallCmdChangePlaylistPitch(string playlistName, float pitch, string songName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdChangePlaylistPitch called on server.");
            }
            else {
                if (isServer) {
                    CmdChangePlaylistPitch(playlistName, pitch, songName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdChangePlaylistPitch);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // playlistName is written first, then the float, then the second string.
                    // Because the two strings are separated by the float, a swap of the names
                    // would not realign cleanly.
                    networkWriter.Write(playlistName);
                    networkWriter.Write(pitch);
                    // songName is written last, after pitch, matching the method's parameter
                    // order.
                    networkWriter.Write(songName);
                    SendCommandInternal(networkWriter, 0, "CmdChangePlaylistPitch");
                }
            }
        }

        /// <summary>
        /// Parameterless senders like this one write only the header, the kCmd id and the netId, so
        /// the Cmd handler has no arguments to read.
        /// </summary>
        public void CallCmdMutePlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdMutePlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdMutePlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdMutePlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // Nothing follows the netId, so the id and netId alone identify both the
                    // action and the target object.
                    SendCommandInternal(networkWriter, 0, "CmdMutePlaylist");
                }
            }
        }

        /// <summary>
        /// Carries one string, playlistControllerName, which the Cmd method receives to pick a
        /// playlist controller by name. The name is sent as given without being inspected here.
        /// </summary>
        public void CallCmdMutePlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdMutePlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdMutePlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdMutePlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // The controller name is the only field after the netId. This layout is shared
                    // by every ...ControllerByName sender in this class that takes a single name.
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdMutePlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Like the single-playlist mute it carries no arguments. On the wire the two differ only
        /// by their kCmd id, so that id alone keeps the requests apart.
        /// </summary>
        public void CallCmdMuteAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdMuteAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdMuteAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdMuteAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdMuteAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Mirror of CallCmdMutePlaylist under a different kCmd id. That id is the only byte-level
        /// difference between a mute and an unmute request.
        /// </summary>
        public void CallCmdUnmutePlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnmutePlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdUnmutePlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnmutePlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdUnmutePlaylist");
                }
            }
        }

        /// <summary>
        /// Same layout as the mute-by-name sender: header, id, netId, then the controller name.
        /// Only the kCmd id selects unmuting.
        /// </summary>
        public void CallCmdUnmutePlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnmutePlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdUnmutePlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnmutePlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdUnmutePlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Sends no arguments. As with the other all-playlists senders, the scope of the request
        /// lies entirely in which Cmd method the id selects.
        /// </summary>
        public void CallCmdUnmuteAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnmuteAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdUnmuteAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnmuteAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdUnmuteAllPlaylists");
                }
            }
        }

        /// <summary>
        /// No current mute state is sent, so the result depends only on what the Cmd method does
        /// with the state it finds when it runs. That is on the server for remote clients and in
        /// this process on a host.
        /// </summary>
        public void CallCmdToggleMutePlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdToggleMutePlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdToggleMutePlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdToggleMutePlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdToggleMutePlaylist");
                }
            }
        }

        /// <summary>
        /// Toggle request scoped to one controller by name. As with the parameterless toggle, no
        /// prior state travels, only the name.
        /// </summary>
        public void CallCmdToggleMutePlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdToggleMutePlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdToggleMutePlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdToggleMutePlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdToggleMutePlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Toggle across all playlists with an empty payload, the same way the other all-playlists
        /// senders work.
        /// </summary>
        public void CallCmdToggleMuteAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdToggleMuteAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdToggleMuteAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdToggleMuteAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdToggleMuteAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Pause request with no arguments; the body after the header is only the id and netId.
        /// </summary>
        public void CallCmdPausePlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdPausePlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdPausePlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdPausePlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdPausePlaylist");
                }
            }
        }

        /// <summary>
        /// Pauses by controller name. The single string after the netId is the only argument, in
        /// the same position as for every other by-name sender.
        /// </summary>
        public void CallCmdPausePlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdPausePlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdPausePlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdPausePlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdPausePlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Pause for all playlists with no arguments; the kCmd id alone carries the scope.
        /// </summary>
        public void CallCmdPauseAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdPauseAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdPauseAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdPauseAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdPauseAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Counterpart to the pause sender, again with no arguments. A remote client's call takes
        /// effect only once the server processes the message.
        /// </summary>
        public void CallCmdUnpausePlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnpausePlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdUnpausePlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnpausePlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdUnpausePlaylist");
                }
            }
        }

        /// <summary>
        /// Unpause by controller name, with the same one-string layout as the matching pause
        /// sender.
        /// </summary>
        public void CallCmdUnpausePlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnpausePlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdUnpausePlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnpausePlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdUnpausePlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Unpause across all playlists with an empty payload.
        /// </summary>
        public void CallCmdUnpauseAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdUnpauseAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdUnpauseAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdUnpauseAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Stop request with no arguments. On a host it runs immediately; from a remote client it
        /// is only queued for sending when this method returns.
        /// </summary>
        public void CallCmdStopPlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopPlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdStopPlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopPlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdStopPlaylist");
                }
            }
        }

        /// <summary>
        /// Stop by controller name, with the controller name as the single field after the netId.
        /// </summary>
        public void CallCmdStopPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdStopPlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdStopPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Stop across all playlists with no arguments.
        /// </summary>
        public void CallCmdStopAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdStopAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdStopAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Advances to the next clip with no arguments, so which clip comes next is decided where
        /// the Cmd method runs.
        /// </summary>
        public void CallCmdTriggerNextPlaylistClip() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerNextPlaylistClip called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerNextPlaylistClip();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerNextPlaylistClip);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerNextPlaylistClip");
                }
            }
        }

        /// <summary>
        /// Advances the clip in one named controller. The name is the only argument, and the
        /// next-clip choice is left to the Cmd method.
        /// </summary>
        public void CallCmdTriggerNextClipInPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerNextClipInPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerNextClipInPlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerNextClipInPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerNextClipInPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Next-clip request across all playlists with no arguments.
        /// </summary>
        public void CallCmdTriggerNextClipAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerNextClipAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerNextClipAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerNextClipAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerNextClipAllPlaylists");
                }
            }
        }

        /// <summary>
        /// No seed or chosen clip is sent. Any random selection is made wherever
        /// CmdTriggerRandomPlaylistClip runs, which is the server in both the host and remote
        /// cases.
        /// </summary>
        public void CallCmdTriggerRandomPlaylistClip() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerRandomPlaylistClip called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerRandomPlaylistClip();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerRandomPlaylistClip);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerRandomPlaylistClip");
                }
            }
        }

        /// <summary>
        /// Random-clip request limited to one controller by name. As with the parameterless form,
        /// the random choice is not made here.
        /// </summary>
        public void CallCmdTriggerRandomClipInPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerRandomClipInPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerRandomClipInPlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerRandomClipInPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerRandomClipInPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Random-clip request across all playlists. It sends nothing beyond the header, the id and
        /// the netId.
        /// </summary>
        public void CallCmdTriggerRandomClipAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerRandomClipAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdTriggerRandomClipAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdTriggerRandomClipAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdTriggerRandomClipAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Restart request with no arguments.
        /// </summary>
        public void CallCmdRestartPlaylist() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdRestartPlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdRestartPlaylist();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdRestartPlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdRestartPlaylist");
                }
            }
        }

        /// <summary>
        /// Restart for one named controller, with the name as the only argument.
        /// </summary>
        public void CallCmdRestartPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdRestartPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdRestartPlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdRestartPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdRestartPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Restart across all playlists with an empty payload.
        /// </summary>
        public void CallCmdRestartAllPlaylists() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdRestartAllPlaylists called on server.");
            }
            else {
                if (isServer) {
                    CmdRestartAllPlaylists();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdRestartAllPlaylists);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdRestartAllPlaylists");
                }
            }
        }

        /// <summary>
        /// Starts a playlist given only playlistName. Unlike the InPlaylistControllerByName
        /// variant, no controller name is written, so the message holds a single string after the
        /// netId.
        /// </summary>
        public void CallCmdStartPlaylist(string playlistName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStartPlaylist called on server.");
            }
            else {
                if (isServer) {
                    CmdStartPlaylist(playlistName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStartPlaylist);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistName);
                    SendCommandInternal(networkWriter, 0, "CmdStartPlaylist");
                }
            }
        }

        /// <summary>
        /// Two strings in a fixed order: controller name first, then playlist name. Both are
        /// strings, so swapping them still decodes without error but sends each name into the
        /// other's role.
        /// </summary>
        public void CallCmdStartPlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStartPlaylistInPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdStartPlaylistInPlaylistControllerByName(playlistControllerName, playlistName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStartPlaylistInPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // playlistControllerName must be written before playlistName to match the
                    // order in which the receiver reads its two string parameters.
                    networkWriter.Write(playlistControllerName);
                    networkWriter.Write(playlistName);
                    SendCommandInternal(networkWriter, 0, "CmdStartPlaylistInPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Ends looping across all current songs, with no arguments. The scope is carried only by
        /// the kCmd id, as with the other all-playlists senders.
        /// </summary>
        public void CallCmdStopLoopingAllCurrentSongs() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopLoopingAllCurrentSongs called on server.");
            }
            else {
                if (isServer) {
                    CmdStopLoopingAllCurrentSongs();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopLoopingAllCurrentSongs);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdStopLoopingAllCurrentSongs");
                }
            }
        }

        /// <summary>
        /// Single-target form of the stop-looping request. It also sends no arguments, so the Cmd
        /// method alone decides which song is affected.
        /// </summary>
        public void CallCmdStopLoopingCurrentSong() {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopLoopingCurrentSong called on server.");
            }
            else {
                if (isServer) {
                    CmdStopLoopingCurrentSong();
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopLoopingCurrentSong);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    SendCommandInternal(networkWriter, 0, "CmdStopLoopingCurrentSong");
                }
            }
        }

        /// <summary>
        /// Stop-looping request for one controller, identified by the only string in the payload.
        /// </summary>
        public void CallCmdStopLoopingCurrentSongInPlaylistControllerByName(string playlistControllerName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdStopLoopingCurrentSongInPlaylistControllerByName called on server.");
            }
            else {
                if (isServer) {
                    CmdStopLoopingCurrentSongInPlaylistControllerByName(playlistControllerName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(playlistControllerName);
                    SendCommandInternal(networkWriter, 0, "CmdStopLoopingCurrentSongInPlaylistControllerByName");
                }
            }
        }

        /// <summary>
        /// Queues a clip by clipName, the only argument. No playlist or controller name travels
        /// with it, so the Cmd method decides where the clip is queued.
        /// </summary>
        public void CallCmdQueuePlaylistClip(string clipName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdQueuePlaylistClip called on server.");
            }
            else {
                if (isServer) {
                    CmdQueuePlaylistClip(clipName);
                }
                else {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write(MsgType.Command);
                    networkWriter.WritePackedUInt32((uint)kCmdCmdQueuePlaylistClip);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // clipName is written as given, directly after the netId, with the same
                    // single-string layout as the by-name senders.
                    networkWriter.Write(clipName);
                    SendCommandInternal(networkWriter, 0, "CmdQueuePlaylistClip");
                }
            }
        }
    }
}
