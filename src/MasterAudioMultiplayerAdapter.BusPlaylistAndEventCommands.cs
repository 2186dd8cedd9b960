/*
 * Carries out bus, ducking, playlist and custom-event requests on the server. Clients send them as
 * UNet [Command] calls, and each handler forwards its arguments to the matching static MasterAudio
 * method. Bus handlers treat the literal string "[All]" as "every bus" and loop over AllBuses().
 * Handlers that act on a particular object first rebuild its Transform from a network id and
 * hierarchy path, and do nothing if that lookup fails. The static properties at the end cache the
 * adapter found in the scene and its NetworkIdentity. CanSendRPCs reports whether the server is in
 * a state where sending calls is worthwhile.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer
{
    /// <summary>
    /// This class handles multiplayer networking for replicating Unity audio requests across a multiplayer network.
    /// Add this script to your object in your scene that has the NetworkManager script on it.
    /// If you have multiple scenes, you will have to add this script to the appropriate Network Manager
    /// script on each scene as well. 
    /// </summary>
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour
    {
        #region ServerCommands

        /// <summary>
        /// Runs on the server when a client invokes it. It finds the originating Transform from
        /// sourceViewId and transformPath, then pauses the bus only for sounds tied to that object.
        /// This handler does not call LogClientFunction; rpcName is only handed to the lookup.
        /// </summary>
        [Command]
        public void CmdPauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdPauseBusOfTransform.ToString();

            // A null result ends the command at once, so nothing is paused and no exception is
            // raised here.
            var originatingObject = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName); 
            if (originatingObject == null)
            {
                return;
            }
			
            // The sentinel is matched by exact, case-sensitive string equality, so "[all]" would
            // be passed on as an ordinary bus name, and a bus literally named "[All]" can't be
            // targeted on its own.
            if (busName == "[All]")
            {
                // Each bus name from AllBuses() gets its own call with the same originating
                // object, in the order the sequence yields them.
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.PauseBusOfTransform(originatingObject, allBusName);
                }
            }
            else
            {
                MasterAudio.PauseBusOfTransform(originatingObject, busName);
            }
        }

        /// <summary>
        /// Same lookup-then-dispatch flow as CmdPauseBusOfTransform, but it unpauses the object's
        /// sounds on the bus or on every bus.
        /// </summary>
        [Command]
        public void CmdUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdUnpauseBusOfTransform.ToString();

            var originatingObject = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName); 
            if (originatingObject == null)
            {
                return;
            }
			
            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.UnpauseBusOfTransform(originatingObject, allBusName);
                }
            }
            else
            {
                MasterAudio.UnpauseBusOfTransform(originatingObject, busName);
            }
        }

        /// <summary>
        /// Same lookup-then-dispatch flow as the pause and unpause handlers, ending in
        /// StopBusOfTransform for the object.
        /// </summary>
        [Command]
        public void CmdStopBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdStopBusOfTransform.ToString();

            var originatingObject = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName); 
            if (originatingObject == null)
            {
                return;
            }
			
            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.StopBusOfTransform(originatingObject, allBusName);
                }
            }
            else
            {
                MasterAudio.StopBusOfTransform(originatingObject, busName);
            }
        }

        /// <summary>
        /// Unlike the transform-based handlers, this one needs no object lookup and acts on the bus
        /// as a whole. The command name is logged before any work is done.
        /// </summary>
        [Command]
        public void CmdSoloBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdSoloBus.ToString());

            if (busName == "[All]")
            {
                // With "[All]", SoloBus is applied to every bus in turn, so every bus ends up
                // soloed.
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.SoloBus(allBusName);
                }
            }
            else
            {
                MasterAudio.SoloBus(busName);
            }
        }

        /// <summary>
        /// Clears solo on the named bus, or on every bus when given the "[All]" sentinel.
        /// </summary>
        [Command]
        public void CmdUnsoloBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdUnsoloBus.ToString());

            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    // The second argument is a fixed literal set on the server; the client has no
                    // way to change it.
                    MasterAudio.UnsoloBus(allBusName, true);
                }
            }
            else
            {
                MasterAudio.UnsoloBus(busName, true);
            }
        }

        /// <summary>
        /// Global stop of one bus or of all buses, with the same "[All]" handling as the other bus
        /// handlers.
        /// </summary>
        [Command]
        public void CmdStopBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdStopBus.ToString());

            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.StopBus(allBusName);
                }
            }
            else
            {
                MasterAudio.StopBus(busName);
            }
        }

        /// <summary>
        /// Global unpause counterpart to CmdStopBus, using the same sentinel loop.
        /// </summary>
        [Command]
        public void CmdUnpauseBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdUnpauseBus.ToString());

            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.UnpauseBus(allBusName);
                }
            }
            else
            {
                MasterAudio.UnpauseBus(busName);
            }
        }

        /// <summary>
        /// Has no "[All]" branch, so the given name goes straight to CreateBus. errorOnExisting
        /// comes from the client, while the last argument is fixed to false here.
        /// </summary>
        [Command]
        public void CmdCreateBus(string busName, bool errorOnExisting)
        {
            LogClientFunction(AudioRPC.CmdCreateBus.ToString());

            MasterAudio.CreateBus(busName, errorOnExisting, false);
        }

        /// <summary>
        /// Also has no sentinel handling: a client sending "[All]" asks for a bus with that exact
        /// name to be deleted.
        /// </summary>
        [Command]
        public void CmdDeleteBusByName(string busName)
        {
            LogClientFunction(AudioRPC.CmdDeleteBusByName.ToString());

            MasterAudio.DeleteBusByName(busName);
        }

        /// <summary>
        /// With "[All]", every bus gets the same target volume, fade time and stop/reset flags. The
        /// fourth argument is always passed as null, whatever the client wants.
        /// </summary>
        [Command]
        public void CmdFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade)
        {
            LogClientFunction(AudioRPC.CmdFadeBusToVolume.ToString());

            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.FadeBusToVolume(allBusName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
                }
            }
            else
            {
                MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
            }
        }

        /// <summary>
        /// pitchAddition and glideTime are forwarded unchanged. With "[All]", each bus receives the
        /// same values in its own call, and the fourth argument is fixed to null.
        /// </summary>
        [Command]
        public void CmdGlideBusByPitch(string busName, float pitchAddition, float glideTime)
        {
            LogClientFunction(AudioRPC.CmdGlideBusByPitch.ToString());

            if (busName == "[All]")
            {
                foreach (var allBusName in AllBuses())
                {
                    MasterAudio.GlideBusByPitch(allBusName, pitchAddition, glideTime, null);
                }
            }
            else
            {
                MasterAudio.GlideBusByPitch(busName, pitchAddition, glideTime, null);
            }
        }


        /// <summary>
        /// sType names the sound group, and the three float settings are forwarded in the order
        /// received. The trailing false is supplied by the server.
        /// </summary>
        [Command]
        public void CmdAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime)
        {
            LogClientFunction(AudioRPC.CmdAddSoundGroupToDuckList.ToString());

            MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime, false);
        }

        /// <summary>
        /// Forwards only the group name; no other ducking settings are needed to remove it.
        /// </summary>
        [Command]
        public void CmdRemoveSoundGroupFromDuckList(string sType)
        {
            LogClientFunction(AudioRPC.CmdRemoveSoundGroupFromDuckList.ToString());

            MasterAudio.RemoveSoundGroupFromDuckList(sType);
        }

        /// <summary>
        /// All three arguments are passed in order, and songName is forwarded as given, including
        /// null or empty.
        /// </summary>
        [Command]
        public void CmdChangePlaylistPitch(string playlistName, float pitch, string songName)
        {
            LogClientFunction(AudioRPC.CmdChangePlaylistPitch.ToString());

            MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName);
        }

        /// <summary>
        /// The playlist handlers come in related sets: a form with no arguments, a
        /// ...ControllerByName form that passes the controller name to an overload of the same
        /// MasterAudio method, and an ...All form. A new variant should follow that pattern.
        /// </summary>
        [Command]
        public void CmdMutePlaylist()
        {
            LogClientFunction(AudioRPC.CmdMutePlaylist.ToString());

            MasterAudio.MutePlaylist();
        }

        /// <summary>
        /// The controller name selects which playlist controller is muted, through the string
        /// overload of MutePlaylist.
        /// </summary>
        [Command]
        public void CmdMutePlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdMutePlaylistControllerByName.ToString());

            MasterAudio.MutePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Mutes every playlist rather than one chosen by controller.
        /// </summary>
        [Command]
        public void CmdMuteAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdMuteAllPlaylists.ToString());

            MasterAudio.MuteAllPlaylists();
        }

        [Command]
        public void CmdUnmutePlaylist()
        {
            LogClientFunction(AudioRPC.CmdUnmutePlaylist.ToString());

            MasterAudio.UnmutePlaylist();
        }

        [Command]
        public void CmdUnmutePlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdUnmutePlaylistControllerByName.ToString());

            MasterAudio.UnmutePlaylist(playlistControllerName);
        }

        [Command]
        public void CmdUnmuteAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdUnmuteAllPlaylists.ToString());

            MasterAudio.UnmuteAllPlaylists();
        }

        /// <summary>
        /// A toggle flips whatever the current state is on the server. Two calls in a row, for
        /// example from two clients, leave the mute state where it started.
        /// </summary>
        [Command]
        public void CmdToggleMutePlaylist()
        {
            LogClientFunction(AudioRPC.CmdToggleMutePlaylist.ToString());

            MasterAudio.ToggleMutePlaylist();
        }

        /// <summary>
        /// Toggles mute on the playlist controller named by the client.
        /// </summary>
        [Command]
        public void CmdToggleMutePlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdToggleMutePlaylistControllerByName.ToString());

            MasterAudio.ToggleMutePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Toggles mute across all playlists at once.
        /// </summary>
        [Command]
        public void CmdToggleMuteAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdToggleMuteAllPlaylists.ToString());

            MasterAudio.ToggleMuteAllPlaylists();
        }

        /// <summary>
        /// Pauses using the no-argument overload, with no controller name given.
        /// </summary>
        [Command]
        public void CmdPausePlaylist()
        {
            LogClientFunction(AudioRPC.CmdPausePlaylist.ToString());

            MasterAudio.PausePlaylist();
        }

        [Command]
        public void CmdPausePlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdPausePlaylistControllerByName.ToString());

            MasterAudio.PausePlaylist(playlistControllerName);
        }

        [Command]
        public void CmdPauseAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdPauseAllPlaylists.ToString());

            MasterAudio.PauseAllPlaylists();
        }

        [Command]
        public void CmdUnpausePlaylist()
        {
            LogClientFunction(AudioRPC.CmdUnpausePlaylist.ToString());

            MasterAudio.UnpausePlaylist();
        }

        [Command]
        public void CmdUnpausePlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdUnpausePlaylistControllerByName.ToString());

            MasterAudio.UnpausePlaylist(playlistControllerName);
        }

        [Command]
        public void CmdUnpauseAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdUnpauseAllPlaylists.ToString());

            MasterAudio.UnpauseAllPlaylists();
        }

        [Command]
        public void CmdStopPlaylist()
        {
            LogClientFunction(AudioRPC.CmdStopPlaylist.ToString());

            MasterAudio.StopPlaylist();
        }

        /// <summary>
        /// Routes the controller name to the string overload of StopPlaylist.
        /// </summary>
        [Command]
        public void CmdStopPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdStopPlaylistControllerByName.ToString());

            MasterAudio.StopPlaylist(playlistControllerName);
        }

        [Command]
        public void CmdStopAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdStopAllPlaylists.ToString());

            MasterAudio.StopAllPlaylists();
        }

        /// <summary>
        /// Skips to the next clip using the no-argument overload.
        /// </summary>
        [Command]
        public void CmdTriggerNextPlaylistClip()
        {
            LogClientFunction(AudioRPC.CmdTriggerNextPlaylistClip.ToString());

            MasterAudio.TriggerNextPlaylistClip();
        }

        [Command]
        public void CmdTriggerNextClipInPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdTriggerNextClipInPlaylistControllerByName.ToString());

            MasterAudio.TriggerNextPlaylistClip(playlistControllerName);
        }

        [Command]
        public void CmdTriggerNextClipAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdTriggerNextClipAllPlaylists.ToString());

            MasterAudio.TriggerNextClipAllPlaylists();
        }

        /// <summary>
        /// The random clip is picked inside MasterAudio while handling this call, not by the client
        /// that sent it.
        /// </summary>
        [Command]
        public void CmdTriggerRandomPlaylistClip()
        {
            LogClientFunction(AudioRPC.CmdTriggerRandomPlaylistClip.ToString());

            MasterAudio.TriggerRandomPlaylistClip();
        }

        [Command]
        public void CmdTriggerRandomClipInPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdTriggerRandomClipInPlaylistControllerByName.ToString());

            MasterAudio.TriggerRandomPlaylistClip(playlistControllerName);
        }

        [Command]
        public void CmdTriggerRandomClipAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdTriggerRandomClipAllPlaylists.ToString());

            MasterAudio.TriggerRandomClipAllPlaylists();
        }

        [Command]
        public void CmdRestartPlaylist()
        {
            LogClientFunction(AudioRPC.CmdRestartPlaylist.ToString());

            MasterAudio.RestartPlaylist();
        }

        [Command]
        public void CmdRestartPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdRestartPlaylistControllerByName.ToString());

            MasterAudio.RestartPlaylist(playlistControllerName);
        }

        [Command]
        public void CmdRestartAllPlaylists()
        {
            LogClientFunction(AudioRPC.CmdRestartAllPlaylists.ToString());

            MasterAudio.RestartAllPlaylists();
        }

        /// <summary>
        /// The single string here is a playlist name, not a controller name.
        /// </summary>
        [Command]
        public void CmdStartPlaylist(string playlistName)
        {
            LogClientFunction(AudioRPC.CmdStartPlaylist.ToString());

            MasterAudio.StartPlaylist(playlistName);
        }

        /// <summary>
        /// Argument order matters: the controller name comes first and the playlist name second,
        /// matching the two-string StartPlaylist overload.
        /// </summary>
        [Command]
        public void CmdStartPlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName)
        {
            LogClientFunction(AudioRPC.CmdStartPlaylistInPlaylistControllerByName.ToString());

            MasterAudio.StartPlaylist(playlistControllerName, playlistName);
        }

        /// <summary>
        /// Applies to the current song of every playlist, while the next two handlers target one
        /// playlist.
        /// </summary>
        [Command]
        public void CmdStopLoopingAllCurrentSongs()
        {
            LogClientFunction(AudioRPC.CmdStopLoopingAllCurrentSongs.ToString());

            MasterAudio.StopLoopingAllCurrentSongs();
        }

        [Command]
        public void CmdStopLoopingCurrentSong()
        {
            LogClientFunction(AudioRPC.CmdStopLoopingCurrentSong.ToString());

            MasterAudio.StopLoopingCurrentSong();
        }

        [Command]
        public void CmdStopLoopingCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdStopLoopingCurrentSongInPlaylistControllerByName.ToString());

            MasterAudio.StopLoopingCurrentSong(playlistControllerName);
        }

        /// <summary>
        /// clipName is passed as-is to the one-string overload of QueuePlaylistClip.
        /// </summary>
        [Command]
        public void CmdQueuePlaylistClip(string clipName)
        {
            LogClientFunction(AudioRPC.CmdQueuePlaylistClip.ToString());

            MasterAudio.QueuePlaylistClip(clipName);
        }

        /// <summary>
        /// The controller name comes before the clip name, as in the other two-string playlist
        /// handlers.
        /// </summary>
        [Command]
        public void CmdQueueClipInPlaylistControllerByName(string playlistControllerName, string clipName)
        {
            LogClientFunction(AudioRPC.CmdQueueClipInPlaylistControllerByName.ToString());

            MasterAudio.QueuePlaylistClip(playlistControllerName, clipName);
        }

        /// <summary>
        /// Ends playback once the current song finishes, rather than stopping right away like
        /// CmdStopPlaylist.
        /// </summary>
        [Command]
        public void CmdStopPlaylistAfterCurrentSong()
        {
            LogClientFunction(AudioRPC.CmdStopPlaylistAfterCurrentSong.ToString());

            MasterAudio.StopPlaylistAfterCurrentSong();
        }

        [Command]
        public void CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            LogClientFunction(AudioRPC.CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName.ToString());

            MasterAudio.StopPlaylistAfterCurrentSong(playlistControllerName);
        }

        [Command]
        public void CmdStopAllPlaylistsAfterCurrentSongs()
        {
            LogClientFunction(AudioRPC.CmdStopAllPlaylistsAfterCurrentSongs.ToString());

            MasterAudio.StopAllPlaylistsAfterCurrentSongs();
        }

        /// <summary>
        /// Triggers a named clip right away, unlike CmdQueuePlaylistClip, which queues one.
        /// </summary>
        [Command]
        public void CmdTriggerPlaylistClip(string clipName)
        {
            LogClientFunction(AudioRPC.CmdTriggerPlaylistClip.ToString());

            MasterAudio.TriggerPlaylistClip(clipName);
        }

        [Command]
        public void CmdTriggerClipInPlaylistControllerByName(string playlistControllerName, string clipName)
        {
            LogClientFunction(AudioRPC.CmdTriggerClipInPlaylistControllerByName.ToString());

            MasterAudio.TriggerPlaylistClip(playlistControllerName, clipName);
        }

        /// <summary>
        /// playFirstClip is supplied by the client and forwarded unchanged along with the playlist
        /// name.
        /// </summary>
        [Command]
        public void CmdChangePlaylistByName(string playlistName, bool playFirstClip)
        {
            LogClientFunction(AudioRPC.CmdChangePlaylistByName.ToString());

            MasterAudio.ChangePlaylistByName(playlistName, playFirstClip);
        }

        /// <summary>
        /// Three-argument form: controller name, then playlist name, then the playFirstClip flag.
        /// </summary>
        [Command]
        public void CmdChangePlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName, bool playFirstClip)
        {
            LogClientFunction(AudioRPC.CmdChangePlaylistInPlaylistControllerByName.ToString());

            MasterAudio.ChangePlaylistByName(playlistControllerName, playlistName, playFirstClip);
        }

        /// <summary>
        /// targetVolume and fadeTime reach FadePlaylistToVolume in the same order they arrive.
        /// </summary>
        [Command]
        public void CmdFadePlaylistToVolume(float targetVolume, float fadeTime)
        {
            LogClientFunction(AudioRPC.CmdFadePlaylistToVolume.ToString());

            MasterAudio.FadePlaylistToVolume(targetVolume, fadeTime);
        }

        [Command]
        public void CmdFadePlaylistToVolumeInPlaylistControllerByName(string playlistControllerName, float targetVolume, float fadeTime)
        {
            LogClientFunction(AudioRPC.CmdFadePlaylistToVolumeInPlaylistControllerByName.ToString());

            MasterAudio.FadePlaylistToVolume(playlistControllerName, targetVolume, fadeTime);
        }

        /// <summary>
        /// One call fades every playlist to the same target over the same time.
        /// </summary>
        [Command]
        public void CmdFadeAllPlaylistsToVolume(float targetVolume, float fadeTime)
        {
            LogClientFunction(AudioRPC.CmdFadeAllPlaylistsToVolume.ToString());

            MasterAudio.FadeAllPlaylistsToVolume(targetVolume, fadeTime);
        }

        /// <summary>
        /// Deletes a playlist by name, with no "[All]" handling.
        /// </summary>
        [Command]
        public void CmdDeletePlaylist(string playlistName)
        {
            LogClientFunction(AudioRPC.CmdDeletePlaylist.ToString());

            MasterAudio.DeletePlaylist(playlistName);
        }

        /// <summary>
        /// Unlike the transform-based bus handlers, this one logs the command name and also passes
        /// it to the object lookup.
        /// </summary>
        [Command]
        public void CmdFireCustomEvent(string customEventName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdFireCustomEvent.ToString();
            LogClientFunction(rpcName);

            // If no Transform is found from the id and path, the event is not fired at all.
            var originatingObject = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName); 
            if (originatingObject == null)
            {
                return;
            }

            // The third argument is always true, set on the server rather than taken from the
            // client.
            MasterAudio.FireCustomEvent(customEventName, originatingObject, true);
        }

        /// <summary>
        /// Both enum values travel with the command alongside the plain values. All seven client
        /// arguments are forwarded in order, and the server appends a fixed true.
        /// </summary>
        [Command]
        public void CmdCreateCustomEvent(string customEventName, MasterAudio.CustomEventReceiveMode eventReceiveMode, float distanceThreshold, MasterAudio.EventReceiveFilter receiveFilter, int filterModeQty, string categoryName, bool errorOnDuplicate)
        {
            LogClientFunction(AudioRPC.CmdCreateCustomEvent.ToString());

            MasterAudio.CreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate, true);
        }
        #endregion

        /// <summary>
        /// Looks up the adapter in the scene on first access and caches it in _instance.
        /// </summary>
        public static MasterAudioMultiplayerAdapter Instance
        {

            get
            {
                // Unity's overloaded null check treats a destroyed adapter as null, so a stale
                // cached reference triggers a fresh scene search.
                if (_instance != null)
                {
                    return _instance;
                }

                // If no adapter exists, _instance stays null and the search runs again on every
                // later access until one is found.
                _instance = (MasterAudioMultiplayerAdapter)FindObjectOfType(typeof(MasterAudioMultiplayerAdapter));

                return _instance;
            }
        }

        /// <summary>
        /// True only when the server has more than one connection, the server is active, and a
        /// local client is running in the same process. Example: 2 connections, server active,
        /// local client active gives true; 1 connection gives false before the other checks run.
        /// </summary>
        public static bool CanSendRPCs
        {
            get
            {
                // A count of 0 or 1 fails here first, so the later checks never run for a lone or
                // absent connection.
                if (NetworkServer.connections.Count <= 1)
                {
                    return false;
                }

                if (!NetworkServer.active)
                {
                    return false;
                }

                if (!NetworkServer.localClientActive)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the NetworkIdentity on the adapter's GameObject and caches it after the first
        /// successful lookup.
        /// </summary>
        public static NetworkIdentity MultiView
        {

            get
            {
                if (_multiView != null)
                {
                    return _multiView;
                }

                // With no adapter in the scene there is no component to read, so null is returned
                // and nothing is cached.
                if (Instance == null)
                {
                    return null;
                }

                // If the adapter has no NetworkIdentity, this stores null and the lookup is tried
                // again on the next access.
                _multiView = Instance.GetComponent<NetworkIdentity>();

                return _multiView;
            }
        }
    }
}
