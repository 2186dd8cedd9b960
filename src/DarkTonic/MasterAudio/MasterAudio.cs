/*
 * Keeps the scene's whole audio state (groups, buses, playlists, playlist controllers, custom
 * events and the sounds now playing) in lists on one MasterAudio component, and exposes it through
 * static members that reach that component via the lazily found Instance. Lookups through
 * GrabGroup, FindBus, FindController and FindPlaylist match by exact name, and when the name is
 * missing they log an error and the caller changes nothing. Every sound play goes through Play,
 * which appends a SoundGroupVariation to PlayingSounds; stops, fades and pauses pick sounds with
 * small predicate builders and hand them to EndSounds or PauseSounds. Group and bus volume and
 * pitch share FadeToVolume and GlideByPitch, and playlist calls resolve their controller through
 * FindController, where a null name means the first controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// The audio manager. One is put in the scene, which declares its sound groups, buses, playlists
    /// and playlist controllers on it; the static members act on that one. The engine's sound output
    /// is not part of this project: a sound plays by being in PlayingSounds until something ends it,
    /// and there is no clock, so a fade reaches its end at once.
    /// </summary>
    public class MasterAudio : MonoBehaviour {
        /// <summary>
        /// Kept on each CustomEvent by CreateCustomEvent; FireCustomEvent in this class records
        /// firings without reading it, and the same holds for EventReceiveFilter.
        /// </summary>
        public enum CustomEventReceiveMode {
            Always,
            Never,
            WhenDistanceLessThan,
            WhenDistanceMoreThan
        }

        public enum EventReceiveFilter {
            All,
            Closest,
            Random
        }

        /// <summary>
        /// The shared result that marks a fire-and-forget play that succeeded.
        /// </summary>
        public static readonly PlaySoundResult AndForgetSuccessResult = new PlaySoundResult();
        public static readonly WaitForEndOfFrame EndOfFrameDelay = new WaitForEndOfFrame();

        /// <summary>
        /// Cache for Instance, filled on first use and searched for again whenever it compares
        /// equal to null, which for a Unity object also covers a destroyed component.
        /// </summary>
        private static MasterAudio _instance;

        /// <summary>
        /// Filled by the scene at startup; lookups take the first entry with a matching name, so of
        /// two groups sharing a name, only the first is reached.
        /// </summary>
        public readonly List<SoundGroup> SoundGroups = new List<SoundGroup>();
        public readonly List<Bus> Buses = new List<Bus>();
        public readonly List<Playlist> Playlists = new List<Playlist>();
        public readonly List<PlaylistController> PlaylistControllers = new List<PlaylistController>();
        public readonly List<CustomEvent> CustomEvents = new List<CustomEvent>();
        /// <summary>
        /// A sound counts as playing exactly while it is in this list: Play appends, EndSounds
        /// removes, and pausing only sets a flag on the entry.
        /// </summary>
        public readonly List<SoundGroupVariation> PlayingSounds = new List<SoundGroupVariation>();
        /// <summary>
        /// Set only by MuteEverything and UnmuteEverything; muting neither removes nor pauses any
        /// entry of PlayingSounds.
        /// </summary>
        public bool IsMixerMuted;
        /// <summary>
        /// Stored as given through MasterVolumeLevel and PlaylistMasterVolume, with no clamping;
        /// both start at full level 1.
        /// </summary>
        private float _masterVolumeLevel = 1f;
        private float _playlistMasterVolume = 1f;

        /// <summary>
        /// When the scene holds no MasterAudio, FindObjectOfType gives null, so each static member
        /// that reads a list or field through Instance throws NullReferenceException, and the
        /// search repeats on every access until a component exists.
        /// </summary>
        private static MasterAudio Instance {
            get {
                if (_instance == null) {
                    _instance = (MasterAudio)FindObjectOfType(typeof(MasterAudio));
                }

                return _instance;
            }
        }

        #region Lookups
        /// <summary>
        /// Builds a new list on each read, in declaration order; changing the returned list does
        /// not rename or remove any group.
        /// </summary>
        public static List<string> RuntimeSoundGroupNames {
            get { return Instance.SoundGroups.Select(group => group.Name).ToList(); }
        }

        public static List<string> RuntimeBusNames {
            get { return Instance.Buses.Select(bus => bus.Name).ToList(); }
        }

        /// <summary>
        /// Matching is exact and case-sensitive; callers that only probe for a group pass
        /// logIfMissing false to skip the error.
        /// </summary>
        public static SoundGroup GrabGroup(string sType, bool logIfMissing = true) {
            var group = Instance.SoundGroups.Find(soundGroup => soundGroup.Name == sType);
            if (group == null && logIfMissing) {
                Debug.LogError("Could not grab Sound Group '" + sType + "' because it does not exist in this scene.");
            }

            return group;
        }

        /// <summary>
        /// Unlike FindBus this never logs, so CreateBus can test for an existing name without an
        /// error.
        /// </summary>
        public static Bus GrabBusByName(string busName) {
            return Instance.Buses.Find(bus => bus.Name == busName);
        }

        public static CustomEvent GetCustomEventByName(string customEventName) {
            return Instance.CustomEvents.Find(customEvent => customEvent.Name == customEventName);
        }
        #endregion

        #region Sounds
        /// <summary>
        /// With no actor, the sound's Actor stays null, so a transform-based stop or pause reaches
        /// it only when given a null transform, since OfActor compares Actor directly.
        /// </summary>
        public static PlaySoundResult PlaySound(string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return Play(sType, volumePercentage, pitch, delaySoundTime, variationName, null, null, false);
        }

        /// <summary>
        /// True exactly when Play added a sound; the result itself is dropped.
        /// </summary>
        public static bool PlaySoundAndForget(string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return PSRAsSuccessBool(PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName));
        }

        public static PlaySoundResult PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return Play(sType, volumePercentage, pitch, delaySoundTime, variationName, sourcePosition, null, false);
        }

        public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return PSRAsSuccessBool(PlaySound3DAtVector3(sType, sourcePosition, volumePercentage, pitch, delaySoundTime, variationName));
        }

        /// <summary>
        /// The transform's position is read once, here, into FixedPosition, so moving the transform
        /// later does not move the sound. The transform is also kept as Actor, so the
        /// transform-based stops match this sound. A null transform throws before the group is
        /// looked up.
        /// </summary>
        public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return Play(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans.position, sourceTrans, false);
        }

        public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return PSRAsSuccessBool(PlaySound3DAtTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));
        }

        /// <summary>
        /// Keeps the transform as Actor with FollowsActor set, and records no fixed position.
        /// </summary>
        public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform sourceTrans, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return Play(sType, volumePercentage, pitch, delaySoundTime, variationName, null, sourceTrans, true);
        }

        public static bool PlaySound3DFollowTransformAndForget(string sType, Transform sourceTrans, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
            return PSRAsSuccessBool(PlaySound3DFollowTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));
        }

        /// <summary>
        /// A play that did not happen gives a null result.
        /// </summary>
        public static bool PSRAsSuccessBool(PlaySoundResult psr) {
            return psr != null;
        }

        /// <summary>
        /// Plays the named variation, else the next one of the group's pool, refilling the pool when
        /// it has run out. An unknown group or variation plays nothing.
        /// </summary>
        private static PlaySoundResult Play(string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName, Vector3? position, Transform actor, bool followsActor) {
            // GrabGroup has already logged a missing name, so this path returns null without a
            // second message.
            var group = GrabGroup(sType);
            if (group == null) {
                return null;
            }

            // Without a variation name, the group's pool is used as a queue: each play takes
            // Pool[0] and removes it, and the pool is refilled only once it is empty. With three
            // entries in the pool, plays one to three take them in order, and the fourth play
            // refills the pool first.
            if (string.IsNullOrEmpty(variationName)) {
                if (group.Pool.Count == 0) {
                    group.RefillPool();
                }

                variationName = group.Pool[0];
                group.Pool.RemoveAt(0);
            } else if (!group.VariationNames.Contains(variationName)) {
                Debug.LogError("Sound Group '" + sType + "' has no variation '" + variationName + "'.");
                return null;
            }

            // Volume, pitch and delay are only recorded on the entry; nothing in this class reads
            // them back.
            var variation = new SoundGroupVariation {
                Group = group,
                Name = variationName,
                VolumePercentage = volumePercentage,
                Pitch = pitch,
                DelaySoundTime = delaySoundTime,
                FixedPosition = position,
                Actor = actor,
                FollowsActor = followsActor
            };
            Instance.PlayingSounds.Add(variation);
            // Each successful play gets a fresh result carrying its variation; each failure above
            // returns null, which PSRAsSuccessBool turns into false.
            return new PlaySoundResult { ActingVariation = variation };
        }

        /// <summary>
        /// The matches are copied with ToList first, because removing from PlayingSounds while
        /// Where is still enumerating it would throw InvalidOperationException. Each sound leaves
        /// the list before its Finish runs.
        /// </summary>
        private static void EndSounds(Func<SoundGroupVariation, bool> match) {
            foreach (var sound in Instance.PlayingSounds.Where(match).ToList()) {
                Instance.PlayingSounds.Remove(sound);
                sound.Finish();
            }
        }

        /// <summary>
        /// Only sets IsPaused, so paused sounds stay in PlayingSounds and still match stops; no
        /// copy is needed because the list itself does not change.
        /// </summary>
        private static void PauseSounds(Func<SoundGroupVariation, bool> match, bool isPaused) {
            foreach (var sound in Instance.PlayingSounds.Where(match)) {
                sound.IsPaused = isPaused;
            }
        }

        private static Func<SoundGroupVariation, bool> OfActor(Transform actor) {
            return sound => sound.Actor == actor;
        }

        private static Func<SoundGroupVariation, bool> InGroup(string sType) {
            return sound => sound.Group.Name == sType;
        }

        private static Func<SoundGroupVariation, bool> OfActorInGroup(Transform actor, string sType) {
            return sound => sound.Actor == actor && sound.Group.Name == sType;
        }

        /// <summary>
        /// Reads the group's BusName when each sound is tested, so after RouteGroupToBus, a bus
        /// call also reaches sounds already playing in the moved group. After DeleteBusByName,
        /// those groups have a null BusName and match only OnBus(null).
        /// </summary>
        private static Func<SoundGroupVariation, bool> OnBus(string busName) {
            return sound => sound.Group.BusName == busName;
        }

        private static Func<SoundGroupVariation, bool> OfActorOnBus(Transform actor, string busName) {
            return sound => sound.Actor == actor && sound.Group.BusName == busName;
        }

        /// <summary>
        /// Matches every entry; the mixer-wide pause, unpause and stop use it.
        /// </summary>
        private static bool AllSounds(SoundGroupVariation sound) {
            return true;
        }

        public static void StopAllSoundsOfTransform(Transform sourceTrans) {
            EndSounds(OfActor(sourceTrans));
        }

        public static void StopSoundGroupOfTransform(Transform sourceTrans, string sType) {
            EndSounds(OfActorInGroup(sourceTrans, sType));
        }

        public static void PauseAllSoundsOfTransform(Transform sourceTrans) {
            PauseSounds(OfActor(sourceTrans), true);
        }

        public static void PauseSoundGroupOfTransform(Transform sourceTrans, string sType) {
            PauseSounds(OfActorInGroup(sourceTrans, sType), true);
        }

        public static void UnpauseAllSoundsOfTransform(Transform sourceTrans) {
            PauseSounds(OfActor(sourceTrans), false);
        }

        public static void UnpauseSoundGroupOfTransform(Transform sourceTrans, string sType) {
            PauseSounds(OfActorInGroup(sourceTrans, sType), false);
        }

        /// <summary>
        /// With no clock, the fade is over at once: matching sounds end now and fadeTime is not
        /// read. The other FadeOut methods behave the same way.
        /// </summary>
        public static void FadeOutAllSoundsOfTransform(Transform sourceTrans, float fadeTime) {
            EndSounds(OfActor(sourceTrans));
        }

        public static void FadeOutSoundGroupOfTransform(Transform sourceTrans, string sType, float fadeTime) {
            EndSounds(OfActorInGroup(sourceTrans, sType));
        }

        /// <summary>
        /// Filters on the group name directly, without GrabGroup, so an unknown name logs nothing
        /// and ends nothing.
        /// </summary>
        public static void StopAllOfSound(string sType) {
            EndSounds(InGroup(sType));
        }

        public static void FadeOutAllOfSound(string sType, float fadeTime) {
            EndSounds(InGroup(sType));
        }

        public static void PauseSoundGroup(string sType) {
            PauseSounds(InGroup(sType), true);
        }

        public static void UnpauseSoundGroup(string sType) {
            PauseSounds(InGroup(sType), false);
        }

        /// <summary>
        /// Matches on both the actor and the bus its group is routed to at that moment, so another
        /// actor's sound on the same bus is left alone.
        /// </summary>
        public static void PauseBusOfTransform(Transform sourceTrans, string busName) {
            PauseSounds(OfActorOnBus(sourceTrans, busName), true);
        }

        public static void UnpauseBusOfTransform(Transform sourceTrans, string busName) {
            PauseSounds(OfActorOnBus(sourceTrans, busName), false);
        }

        public static void StopBusOfTransform(Transform sourceTrans, string busName) {
            EndSounds(OfActorOnBus(sourceTrans, busName));
        }

        public static void PauseBus(string busName) {
            PauseSounds(OnBus(busName), true);
        }

        public static void UnpauseBus(string busName) {
            PauseSounds(OnBus(busName), false);
        }

        public static void StopBus(string busName) {
            EndSounds(OnBus(busName));
        }
        #endregion

        #region Mixer and everything
        public static float MasterVolumeLevel {
            get { return Instance._masterVolumeLevel; }
            set { Instance._masterVolumeLevel = value; }
        }

        public static float PlaylistMasterVolume {
            get { return Instance._playlistMasterVolume; }
            set { Instance._playlistMasterVolume = value; }
        }

        /// <summary>
        /// Pauses sounds only; IsMixerMuted and the playlist controllers are left as they are.
        /// </summary>
        public static void PauseMixer() {
            PauseSounds(AllSounds, true);
        }

        public static void UnpauseMixer() {
            PauseSounds(AllSounds, false);
        }

        public static void StopMixer() {
            EndSounds(AllSounds);
        }

        public static void StopEverything() {
            StopMixer();
            StopAllPlaylists();
        }

        public static void PauseEverything() {
            PauseMixer();
            PauseAllPlaylists();
        }

        public static void UnpauseEverything() {
            UnpauseMixer();
            UnpauseAllPlaylists();
        }

        /// <summary>
        /// Mutes by flag only: sounds keep their place in PlayingSounds and their pause state,
        /// while every controller's IsMuted is set.
        /// </summary>
        public static void MuteEverything() {
            Instance.IsMixerMuted = true;
            MuteAllPlaylists();
        }

        public static void UnmuteEverything() {
            Instance.IsMixerMuted = false;
            UnmuteAllPlaylists();
        }
        #endregion

        #region Groups
        /// <summary>
        /// Runs the action on the group; an unknown group logs an error and changes nothing.
        /// </summary>
        private static void WithGroup(string sType, Action<SoundGroup> action) {
            // GrabGroup logs a missing name, so callers need no check of their own.
            var group = GrabGroup(sType);
            if (group != null) {
                action(group);
            }
        }

        /// <summary>
        /// glideTime is not read: the pitch is added at once, and the callback, if any, runs before
        /// this returns. A group at pitch 1 given 0.5 ends at 1.5; a negative addition lowers the
        /// pitch.
        /// </summary>
        public static void GlideSoundGroupByPitch(string sType, float pitchAddition, float glideTime, Action completionCallback = null) {
            WithGroup(sType, group => GlideByPitch(group, pitchAddition, completionCallback));
        }

        /// <summary>
        /// fadeTime is not read; InGroup supplies the group's playing sounds so that
        /// willStopAfterFade can end them.
        /// </summary>
        public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, Action completionCallback, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            WithGroup(sType, group => FadeToVolume(group, InGroup(sType), newVolume, completionCallback, willStopAfterFade, willResetVolumeAfterFade));
        }

        /// <summary>
        /// Stores the level as given, with no range check.
        /// </summary>
        public static void SetGroupVolume(string sType, float volumeLevel) {
            WithGroup(sType, group => group.Volume = volumeLevel);
        }

        /// <summary>
        /// Both names must exist. GrabGroup logs a missing group, and only when the group is found
        /// does FindBus check for the bus and log if it is missing, since &amp;&amp; stops at the
        /// first failure. In either failure the group keeps its old bus.
        /// </summary>
        public static void RouteGroupToBus(string sType, string busName) {
            var group = GrabGroup(sType);
            if (group != null && FindBus(busName) != null) {
                group.BusName = busName;
            }
        }

        public static void RefillSoundGroupPool(string sType) {
            WithGroup(sType, group => group.RefillPool());
        }

        /// <summary>
        /// The group's playing sounds are ended before the group leaves the list, so PlayingSounds
        /// keeps no entry of a group with that name.
        /// </summary>
        public static void DeleteSoundGroup(string sType) {
            WithGroup(sType, group => {
                EndSounds(InGroup(sType));
                Instance.SoundGroups.Remove(group);
            });
        }

        /// <summary>
        /// shouldCheckMuteStatus: the callers pass true or leave it out; there is no derived mute
        /// state here to bring up to date, so it changes nothing. The same holds for the group's
        /// other mute and solo methods and for the bus's.
        /// </summary>
        public static void MuteGroup(string sType, bool shouldCheckMuteStatus) {
            WithGroup(sType, group => group.IsMuted = true);
        }

        public static void UnmuteGroup(string sType, bool shouldCheckMuteStatus) {
            WithGroup(sType, group => group.IsMuted = false);
        }

        public static void SoloGroup(string sType, bool shouldCheckMuteStatus) {
            WithGroup(sType, group => group.IsSoloed = true);
        }

        public static void UnsoloGroup(string sType, bool shouldCheckMuteStatus) {
            WithGroup(sType, group => group.IsSoloed = false);
        }

        /// <summary>
        /// isTemporary: the server passes false; every setting here lasts until it is removed, so it
        /// changes nothing. The same holds for CreateBus.
        /// </summary>
        public static void AddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime, bool isTemporary = false) {
            // A group holds one set of duck settings; adding again replaces the earlier set, and
            // RemoveSoundGroupFromDuckList clears it.
            WithGroup(sType, group => group.Ducking = new DuckSettings { RiseVolumeStart = riseVolumeStart, DuckedVolumeCut = duckedVolCut, UnduckTime = unduckTime });
        }

        public static void RemoveSoundGroupFromDuckList(string sType) {
            WithGroup(sType, group => group.Ducking = null);
        }

        /// <summary>
        /// Shared by groups and buses through their common MixerChannel type.
        /// </summary>
        private static void GlideByPitch(MixerChannel channel, float pitchAddition, Action completionCallback) {
            channel.Pitch += pitchAddition;
            if (completionCallback != null) {
                completionCallback();
            }
        }

        /// <summary>
        /// Order matters: the old volume is saved, the new one is set, matching sounds are ended,
        /// the old volume is restored, and the callback runs last so it sees the final state.
        /// Starting from 0.8 with newVolume 0.2 and both stop and reset true, the sounds end and
        /// the channel is back at 0.8; with reset false, it stays at 0.2.
        /// </summary>
        private static void FadeToVolume(MixerChannel channel, Func<SoundGroupVariation, bool> sounds, float newVolume, Action completionCallback, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            var earlierVolume = channel.Volume;
            channel.Volume = newVolume;
            if (willStopAfterFade) {
                EndSounds(sounds);
            }

            if (willResetVolumeAfterFade) {
                channel.Volume = earlierVolume;
            }

            if (completionCallback != null) {
                completionCallback();
            }
        }
        #endregion

        #region Buses
        /// <summary>
        /// The logging counterpart of GrabBusByName, used wherever a missing bus is an error.
        /// </summary>
        private static Bus FindBus(string busName) {
            var bus = GrabBusByName(busName);
            if (bus == null) {
                Debug.LogError("Bus '" + busName + "' does not exist in this scene.");
            }

            return bus;
        }

        /// <summary>
        /// Runs the action on the bus; an unknown bus logs an error and changes nothing.
        /// </summary>
        private static void WithBus(string busName, Action<Bus> action) {
            var bus = FindBus(busName);
            if (bus != null) {
                action(bus);
            }
        }

        /// <summary>
        /// Returns false for an existing name whether or not errorOnExisting asks for the log;
        /// otherwise the new bus is appended and true is returned.
        /// </summary>
        public static bool CreateBus(string busName, bool errorOnExisting, bool isTemporary = false) {
            if (GrabBusByName(busName) != null) {
                if (errorOnExisting) {
                    Debug.LogError("Bus '" + busName + "' already exists.");
                }

                return false;
            }

            Instance.Buses.Add(new Bus(busName));
            return true;
        }

        /// <summary>
        /// The bus's groups are left on no bus.
        /// </summary>
        public static void DeleteBusByName(string busName) {
            // The bus is removed before its groups are cleared. The loop changes the groups'
            // BusName, not the SoundGroups list, so the Where enumeration is not disturbed.
            WithBus(busName, bus => {
                Instance.Buses.Remove(bus);
                foreach (var group in Instance.SoundGroups.Where(group => group.BusName == busName)) {
                    group.BusName = null;
                }
            });
        }

        /// <summary>
        /// Sets the pitch outright, whereas GlideBusByPitch adds to it.
        /// </summary>
        public static void ChangeBusPitch(string busName, float pitch) {
            WithBus(busName, bus => bus.Pitch = pitch);
        }

        public static void GlideBusByPitch(string busName, float pitchAddition, float glideTime, Action completionCallback) {
            WithBus(busName, bus => GlideByPitch(bus, pitchAddition, completionCallback));
        }

        /// <summary>
        /// OnBus supplies the sounds routed to this bus at that moment, which willStopAfterFade
        /// ends.
        /// </summary>
        public static void FadeBusToVolume(string busName, float newVolume, float fadeTime, Action completionCallback, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            WithBus(busName, bus => FadeToVolume(bus, OnBus(busName), newVolume, completionCallback, willStopAfterFade, willResetVolumeAfterFade));
        }

        public static void MuteBus(string busName) {
            WithBus(busName, bus => bus.IsMuted = true);
        }

        public static void UnmuteBus(string busName, bool shouldCheckMuteStatus) {
            WithBus(busName, bus => bus.IsMuted = false);
        }

        /// <summary>
        /// Flips the current flag, so two calls leave the bus as it was.
        /// </summary>
        public static void ToggleMuteBus(string busName) {
            WithBus(busName, bus => bus.IsMuted = !bus.IsMuted);
        }

        public static void SoloBus(string busName) {
            WithBus(busName, bus => bus.IsSoloed = true);
        }

        public static void UnsoloBus(string busName, bool shouldCheckMuteStatus = true) {
            WithBus(busName, bus => bus.IsSoloed = false);
        }
        #endregion

        #region Playlists
        /// <summary>
        /// Runs the action on the named playlist controller, or on the first one when no name is
        /// given. A controller that cannot be found logs an error and changes nothing.
        /// </summary>
        private static void WithController(string playlistControllerName, Action<PlaylistController> action) {
            var controller = FindController(playlistControllerName);
            if (controller != null) {
                action(controller);
            }
        }

        /// <summary>
        /// Only null selects the first controller; an empty string is looked up as a name. With no
        /// controllers, or no match, the error is logged and null is returned, and a null name
        /// prints as empty quotes.
        /// </summary>
        private static PlaylistController FindController(string playlistControllerName) {
            var controller = playlistControllerName == null
                ? Instance.PlaylistControllers.FirstOrDefault()
                : Instance.PlaylistControllers.Find(playlistController => playlistController.Name == playlistControllerName);
            if (controller == null) {
                Debug.LogError("There is no Playlist Controller '" + playlistControllerName + "' in this scene.");
            }

            return controller;
        }

        /// <summary>
        /// Exact-name lookup that logs when the playlist is missing.
        /// </summary>
        private static Playlist FindPlaylist(string playlistName) {
            var playlist = Instance.Playlists.Find(list => list.Name == playlistName);
            if (playlist == null) {
                Debug.LogError("There is no Playlist '" + playlistName + "' in this scene.");
            }

            return playlist;
        }

        public static void MutePlaylist() {
            MutePlaylist(null);
        }

        public static void MutePlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsMuted = true);
        }

        /// <summary>
        /// The All methods act on the list directly, so with no controllers they do nothing and log
        /// nothing.
        /// </summary>
        public static void MuteAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsMuted = true);
        }

        public static void UnmutePlaylist() {
            UnmutePlaylist(null);
        }

        public static void UnmutePlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsMuted = false);
        }

        public static void UnmuteAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsMuted = false);
        }

        public static void ToggleMutePlaylist() {
            ToggleMutePlaylist(null);
        }

        public static void ToggleMutePlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsMuted = !controller.IsMuted);
        }

        public static void ToggleMuteAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsMuted = !controller.IsMuted);
        }

        public static void PausePlaylist() {
            PausePlaylist(null);
        }

        public static void PausePlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsPaused = true);
        }

        public static void PauseAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsPaused = true);
        }

        public static void UnpausePlaylist() {
            UnpausePlaylist(null);
        }

        public static void UnpausePlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsPaused = false);
        }

        public static void UnpauseAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsPaused = false);
        }

        public static void StopPlaylist() {
            StopPlaylist(null);
        }

        public static void StopPlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.Stop());
        }

        public static void StopAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.Stop());
        }

        public static void TriggerNextPlaylistClip() {
            TriggerNextPlaylistClip(null);
        }

        public static void TriggerNextPlaylistClip(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.Next());
        }

        public static void TriggerNextClipAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.Next());
        }

        public static void TriggerRandomPlaylistClip() {
            TriggerRandomPlaylistClip(null);
        }

        public static void TriggerRandomPlaylistClip(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.Random());
        }

        public static void TriggerRandomClipAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.Random());
        }

        public static void RestartPlaylist() {
            RestartPlaylist(null);
        }

        public static void RestartPlaylist(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.Restart());
        }

        public static void RestartAllPlaylists() {
            Instance.PlaylistControllers.ForEach(controller => controller.Restart());
        }

        /// <summary>
        /// Passes a null controller name, so the first controller receives the playlist and plays
        /// its first clip.
        /// </summary>
        public static void StartPlaylist(string playlistName) {
            ChangePlaylistByName(null, playlistName, true);
        }

        public static void StartPlaylist(string playlistControllerName, string playlistName) {
            ChangePlaylistByName(playlistControllerName, playlistName, true);
        }

        public static void ChangePlaylistByName(string playlistName, bool playFirstClip) {
            ChangePlaylistByName(null, playlistName, playFirstClip);
        }

        /// <summary>
        /// Gives the controller the playlist; it plays the first clip when playFirstClip, else it
        /// waits, stopped.
        /// </summary>
        public static void ChangePlaylistByName(string playlistControllerName, string playlistName, bool playFirstClip) {
            // The playlist is looked up first; when it is missing, only that error is logged and
            // no controller is searched.
            var playlist = FindPlaylist(playlistName);
            if (playlist != null) {
                WithController(playlistControllerName, controller => controller.Change(playlist, playFirstClip));
            }
        }

        public static void StopLoopingAllCurrentSongs() {
            Instance.PlaylistControllers.ForEach(controller => controller.IsCurrentSongLooping = false);
        }

        public static void StopLoopingCurrentSong() {
            StopLoopingCurrentSong(null);
        }

        public static void StopLoopingCurrentSong(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.IsCurrentSongLooping = false);
        }

        public static void StopPlaylistAfterCurrentSong() {
            StopPlaylistAfterCurrentSong(null);
        }

        public static void StopPlaylistAfterCurrentSong(string playlistControllerName) {
            WithController(playlistControllerName, controller => controller.StopsAfterCurrentSong = true);
        }

        public static void StopAllPlaylistsAfterCurrentSongs() {
            Instance.PlaylistControllers.ForEach(controller => controller.StopsAfterCurrentSong = true);
        }

        public static void QueuePlaylistClip(string clipName) {
            QueuePlaylistClip(null, clipName);
        }

        public static void QueuePlaylistClip(string playlistControllerName, string clipName) {
            // The clip is added without checking it against the playlist, and the same name can be
            // queued more than once.
            WithController(playlistControllerName, controller => controller.QueuedClips.Add(clipName));
        }

        /// <summary>
        /// Plays the clip at once; returns whether the playlist holds it.
        /// </summary>
        public static bool TriggerPlaylistClip(string clipName) {
            return TriggerPlaylistClip(null, clipName);
        }

        public static bool TriggerPlaylistClip(string playlistControllerName, string clipName) {
            var controller = FindController(playlistControllerName);
            // && stops at a missing controller, which FindController has already logged, and
            // returns false without calling Trigger.
            return controller != null && controller.Trigger(clipName);
        }

        public static void FadePlaylistToVolume(float targetVolume, float fadeTime) {
            FadePlaylistToVolume(null, targetVolume, fadeTime);
        }

        /// <summary>
        /// fadeTime is not read; the controller's Volume takes the target at once, and
        /// FadeAllPlaylistsToVolume does the same for each controller.
        /// </summary>
        public static void FadePlaylistToVolume(string playlistControllerName, float targetVolume, float fadeTime) {
            WithController(playlistControllerName, controller => controller.Volume = targetVolume);
        }

        public static void FadeAllPlaylistsToVolume(float targetVolume, float fadeTime) {
            Instance.PlaylistControllers.ForEach(controller => controller.Volume = targetVolume);
        }

        /// <summary>
        /// Sets the playlist's pitch, or with a song name only that song's.
        /// </summary>
        public static void ChangePlaylistPitch(string playlistName, float pitch, string songName) {
            var playlist = FindPlaylist(playlistName);
            if (playlist == null) {
                return;
            }

            // A null or empty song name sets the whole playlist's Pitch; otherwise only the entry
            // for that song name is written, and Pitch keeps its value.
            if (string.IsNullOrEmpty(songName)) {
                playlist.Pitch = pitch;
            } else {
                playlist.SongPitches[songName] = pitch;
            }
        }

        /// <summary>
        /// Removes the playlist and stops every controller that plays it.
        /// </summary>
        public static void DeletePlaylist(string playlistName) {
            var playlist = FindPlaylist(playlistName);
            if (playlist == null) {
                return;
            }

            // Controllers are matched by reference to the removed playlist, stopped, and then left
            // with no playlist.
            Instance.Playlists.Remove(playlist);
            foreach (var controller in Instance.PlaylistControllers.Where(controller => controller.Playlist == playlist)) {
                controller.Stop();
                controller.Playlist = null;
            }
        }
        #endregion

        #region Custom events
        /// <summary>
        /// A name that exists keeps its first settings, and logs an error when errorOnDuplicate.
        /// fromNetwork: true when a command from another machine creates the event; the event is
        /// the same either way.
        /// </summary>
        public static void CreateCustomEvent(string customEventName, CustomEventReceiveMode eventReceiveMode, float distanceThreshold, EventReceiveFilter receiveFilter, int filterModeQty, string categoryName, bool errorOnDuplicate, bool fromNetwork = false) {
            // Duplicates are found by exact name; the existing event keeps its first settings, and
            // the method returns without adding anything.
            if (GetCustomEventByName(customEventName) != null) {
                if (errorOnDuplicate) {
                    Debug.LogError("Custom Event '" + customEventName + "' already exists.");
                }

                return;
            }

            Instance.CustomEvents.Add(new CustomEvent {
                Name = customEventName,
                ReceiveMode = eventReceiveMode,
                DistanceThreshold = distanceThreshold,
                ReceiveFilter = receiveFilter,
                FilterModeQty = filterModeQty,
                CategoryName = categoryName
            });
        }

        /// <summary>
        /// Records a firing with the origin's position; fromNetwork as for CreateCustomEvent.
        /// </summary>
        public static void FireCustomEvent(string customEventName, Transform originObject, bool fromNetwork = false) {
            var customEvent = GetCustomEventByName(customEventName);
            if (customEvent == null) {
                Debug.LogError("Custom Event '" + customEventName + "' does not exist.");
                return;
            }

            // Vector3 is a struct, so the origin's position at firing time is stored and later
            // moves do not change it. Each firing is appended, repeats included, and the event's
            // receive settings are not consulted. A null origin throws here, after the lookup.
            customEvent.FiredAt.Add(originObject.position);
        }
        #endregion
    }
}
