/*
 * Runs Master Audio commands for buses, ducking, playlists and custom events on the calling peer.
 * When CanSendRPCs is true, it also forwards each command through the shared Instance so other
 * peers run the same command. Most methods pass FireAudioOnOriginatorAndSendRPC two delegates: one
 * wraps the local MasterAudio call, and the other wraps the matching Instance.CallCmd call. Some
 * MasterAudio calls need the actor's Transform on the receiving side: pausing, stopping or
 * unpausing a bus of a transform, and firing a custom event. Those methods call
 * CheckHasRequiredComponents to get the owning NetworkIdentity's net id and a transform path, and
 * send both with the command, while the bool-returning methods use
 * CheckHasRequiredComponentsWithoutTransformPath, which only needs the identity. Each of these
 * hand-written paths runs the checks first, then the local call, then the send, so when networking
 * is active a command that fails the checks does not run locally either.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;
using MAEventReceiveMode = DarkTonic.MasterAudio.MasterAudio.CustomEventReceiveMode;
using MAReceiveFilter = DarkTonic.MasterAudio.MasterAudio.EventReceiveFilter;

#pragma warning disable 414

namespace DarkTonic.MasterAudio.Multiplayer
{
    /// <summary>
    ///  This class will help bridge the gap between server and clients in a Unity multiplayer game for Unity's built-in multiplayer solution (UNet) or Photon. This is only to make it easier to use the MasterAudio API in a multiplayer scenario
    /// </summary>
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour
    {
        #region Public methods

        #region MasterAudio commands
        #region Bus Commands
        /// <summary>
        /// Pauses the named bus only for sound tied to actor, here and on other peers. The bus
        /// check comes before the null-actor check, so an unknown bus returns before actor is
        /// looked at.
        /// </summary>
        public static void PauseBusOfTransform(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            if (actor == null) {
                LogMissingTransform("PauseBusOfTransform");
                return;
            }

            // viewId stays null unless CheckHasRequiredComponents finds an identity this peer has
            // authority over. transformPath keeps the empty string when networking is off and is
            // never read in that case.
            uint? viewId = null;
            var transformPath = string.Empty;

            // A null viewId here covers four cases: a missing MultiView, no NetworkIdentity on
            // actor or any ancestor, no authority, or sending unavailable. The method then returns
            // before the local pause as well, so this peer does not act alone.
            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, "PauseBusOfTransform", ref viewId);
                if (viewId == null) {
                    return;
                }
            }

            // With CanSendRPCs false this local pause is the whole effect, and no identity lookup
            // is done.
            MasterAudio.PauseBusOfTransform(actor, busName);

            // viewId was checked for null above under the same CanSendRPCs condition, so reading
            // Value relies on that earlier return.
            if (CanSendRPCs) {
                Instance.CallCmdPauseBusOfTransform(busName, viewId.Value, transformPath);
            }
        }

        /// <summary>
        /// Soloing needs no Transform on the receiving side, so only the bus name goes into the
        /// command. The actor goes to FireAudioOnOriginatorAndSendRPC instead of being resolved to
        /// a net id and path here.
        /// </summary>
        public static void SoloBus(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "SoloBus", delegate {
                MasterAudio.SoloBus(busName);
            }, delegate {
                Instance.CallCmdSoloBus(busName);
            });
        }

        /// <summary>
        /// Follows the same sequence as PauseBusOfTransform: bus check, then null-actor log, then
        /// identity and path lookup when networked, then local stop, then a command carrying the
        /// net id and path.
        /// </summary>
        public static void StopBusOfTransform(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            if (actor == null) {
                LogMissingTransform("StopBusOfTransform");
                return;
            }

            uint? viewId = null;
            var transformPath = string.Empty;

            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, "StopBusOfTransform", ref viewId);
                if (viewId == null) {
                    return;
                }
            }

            // Reached only when the network checks passed or networking is off, so a peer without
            // authority over actor stops nothing locally either.
            MasterAudio.StopBusOfTransform(actor, busName);

            // The bus name, net id and path travel together so the receiver can stop the same bus
            // for the matching Transform.
            if (CanSendRPCs) {
                Instance.CallCmdStopBusOfTransform(busName, viewId.Value, transformPath);
            }
        }

        /// <summary>
        /// Mirror of PauseBusOfTransform: the same checks and order, with the unpause call in place
        /// of the pause.
        /// </summary>
        public static void UnpauseBusOfTransform(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            if (actor == null) {
                LogMissingTransform("UnpauseBusOfTransform");
                return;
            }

            uint? viewId = null;
            var transformPath = string.Empty;

            // When the lookup fails the method returns before any local unpause, keeping this peer
            // and the others matched.
            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, "UnpauseBusOfTransform", ref viewId);
                if (viewId == null) {
                    return;
                }
            }

            MasterAudio.UnpauseBusOfTransform(actor, busName);

            if (CanSendRPCs) {
                Instance.CallCmdUnpauseBusOfTransform(busName, viewId.Value, transformPath);
            }
        }

        /// <summary>
        /// Undoes SoloBus. Like SoloBus, the command carries only the bus name.
        /// </summary>
        public static void UnsoloBus(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "UnsoloBus", delegate {
                MasterAudio.UnsoloBus(busName);
            }, delegate {
                Instance.CallCmdUnsoloBus(busName);
            });
        }

        /// <summary>
        /// Stops the whole bus rather than only the sound of one Transform, which is why no net id
        /// or path is resolved here, unlike StopBusOfTransform.
        /// </summary>
        public static void StopBus(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "StopBus", delegate {
                MasterAudio.StopBus(busName);
            }, delegate {
                Instance.CallCmdStopBus(busName);
            });
        }

        /// <summary>
        /// Resumes the whole bus on each peer. The actor is used only by
        /// FireAudioOnOriginatorAndSendRPC.
        /// </summary>
        public static void UnpauseBus(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "UnpauseBus", delegate {
                MasterAudio.UnpauseBus(busName);
            }, delegate {
                Instance.CallCmdUnpauseBus(busName);
            });
        }

        /// <summary>
        /// Returns false in three cases: a null actor, a failed identity or authority check while
        /// networked, or a false result from MasterAudio.CreateBus. No DoesBusExist check comes
        /// first, because the bus being created need not exist yet.
        /// </summary>
        public static bool CreateBus(Transform actor, string busName, bool errorOnExisting = true) {

            if (actor == null) {
                Debug.LogError(string.Format(CalledWithoutTransform, "CreateBus"));
                return false;
            }

            // The returned identity is discarded. Only whether it is null matters, because
            // creating a bus needs no Transform on receivers.
            if (CanSendRPCs && CheckHasRequiredComponentsWithoutTransformPath(actor, "CreateBus") == null) {
                return false;
            }

            // The bus is created locally before anything is sent, and this result decides whether
            // the command goes out.
            var created = MasterAudio.CreateBus(busName, errorOnExisting);
            if (!created) {
                return false;
            }

            // Peers are asked to create the bus only after local creation succeeded, and they get
            // the same errorOnExisting flag. A bus this peer failed to create is never requested
            // elsewhere.
            if (CanSendRPCs) {
                Instance.CallCmdCreateBus(busName, errorOnExisting);
            }

            // created can only be true at this point, because a false result returned earlier.
            return created;
        }

        /// <summary>
        /// The existence check runs first, so deleting an unknown bus sends nothing.
        /// </summary>
        public static void DeleteBusByName(Transform actor, string busName) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "DeleteBusByName", delegate {
                MasterAudio.DeleteBusByName(busName);
            }, delegate {
                Instance.CallCmdDeleteBusByName(busName);
            });
        }

        /// <summary>
        /// completionCallback goes only to the local fade. The command carries the volume, fade
        /// time and both flags but no callback, so the caller's callback is not sent to other
        /// peers.
        /// </summary>
        public static void FadeBusToVolume(Transform actor, string busName, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "FadeBusToVolume", delegate {
                MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, completionCallback, willStopAfterFade, willResetVolumeAfterFade);
            }, delegate {
                Instance.CallCmdFadeBusToVolume(busName, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
            });
        }

        /// <summary>
        /// As with FadeBusToVolume, completionCallback stays with the local glide, and only the bus
        /// name, pitchAddition and glideTime are sent.
        /// </summary>
        public static void GlideBusByPitch(Transform actor, string busName, float pitchAddition, float glideTime, Action completionCallback = null) {
            if (!DoesBusExist(busName)) {
                return;
            }

            FireAudioOnOriginatorAndSendRPC(actor, "GlideBusByPitch", delegate {
                MasterAudio.GlideBusByPitch(busName, pitchAddition, glideTime, completionCallback);
            }, delegate {
                Instance.CallCmdGlideBusByPitch(busName, pitchAddition, glideTime);
            });
        }

        /// <summary>
        /// No existence check is made on the group. sType and the three ducking values are passed
        /// unchanged to both the local call and the command.
        /// </summary>
        public static void AddSoundGroupToDuckList(Transform actor, string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
            FireAudioOnOriginatorAndSendRPC(actor, "AddSoundGroupToDuckList", delegate {
                MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
            }, delegate {
                Instance.CallCmdAddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
            });
        }

        /// <summary>
        /// Removes the group from the duck list on this peer and asks the other peers to do the
        /// same, with no existence check on sType.
        /// </summary>
        public static void RemoveSoundGroupFromDuckList(Transform actor, string sType) {
            FireAudioOnOriginatorAndSendRPC(actor, "RemoveSoundGroupFromDuckList", delegate {
                MasterAudio.RemoveSoundGroupFromDuckList(sType);
            }, delegate {
                Instance.CallCmdRemoveSoundGroupFromDuckList(sType);
            });
        }
        #endregion

        #region Playlist Commands
        /// <summary>
        /// songName defaults to null and is forwarded as given, so receivers get the same null or
        /// song name as the local call.
        /// </summary>
        public static void ChangePlaylistPitch(Transform actor, string playlistName, float pitch, string songName = null) {
            FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistPitch", delegate {
                MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName);
            }, delegate {
                Instance.CallCmdChangePlaylistPitch(playlistName, pitch, songName);
            });
        }

        #region Mute/Pause
        /// <summary>
        /// The parameterless overloads and the controller-name overloads map to different Cmd
        /// methods, for example CallCmdMutePlaylist versus CallCmdMutePlaylistControllerByName.
        /// This lets each receiver run the same MasterAudio overload as the originator.
        /// </summary>
        public static void MutePlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "MutePlaylist", delegate {
                MasterAudio.MutePlaylist();
            }, delegate {
                Instance.CallCmdMutePlaylist();
            });
        }

        /// <summary>
        /// Mutes only the named playlist controller. The name is sent so receivers target the same
        /// controller.
        /// </summary>
        public static void MutePlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "MutePlaylist", delegate {
                MasterAudio.MutePlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdMutePlaylistControllerByName(playlistControllerName);
            });
        }

        /// <summary>
        /// Mutes every playlist controller on this peer and asks the others to do the same.
        /// </summary>
        public static void MuteAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "MuteAllPlaylists", delegate {
                MasterAudio.MuteAllPlaylists();
            }, delegate {
                Instance.CallCmdMuteAllPlaylists();
            });
        }
        public static void UnmutePlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "UnmutePlaylist", delegate {
                MasterAudio.UnmutePlaylist();
            }, delegate {
                Instance.CallCmdUnmutePlaylist();
            });
        }

        public static void UnmutePlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "UnmutePlaylist", delegate {
                MasterAudio.UnmutePlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdUnmutePlaylistControllerByName(playlistControllerName);
            });
        }
        public static void UnmuteAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "UnmuteAllPlaylists", delegate {
                MasterAudio.UnmuteAllPlaylists();
            }, delegate {
                Instance.CallCmdUnmuteAllPlaylists();
            });
        }
        /// <summary>
        /// The command carries no target mute state, only the toggle request, so each peer flips
        /// its own current state.
        /// </summary>
        public static void ToggleMutePlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "ToggleMutePlaylist", delegate {
                MasterAudio.ToggleMutePlaylist();
            }, delegate {
                Instance.CallCmdToggleMutePlaylist();
            });
        }

        /// <summary>
        /// Toggle for one named controller. As in the parameterless toggle, no resulting state
        /// travels with the command.
        /// </summary>
        public static void ToggleMutePlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "ToggleMutePlaylist", delegate {
                MasterAudio.ToggleMutePlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdToggleMutePlaylistControllerByName(playlistControllerName);
            });
        }

        public static void ToggleMuteAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "ToggleMuteAllPlaylists", delegate {
                MasterAudio.ToggleMuteAllPlaylists();
            }, delegate {
                Instance.CallCmdToggleMuteAllPlaylists();
            });
        }

        /// <summary>
        /// Pauses the playlist through the parameterless MasterAudio overload and sends the
        /// matching parameterless command.
        /// </summary>
        public static void PausePlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "PausePlaylist", delegate {
                MasterAudio.PausePlaylist();
            }, delegate {
                Instance.CallCmdPausePlaylist();
            });
        }

        public static void PausePlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "PausePlaylist", delegate {
                MasterAudio.PausePlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdPausePlaylistControllerByName(playlistControllerName);
            });
        }
        public static void PauseAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "PauseAllPlaylists", delegate {
                MasterAudio.PauseAllPlaylists();
            }, delegate {
                Instance.CallCmdPauseAllPlaylists();
            });
        }

        public static void UnpausePlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "UnpausePlaylist", delegate {
                MasterAudio.UnpausePlaylist();
            }, delegate {
                Instance.CallCmdUnpausePlaylist();
            });
        }

        /// <summary>
        /// Resumes one named controller. The label passed for this call differs from the method
        /// name, and that label is only handed to FireAudioOnOriginatorAndSendRPC.
        /// </summary>
        public static void UnpausePlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "ResumePlaylist", delegate {
                MasterAudio.UnpausePlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdUnpausePlaylistControllerByName(playlistControllerName);
            });
        }
        public static void UnpauseAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "UnpauseAllPlaylists", delegate {
                MasterAudio.UnpauseAllPlaylists();
            }, delegate {
                Instance.CallCmdUnpauseAllPlaylists();
            });
        }
        #endregion

        #region Stop
        /// <summary>
        /// The stop commands follow the same overload split as mute and pause: no name, one
        /// controller name, or all playlists.
        /// </summary>
        public static void StopPlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylist", delegate {
                MasterAudio.StopPlaylist();
            }, delegate {
                Instance.CallCmdStopPlaylist();
            });
        }

        public static void StopPlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylist", delegate {
                MasterAudio.StopPlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdStopPlaylistControllerByName(playlistControllerName);
            });
        }

        public static void StopAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopAllPlaylists", delegate {
                MasterAudio.StopAllPlaylists();
            }, delegate {
                Instance.CallCmdStopAllPlaylists();
            });
        }
        #endregion
        #region Trigger
        /// <summary>
        /// Moves to the next clip. The command carries no clip identity, only the request to
        /// advance.
        /// </summary>
        public static void TriggerNextPlaylistClip(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextPlaylistClip", delegate {
                MasterAudio.TriggerNextPlaylistClip();
            }, delegate {
                Instance.CallCmdTriggerNextPlaylistClip();
            });
        }

        /// <summary>
        /// Advances only the named controller's playlist, sending the controller name through the
        /// ByName command.
        /// </summary>
        public static void TriggerNextPlaylistClip(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextPlaylistClip", delegate {
                MasterAudio.TriggerNextPlaylistClip(playlistControllerName);
            }, delegate {
                Instance.CallCmdTriggerNextClipInPlaylistControllerByName(playlistControllerName);
            });
        }
        public static void TriggerNextClipAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerNextClipAllPlaylists", delegate {
                MasterAudio.TriggerNextClipAllPlaylists();
            }, delegate {
                Instance.CallCmdTriggerNextClipAllPlaylists();
            });
        }

        /// <summary>
        /// No chosen clip is sent with the command, only the request for a random clip.
        /// </summary>
        public static void TriggerRandomPlaylistClip(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomPlaylistClip", delegate {
                MasterAudio.TriggerRandomPlaylistClip();
            }, delegate {
                Instance.CallCmdTriggerRandomPlaylistClip();
            });
        }

        /// <summary>
        /// Random clip for one named controller. As with the parameterless form, only the
        /// controller name is sent.
        /// </summary>
        public static void TriggerRandomPlaylistClip(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomPlaylistClip", delegate {
                MasterAudio.TriggerRandomPlaylistClip(playlistControllerName);
            }, delegate {
                Instance.CallCmdTriggerRandomClipInPlaylistControllerByName(playlistControllerName);
            });
        }
        public static void TriggerRandomClipAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "TriggerRandomClipAllPlaylists", delegate {
                MasterAudio.TriggerRandomClipAllPlaylists();
            }, delegate {
                Instance.CallCmdTriggerRandomClipAllPlaylists();
            });
        }
        #endregion

        /// <summary>
        /// The restart commands use the same overload split as the other playlist commands.
        /// </summary>
        public static void RestartPlaylist(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "RestartPlaylist", delegate {
                MasterAudio.RestartPlaylist();
            }, delegate {
                Instance.CallCmdRestartPlaylist();
            });
        }

        public static void RestartPlaylist(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "RestartPlaylist", delegate {
                MasterAudio.RestartPlaylist(playlistControllerName);
            }, delegate {
                Instance.CallCmdRestartPlaylistControllerByName(playlistControllerName);
            });
        }

        public static void RestartAllPlaylists(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "RestartAllPlaylists", delegate {
                MasterAudio.RestartAllPlaylists();
            }, delegate {
                Instance.CallCmdRestartAllPlaylists();
            });
        }

        /// <summary>
        /// Starts playlistName through the parameterless-controller overload, forwarding only the
        /// playlist name.
        /// </summary>
        public static void StartPlaylist(Transform actor, string playlistName) {
            FireAudioOnOriginatorAndSendRPC(actor, "StartPlaylist", delegate {
                MasterAudio.StartPlaylist(playlistName);
            }, delegate {
                Instance.CallCmdStartPlaylist(playlistName);
            });
        }

        /// <summary>
        /// The controller name comes before the playlist name in this overload, and the command
        /// keeps that order.
        /// </summary>
        public static void StartPlaylist(Transform actor, string playlistControllerName, string playlistName) {
            FireAudioOnOriginatorAndSendRPC(actor, "StartPlaylist", delegate {
                MasterAudio.StartPlaylist(playlistControllerName, playlistName);
            }, delegate {
                Instance.CallCmdStartPlaylistInPlaylistControllerByName(playlistControllerName, playlistName);
            });
        }

        /// <summary>
        /// Acts on the current song of every playlist, with no arguments sent.
        /// </summary>
        public static void StopLoopingAllCurrentSongs(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingAllCurrentSongs", delegate {
                MasterAudio.StopLoopingAllCurrentSongs();
            }, delegate {
                Instance.CallCmdStopLoopingAllCurrentSongs();
            });
        }

        public static void StopLoopingCurrentSong(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingCurrentSong", delegate {
                MasterAudio.StopLoopingCurrentSong();
            }, delegate {
                Instance.CallCmdStopLoopingCurrentSong();
            });
        }

        public static void StopLoopingCurrentSong(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopLoopingCurrentSong", delegate {
                MasterAudio.StopLoopingCurrentSong(playlistControllerName);
            }, delegate {
                Instance.CallCmdStopLoopingCurrentSongInPlaylistControllerByName(playlistControllerName);
            });
        }

        /// <summary>
        /// Lets the current song finish before stopping, with the request forwarded unchanged.
        /// </summary>
        public static void StopPlaylistAfterCurrentSong(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylistAfterCurrentSong", delegate {
                MasterAudio.StopPlaylistAfterCurrentSong();
            }, delegate {
                Instance.CallCmdStopPlaylistAfterCurrentSong();
            });
        }

        public static void StopPlaylistAfterCurrentSong(Transform actor, string playlistControllerName) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylistAfterCurrentSong", delegate {
                MasterAudio.StopPlaylistAfterCurrentSong(playlistControllerName);
            }, delegate {
                Instance.CallCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(playlistControllerName);
            });
        }
        /// <summary>
        /// The label passed here differs from the method name, and that label is only handed to
        /// FireAudioOnOriginatorAndSendRPC.
        /// </summary>
        public static void StopAllPlaylistsAfterCurrentSongs(Transform actor) {
            FireAudioOnOriginatorAndSendRPC(actor, "StopPlaylistAfterAllCurrentSongs", delegate {
                MasterAudio.StopAllPlaylistsAfterCurrentSongs();
            }, delegate {
                Instance.CallCmdStopAllPlaylistsAfterCurrentSongs();
            });
        }

        #region Song
        /// <summary>
        /// Queues clipName. The same name is sent so each receiver queues the same clip.
        /// </summary>
        public static void QueuePlaylistClip(Transform actor, string clipName) {
            FireAudioOnOriginatorAndSendRPC(actor, "QueuePlaylistClip", delegate {
                MasterAudio.QueuePlaylistClip(clipName);
            }, delegate {
                Instance.CallCmdQueuePlaylistClip(clipName);
            });
        }
        /// <summary>
        /// The controller name is sent ahead of the clip name, matching the MasterAudio overload
        /// used locally.
        /// </summary>
        public static void QueuePlaylistClip(Transform actor, string playlistControllerName, string clipName) {
            FireAudioOnOriginatorAndSendRPC(actor, "QueuePlaylistClip", delegate {
                MasterAudio.QueuePlaylistClip(playlistControllerName, clipName);
            }, delegate {
                Instance.CallCmdQueueClipInPlaylistControllerByName(playlistControllerName, clipName);
            });
        }
        /// <summary>
        /// Returns false for a null actor or a failed identity or authority check while networked.
        /// Otherwise it returns MasterAudio's local result.
        /// </summary>
        public static bool TriggerPlaylistClip(Transform actor, string clipName) {
            if (actor == null) {
                Debug.LogError(string.Format(CalledWithoutTransform, "TriggerPlaylistClip"));
                return false;
            }

            // The identity is needed only as a pass or fail signal. Triggering a clip needs no
            // Transform on receivers.
            if (CanSendRPCs && CheckHasRequiredComponentsWithoutTransformPath(actor, "TriggerPlaylistClip") == null) {
                return false;
            }

            // playedClip describes only this peer's call. Nothing from the other peers comes back
            // into the return value.
            var playedClip = MasterAudio.TriggerPlaylistClip(clipName);

            // The command is sent without looking at playedClip.
            if (CanSendRPCs) {
                Instance.CallCmdTriggerPlaylistClip(clipName);
            }

            return playedClip;
        }
        /// <summary>
        /// Same flow as the single-name overload, but with the controller name forwarded through
        /// the ByName command.
        /// </summary>
        public static bool TriggerPlaylistClip(Transform actor, string playlistControllerName, string clipName) {
            if (actor == null) {
                Debug.LogError(string.Format(CalledWithoutTransform, "TriggerPlaylistClip"));
                return false;
            }

            if (CanSendRPCs && CheckHasRequiredComponentsWithoutTransformPath(actor, "TriggerPlaylistClip") == null) {
                return false;
            }

            var playedClip = MasterAudio.TriggerPlaylistClip(playlistControllerName, clipName);

            if (CanSendRPCs) {
                Instance.CallCmdTriggerClipInPlaylistControllerByName(playlistControllerName, clipName);
            }

            return playedClip;
        }
        #endregion
        /// <summary>
        /// playFirstClip defaults to true and is forwarded, so receivers make the same choice about
        /// starting the first clip.
        /// </summary>
        public static void ChangePlaylistByName(Transform actor, string playlistName, bool playFirstClip = true) {
            FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistByName", delegate {
                MasterAudio.ChangePlaylistByName(playlistName, playFirstClip);
            }, delegate {
                Instance.CallCmdChangePlaylistByName(playlistName, playFirstClip);
            });
        }

        /// <summary>
        /// Changes the playlist of one named controller, sending both names and the playFirstClip
        /// flag.
        /// </summary>
        public static void ChangePlaylistByName(Transform actor, string playlistControllerName, string playlistName, bool playFirstClip = true) {
            FireAudioOnOriginatorAndSendRPC(actor, "ChangePlaylistByName", delegate {
                MasterAudio.ChangePlaylistByName(playlistControllerName, playlistName, playFirstClip);
            }, delegate {
                Instance.CallCmdChangePlaylistInPlaylistControllerByName(playlistControllerName, playlistName, playFirstClip);
            });
        }

        /// <summary>
        /// targetVolume and fadeTime are sent as given, so each peer runs a fade with the same
        /// target and duration.
        /// </summary>
        public static void FadePlaylistToVolume(Transform actor, float targetVolume, float fadeTime) {
            FireAudioOnOriginatorAndSendRPC(actor, "FadePlaylistToVolume", delegate {
                MasterAudio.FadePlaylistToVolume(targetVolume, fadeTime);
            }, delegate {
                Instance.CallCmdFadePlaylistToVolume(targetVolume, fadeTime);
            });
        }

        public static void FadePlaylistToVolume(Transform actor, string playlistControllerName, float targetVolume, float fadeTime) {
            FireAudioOnOriginatorAndSendRPC(actor, "FadePlaylistToVolume", delegate {
                MasterAudio.FadePlaylistToVolume(playlistControllerName, targetVolume, fadeTime);
            }, delegate {
                Instance.CallCmdFadePlaylistToVolumeInPlaylistControllerByName(playlistControllerName, targetVolume, fadeTime);
            });
        }

        /// <summary>
        /// Fades every playlist on this peer and asks the others to do the same with identical
        /// values.
        /// </summary>
        public static void FadeAllPlaylistsToVolume(Transform actor, float targetVolume, float fadeTime) {
            FireAudioOnOriginatorAndSendRPC(actor, "FadeAllPlaylistsToVolume", delegate {
                MasterAudio.FadeAllPlaylistsToVolume(targetVolume, fadeTime);
            }, delegate {
                Instance.CallCmdFadeAllPlaylistsToVolume(targetVolume, fadeTime);
            });
        }

        #endregion
        /// <summary>
        /// Deletes the named playlist locally and on the other peers. No existence check is made
        /// beforehand.
        /// </summary>
        public static void DeletePlaylist(Transform actor, string playlistName) {
            FireAudioOnOriginatorAndSendRPC(actor, "DeletePlaylist", delegate {
                MasterAudio.DeletePlaylist(playlistName);
            }, delegate {
                Instance.CallCmdDeletePlaylist(playlistName);
            });
        }
        #endregion

        // Custom Events
        public static void FireCustomEvent(string customEventName, Transform actor) {
            // Fires a custom event from actor here and on the other peers. It checks the event
            // exists, then follows the same flow as the bus-of-transform methods. The net id and
            // path are sent alongside the event name.
            if (!DoesCustomEventExist(customEventName)) {
                return;
            }

            if (actor == null) {
                LogMissingTransform("FireCustomEvent");
                return;
            }

            uint? viewId = null;
            var transformPath = string.Empty;

            // When the lookup fails, viewId stays null and the method returns before the local
            // event fires.
            if (CanSendRPCs) {
                transformPath = CheckHasRequiredComponents(actor, "FireCustomEvent", ref viewId);
                if (viewId == null) {
                    return;
                }
            }

            // The actor Transform goes to the local call, while receivers get only the net id and
            // path.
            MasterAudio.FireCustomEvent(customEventName, actor);

            if (CanSendRPCs) {
                Instance.CallCmdFireCustomEvent(customEventName, viewId.Value, transformPath);
            }
        }
        /// <summary>
        /// Creates a custom event with no existence check first. errorOnDuplicate and every other
        /// setting are passed unchanged to both the local call and the command. categoryName
        /// defaults to an empty string.
        /// </summary>
        public static void CreateCustomEvent(Transform actor, string customEventName, MAEventReceiveMode eventReceiveMode, float distanceThreshold, MAReceiveFilter receiveFilter, int filterModeQty, string categoryName = "", bool errorOnDuplicate = true) {

            FireAudioOnOriginatorAndSendRPC(actor, "CreateCustomEvent", delegate {
                MasterAudio.CreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
            }, delegate {
                Instance.CallCmdCreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
            });
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Copies the runtime sound group names into a new list, so adding to or removing from the
        /// returned list leaves the source collection untouched.
        /// </summary>
        private static List<string> AllGroups() {
            var list = new List<string>();
            list.AddRange(MasterAudio.RuntimeSoundGroupNames);
            return list;
        }

        /// <summary>
        /// Copies the runtime bus names into a new list, in the same way as AllGroups.
        /// </summary>
        private static List<string> AllBuses() {
            var list = new List<string>();
            list.AddRange(MasterAudio.RuntimeBusNames);
            return list;
        }

        /// <summary>
        /// Returns null in four cases: MultiView is missing, neither actor nor any ancestor has a
        /// NetworkIdentity, this peer lacks authority, or sending is unavailable. Only the first
        /// two cases log.
        /// </summary>
        private static NetworkIdentity CheckHasRequiredComponentsWithoutTransformPath(Transform actor, string functionName) {

            if (MultiView == null) {
                LogMissingMasterAudioNetworkIdentity();
                return null;
            }

            // Looks for the nearest identity on actor or its ancestors.
            var view = ClosestViewWithoutTransformPath(actor);

            if (view == null) {
                LogActorWithoutNetworkView(actor.name);
                return null;
            }

            // A peer without authority over the identity gets null with no log, so callers return
            // quietly.
            if (!view.hasAuthority) {
                return null;
            }

            // The callers in this file check CanSendRPCs before calling, so this check guards
            // other callers.
            if (!CanSendRPCs) {
                return null;
            }

            // The observer count is the number of connections that see this identity. It is only
            // used in the diagnostic message. Only the server keeps observers; a client logs 0.
            if (Instance.LogDiagnostics) {
                // Starts at 0 when observers is null, so the message still prints a count.
                var count = 0;

                if (view.observers != null) {
                    count = view.observers.Count;
                }

                Debug.Log("Sending Master Audio RPC '" + functionName + "' to " + count + " players.");
            }

            return view;
        }

        /// <summary>
        /// Returns the transform path. It sets viewId to the identity's net id only when every
        /// check passes. On any failure viewId keeps its incoming value, which the callers in this
        /// file pass as null. That null is how callers detect the failure, since MultiView missing
        /// also returns a null path.
        /// </summary>
        private static string CheckHasRequiredComponents(Transform actor, string functionName, ref uint? viewId) {
            if (MultiView == null) {
                LogMissingMasterAudioNetworkIdentity();
                return null;
            }

            // A new builder is made on every call, starting at _initialStringBuilderCapacity.
            var transPath = new StringBuilder(_initialStringBuilderCapacity);

            // transPath is passed to ClosestView and is what this method later logs and returns as
            // the transform path.
            var view = ClosestView(actor, ref transPath);

            // ResizeTransformPathIfNeeded is given the builder before the null check, so it runs
            // even when no identity was found.
            ResizeTransformPathIfNeeded(transPath);

            if (view == null) {
                LogActorWithoutNetworkView(actor.name);
                return null;
            }

            // As in the variant without a path, missing authority returns null silently and leaves
            // viewId unset.
            if (!view.hasAuthority) {
                return null;
            }

            if (!CanSendRPCs) {
                return null;
            }

            // This is set only after the authority and send checks pass, so a non-null viewId
            // means the command may be sent.
            viewId = view.netId.Value;

            if (Instance.LogDiagnostics) {
                var count = 0;

                if (view.observers != null) {
                    count = view.observers.Count;
                }

                Debug.Log("Sending Master Audio RPC '" + functionName + "' to " + count + " players with transformPath: " + transPath);
            }

            // The path is returned as a string, and callers send it alongside viewId.
            return transPath.ToString();
        }

        /// <summary>
        /// Returns the NetworkIdentity on trans or its nearest ancestor, or null when none is found
        /// up to the root.
        /// </summary>
        private static NetworkIdentity ClosestViewWithoutTransformPath(Transform trans) {
            var view = trans.GetComponent<NetworkIdentity>();

            var highestTrans = trans;

            // For example, if trans is a weapon child without an identity under a player root that
            // has one, the first pass moves to the root and returns the root's identity. If the
            // root also lacks one, the loop breaks with view still null.
            while (view == null) {
                if (highestTrans.parent == null) {
                    break;
                }

                highestTrans = highestTrans.parent;
                view = highestTrans.GetComponent<NetworkIdentity>();
            }

            return view;
        }
        #endregion
    }
}
