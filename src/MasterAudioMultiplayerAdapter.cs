/*
 * Static multiplayer wrappers around the MasterAudio API, on a NetworkBehaviour whose object is
 * required to carry a NetworkIdentity. Each wrapper first checks its inputs, usually the Sound
 * Group or bus name and the actor Transform. It then runs the audio action on the calling client
 * and, when CanSendRPCs is true, passes the same request to a CallCmd method on the static
 * Instance. The Transform-scoped stop, pause, unpause and fade calls resolve the actor's network
 * id and name before anything plays locally, and they abort when no id comes back. Most other
 * calls hand a local lambda and a network lambda to FireAudioOnOriginatorAndSendRPC, while the
 * play calls go to overloads that take the public method's name as their first argument.
 */
using System;
using System.Collections;
using DarkTonic.MasterAudio;
// ReSharper disable once RedundantUsingDirective
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;

namespace DarkTonic.MasterAudio.Multiplayer {
	[RequireComponent(typeof(NetworkIdentity))]
	public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
		#region Public properties
		public bool LogDiagnostics = false;
		public bool CheckClientTargetName = false;

		#endregion

		#region Private static fields
		// ReSharper disable InconsistentNaming
		private const string CalledWithoutTransform = "You have called {0} without passing in a Transform. Aborting.";
		/// <summary>
		/// Warning template whose {0} takes the name of the object that was passed in; the next
		/// message has no placeholder and is used as is.
		/// </summary>
		private const string ActorMissingNetworkView = "You will not be able to play sounds across more than one client because you have passed in an object that has no NetworkIdentity: '{0}'. Please ensure that it or one of its parents have a NetworkIdentity.";
		private const string MissingMasterAudioView = "You will not be able to play sounds across more than one client because you are missing a NetworkIdentity component on the Master Audio game object.";
		private const char IndexSeparator = ',';
		private const char NameSeparator = '~';
		// ReSharper restore InconsistentNaming
		private const int LastXCharsOfNameToMatch = 5;
		private static int _initialStringBuilderCapacity = 0;
		private static NetworkIdentity _multiView;

		private static MasterAudioMultiplayerAdapter _instance;
		#endregion

		#region Public Static methods

		// ReSharper disable MethodOverloadWithOptionalParameter
		public static PlaySoundResult PlaySound(Transform actor, string sType, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			// Passes the public method's name and true; PlaySoundAndForget passes false with
			// otherwise identical arguments.
			return PlaySound("PlaySound", true, actor, sType, volumePercentage, pitch, delaySoundTime, variationName);
		}

		public static bool PlaySoundAndForget(Transform actor, string sType, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			// MasterAudio.PSRAsSuccessBool reduces the PlaySoundResult to a bool, so callers of
			// the AndForget variants get no handle to the playing variation.
			return MasterAudio.PSRAsSuccessBool(PlaySound("PlaySoundAndForget", false, actor, sType, volumePercentage, pitch, delaySoundTime, variationName));
		}

		public static PlaySoundResult PlaySound3DAtVector3(Transform actor, string sType, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			// The guard must come before the call below, because reading actor.position on a null
			// or destroyed Transform would throw. The caller gets a null result rather than an
			// exception.
			if (actor == null) {
				LogMissingTransform("PlaySound3DAtVector3");
				return null;
			}

			// actor.position is read once into a Vector3 value here, so the sound is placed at
			// where the actor was at call time.
			return PlaySound3DAtVector3("PlaySound3DAtVector3", true, actor, sType, actor.position, volumePercentage,
				pitch, delaySoundTime, variationName);
		}

		public static bool PlaySound3DAtVector3AndForget(Transform actor, string sType, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			// Same guard as PlaySound3DAtVector3, but it reports failure as false because this
			// variant returns a bool.
			if (actor == null) {
				LogMissingTransform("PlaySound3DAtVector3AndForget");
				return false;
			}

			return MasterAudio.PSRAsSuccessBool(PlaySound3DAtVector3("PlaySound3DAtVector3AndForget", false, actor, sType, actor.position, volumePercentage,
				pitch, delaySoundTime, variationName));
		}

		/// <summary>
		/// Takes sType before actor, the reverse of PlaySound and PlaySound3DAtVector3, so
		/// positional callers must not swap the arguments.
		/// </summary>
		public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform actor, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			return PlaySoundAtTransform("PlaySound3DAtTransform", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
		}

		public static bool PlaySound3DAtTransformAndForget(string sType, Transform actor, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			return MasterAudio.PSRAsSuccessBool(PlaySoundAtTransform("PlaySound3DAtTransformAndForget", false, sType, actor, volumePercentage, pitch, delaySoundTime, variationName));
		}

		/// <summary>
		/// Same argument order as PlaySound3DAtTransform: group name first, then the Transform.
		/// </summary>
		public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform actor, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			return PlaySound3DFollowTransform("PlaySound3DFollowTransform", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);
		}

		public static bool PlaySound3DFollowTransformAndForget(string sType, Transform actor, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null) {
			return MasterAudio.PSRAsSuccessBool(PlaySound3DFollowTransform("PlaySound3DFollowTransformAndForget", false, sType, actor, volumePercentage, pitch, delaySoundTime, variationName));
		}

		// ReSharper disable once MemberCanBePrivate.Global
		public static IEnumerator PlaySoundAndWaitUntilFinished(Transform actor, string sType, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null, Action completedAction = null) {

			// An unknown group ends the coroutine before anything plays, and completedAction is
			// never invoked on this path.
			if (!DoesSoundGroupExist(sType)) {
				yield break;
			}

			var result = PlaySound("PlaySoundAndWaitUntilFinished", true, actor, sType, volumePercentage, pitch, delaySoundTime, variationName);

			// done is captured by the anonymous handler below, so setting it inside the handler
			// ends the polling loop here.
			var done = false;

			// With no result or no acting variation there is no SoundFinished event to wait on, so
			// the coroutine stops early and again skips completedAction.
			if (result == null || result.ActingVariation == null) {
				yield break;
			}

			result.ActingVariation.SoundFinished += delegate {
				done = true;
			};

			// Polls once per MasterAudio.EndOfFrameDelay yield. If SoundFinished is never raised,
			// the loop keeps running for as long as the coroutine is alive.
			while (!done) {
				yield return MasterAudio.EndOfFrameDelay;
			}

			// Reached only after the finished event has set done, so the callback always follows
			// the end of the sound, never its start.
			if (completedAction != null) {
				completedAction();
			}
		}

		public static IEnumerator PlaySound3DAtTransformAndWaitUntilFinished(string sType, Transform actor, float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null, Action completedAction = null) {

			if (!DoesSoundGroupExist(sType)) {
				yield break;
			}

			// Same wait pattern as PlaySoundAndWaitUntilFinished, but the sound is played at the
			// actor's Transform.
			var result = PlaySoundAtTransform("PlaySound3DAtTransformAndWaitUntilFinished", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);

			var done = false;

			if (result == null || result.ActingVariation == null) {
				yield break;
			}

			result.ActingVariation.SoundFinished += delegate {
				done = true;
			};

			while (!done) {
				yield return MasterAudio.EndOfFrameDelay;
			}

			if (completedAction != null) {
				completedAction();
			}
		}

		public static IEnumerator PlaySound3DFollowTransformAndWaitUntilFinished(string sType, Transform actor,
			float volumePercentage = 1f,
			float? pitch = null, float delaySoundTime = 0f,
			string variationName = null, Action completedAction = null) {

			if (!DoesSoundGroupExist(sType)) {
				yield break;
			}

			// Same wait pattern again, using the follow-Transform play path.
			var result = PlaySound3DFollowTransform("PlaySound3DFollowTransformAndWaitUntilFinished", true, sType, actor, volumePercentage, pitch, delaySoundTime, variationName);

			var done = false;

			if (result == null || result.ActingVariation == null) {
				yield break;
			}

			result.ActingVariation.SoundFinished += delegate {
				done = true;
			};

			while (!done) {
				yield return MasterAudio.EndOfFrameDelay;
			}

			if (completedAction != null) {
				completedAction();
			}
		}

		/// <summary>
		/// Pattern shared by all the Transform-scoped methods down to FadeOutSoundGroupOfTransform:
		/// validate, resolve the network id, act locally, then send the command.
		/// </summary>
		public static void StopAllSoundsOfTransform(Transform actor) {
			if (actor == null) {
				LogMissingTransform("StopAllSoundsOfTransform");
				return;
			}

			// Stays null when CanSendRPCs is false. actorNetId.Value is read only inside the
			// second CanSendRPCs block, which is reached only after a non-null id came back.
			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				// CheckHasRequiredComponents returns the actor's name and fills actorNetId through
				// ref. A null id aborts the whole call, so on that path the sounds are not stopped
				// locally either.
				actorName = CheckHasRequiredComponents(actor, "StopAllSoundsOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			// The local stop runs after the network check and before the command, for example with
			// CanSendRPCs false only this line acts and actorName stays empty.
			MasterAudio.StopAllSoundsOfTransform(actor);

			if (CanSendRPCs) {
				// Sends both the numeric id and the name, not the Transform itself.
				Instance.CallCmdStopAllSoundsOfTransform(actorNetId.Value, actorName);
			}
		}

		public static void StopSoundGroupOfTransform(Transform actor, string sType) {
			// The group check comes before the actor null check, so a bad group name returns
			// without logging the missing-Transform message.
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("StopSoundGroupOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				// Same id resolution as StopAllSoundsOfTransform, with this method's name as the
				// label.
				actorName = CheckHasRequiredComponents(actor, "StopSoundGroupOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			MasterAudio.StopSoundGroupOfTransform(actor, sType);

			if (CanSendRPCs) {
				// The group name travels ahead of the actor id and name in the command's
				// arguments.
				Instance.CallCmdStopSoundGroupOfTransform(sType, actorNetId.Value, actorName);
			}
		}

		public static void PauseAllSoundsOfTransform(Transform actor) {
			if (actor == null) {
				LogMissingTransform("PauseAllSoundsOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				// A null id aborts here, so the local pause is skipped as well.
				actorName = CheckHasRequiredComponents(actor, "PauseAllSoundsOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			MasterAudio.PauseAllSoundsOfTransform(actor);

			if (CanSendRPCs) {
				Instance.CallCmdPauseAllSoundsOfTransform(actorNetId.Value, actorName);
			}
		}

		public static void PauseSoundGroupOfTransform(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("PauseSoundGroupOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				// Same resolution step, and the same all-or-nothing abort before the local pause.
				actorName = CheckHasRequiredComponents(actor, "PauseSoundGroupOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			MasterAudio.PauseSoundGroupOfTransform(actor, sType);

			if (CanSendRPCs) {
				Instance.CallCmdPauseSoundGroupOfTransform(sType, actorNetId.Value, actorName);
			}
		}

		public static void UnpauseAllSoundsOfTransform(Transform actor) {
			if (actor == null) {
				LogMissingTransform("UnpauseAllSoundsOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				actorName = CheckHasRequiredComponents(actor, "UnpauseAllSoundsOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			// Runs locally even when CanSendRPCs is false, in which case no command follows.
			MasterAudio.UnpauseAllSoundsOfTransform(actor);

			if (CanSendRPCs) {
				Instance.CallCmdUnpauseAllSoundsOfTransform(actorNetId.Value, actorName);
			}
		}

		public static void UnpauseSoundGroupOfTransform(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("UnpauseSoundGroupOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				actorName = CheckHasRequiredComponents(actor, "UnpauseSoundGroupOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			// The group-level unpause is local first; the command follows only when RPCs can be
			// sent.
			MasterAudio.UnpauseSoundGroupOfTransform(actor, sType);

			if (CanSendRPCs) {
				Instance.CallCmdUnpauseSoundGroupOfTransform(sType, actorNetId.Value, actorName);
			}
		}

		public static void FadeOutAllSoundsOfTransform(Transform actor, float fadeTime) {
			if (actor == null) {
				LogMissingTransform("FadeOutAllSoundsOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				actorName = CheckHasRequiredComponents(actor, "FadeOutAllSoundsOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			// fadeTime goes unchanged to both the local fade and the command below.
			MasterAudio.FadeOutAllSoundsOfTransform(actor, fadeTime);

			if (CanSendRPCs) {
				Instance.CallCmdFadeOutAllSoundsOfTransform(actorNetId.Value, actorName, fadeTime);
			}
		}

		public static void FadeOutSoundGroupOfTransform(Transform actor, string sType, float fadeTime) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			if (actor == null) {
				LogMissingTransform("FadeOutSoundGroupOfTransform");
				return;
			}

			uint? actorNetId = null;
			var actorName = String.Empty;

			if (CanSendRPCs) {
				actorName = CheckHasRequiredComponents(actor, "FadeOutSoundGroupOfTransform", ref actorNetId);
				if (actorNetId == null) {
					return;
				}
			}

			MasterAudio.FadeOutSoundGroupOfTransform(actor, sType, fadeTime);

			if (CanSendRPCs) {
				// Argument order here is group name, actor id, actor name, then fade time.
				Instance.CallCmdFadeOutSoundGroupOfTransform(sType, actorNetId.Value, actorName, fadeTime);
			}
		}

		public static void GlideSoundGroupByPitch(Transform actor, string sType, float pitchAddition, float glideTime) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// The local call passes null as its last argument, and the command carries only the
			// group, pitch change and glide time.
			FireAudioOnOriginatorAndSendRPC(actor, "GlideSoundGroupByPitch", () => MasterAudio.GlideSoundGroupByPitch(sType, pitchAddition, glideTime, null), () => Instance.CallCmdGlideSoundGroupByPitch(sType, pitchAddition, glideTime));
		}

		public static void StopAllOfSound(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// From here on the actor is only handed to FireAudioOnOriginatorAndSendRPC together
			// with a label. The first lambda does the local action and the second sends the
			// command.
			FireAudioOnOriginatorAndSendRPC(actor, "StopAllOfSound", () => MasterAudio.StopAllOfSound(sType), () => Instance.CallCmdStopAllOfSound(sType));
		}

		public static void FadeOutAllOfSound(Transform actor, string sType, float fadeTime) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// fadeTime goes to both lambdas, so the local and forwarded fades use the same
			// duration.
			FireAudioOnOriginatorAndSendRPC(actor, "FadeOutAllOfSound", () => MasterAudio.FadeOutAllOfSound(sType, fadeTime), () => Instance.CallCmdFadeOutAllOfSound(sType, fadeTime));
		}

		public static void RouteGroupToBus(Transform actor, string sType, string busName) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// The bus name is not checked here, unlike the bus methods further down, which call
			// DoesBusExist first.
			FireAudioOnOriginatorAndSendRPC(actor, "RouteGroupToBus", () => MasterAudio.RouteGroupToBus(sType, busName), () => Instance.CallCmdRouteGroupToBus(sType, busName));
		}

		public static void RefillSoundGroupPool(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "RefillSoundGroupPool", () => MasterAudio.RefillSoundGroupPool(sType), () => Instance.CallCmdRefillSoundGroupPool(sType));
		}

		public static void PauseSoundGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "PauseSoundGroup", () => MasterAudio.PauseSoundGroup(sType), () => Instance.CallCmdPauseSoundGroup(sType));
		}

		public static void UnpauseSoundGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseSoundGroup", () => MasterAudio.UnpauseSoundGroup(sType), () => Instance.CallCmdUnpauseSoundGroup(sType));
		}

		public static void FadeSoundGroupToVolume(Transform actor, string sType, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// completionCallback is given only to the local fade. The command carries the volume,
			// time and both flags but no delegate, so the callback can run only on the client that
			// called this.
			FireAudioOnOriginatorAndSendRPC(actor, "FadeSoundGroupToVolume", () => MasterAudio.FadeSoundGroupToVolume(sType, newVolume, fadeTime, completionCallback, willStopAfterFade, willResetVolumeAfterFade), () => Instance.CallCmdFadeSoundGroupToVolume(sType, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade));
		}

		public static void DeleteSoundGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// The group check runs before the delete, and the command is sent after the local
			// delete has already run.
			FireAudioOnOriginatorAndSendRPC(actor, "DeleteSoundGroup", () => MasterAudio.DeleteSoundGroup(sType), () => Instance.CallCmdDeleteSoundGroup(sType));
		}

		public static void SetGroupVolume(Transform actor, string sType, float volumeLevel) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "SetGroupVolume", () => MasterAudio.SetGroupVolume(sType, volumeLevel), () => Instance.CallCmdSetGroupVolume(sType, volumeLevel));
		}

		public static void MuteGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			// The local call passes true as a second argument, while the command takes only the
			// group name; MuteGroup, UnmuteGroup, SoloGroup and UnsoloGroup all follow this shape.
			FireAudioOnOriginatorAndSendRPC(actor, "MuteGroup", () => MasterAudio.MuteGroup(sType, true), () => Instance.CallCmdMuteGroup(sType));
		}

		public static void UnmuteGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteGroup", () => MasterAudio.UnmuteGroup(sType, true), () => Instance.CallCmdUnmuteGroup(sType));
		}

		public static void SoloGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "SoloGroup", () => MasterAudio.SoloGroup(sType, true), () => Instance.CallCmdSoloGroup(sType));
		}

		public static void UnsoloGroup(Transform actor, string sType) {
			if (!DoesSoundGroupExist(sType)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "UnsoloGroup", () => MasterAudio.UnsoloGroup(sType, true), () => Instance.CallCmdUnsoloGroup(sType));
		}

		/// <summary>
		/// Mixer- and global-level methods skip any group or bus check and pass only the actor and
		/// a label.
		/// </summary>
		public static void SetMasterMixerVolume(Transform actor, float volume) {
			// The local lambda assigns the MasterAudio.MasterVolumeLevel property rather than
			// calling a method, and the command carries the same raw volume value.
			FireAudioOnOriginatorAndSendRPC(actor, "SetMasterMixerVolume", () => MasterAudio.MasterVolumeLevel = volume, () => Instance.CallCmdSetMasterMixerVolume(volume));
		}

		public static void SetPlaylistMasterVolume(Transform actor, float volume) {
			// Same shape as SetMasterMixerVolume, but it assigns MasterAudio.PlaylistMasterVolume.
			FireAudioOnOriginatorAndSendRPC(actor, "SetPlaylistMasterVolume", () => MasterAudio.PlaylistMasterVolume = volume, () => Instance.CallCmdSetPlaylistMasterVolume(volume));
		}

		public static void PauseMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PauseMixer", () => MasterAudio.PauseMixer(), () => Instance.CallCmdPauseMixer());
		}

		public static void UnpauseMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseMixer", () => MasterAudio.UnpauseMixer(), () => Instance.CallCmdUnpauseMixer());
		}

		public static void StopMixer(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "StopMixer", () => MasterAudio.StopMixer(), () => Instance.CallCmdStopMixer());
		}

		public static void StopEverything(Transform actor) {
			// StopEverything and the pause, unpause, mute and unmute methods after it take no
			// arguments beyond the actor; their commands take none at all.
			FireAudioOnOriginatorAndSendRPC(actor, "StopEverything", () => MasterAudio.StopEverything(), () => Instance.CallCmdStopEverything());
		}

		public static void PauseEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "PauseEverything", () => MasterAudio.PauseEverything(), () => Instance.CallCmdPauseEverything());
		}

		public static void UnpauseEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnpauseEverything", () => MasterAudio.UnpauseEverything(), () => Instance.CallCmdUnpauseEverything());
		}

		public static void MuteEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "MuteEverything", () => MasterAudio.MuteEverything(), () => Instance.CallCmdMuteEverything());
		}

		public static void UnmuteEverything(Transform actor) {
			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteEverything", () => MasterAudio.UnmuteEverything(), () => Instance.CallCmdUnmuteEverything());
		}

		public static void ChangeBusPitch(Transform actor, string busName, float pitch) {
			// Bus methods check DoesBusExist first, so an unknown bus name returns before either
			// lambda runs.
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "ChangeBusPitch", () => MasterAudio.ChangeBusPitch(busName, pitch), () => Instance.CallCmdChangeBusPitch(busName, pitch));
		}

		public static void MuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "MuteBus", () => MasterAudio.MuteBus(busName), () => Instance.CallCmdMuteBus(busName));
		}

		public static void UnmuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			// As with the group methods, the local unmute passes true while the command is given
			// only the bus name.
			FireAudioOnOriginatorAndSendRPC(actor, "UnmuteBus", () => MasterAudio.UnmuteBus(busName, true), () => Instance.CallCmdUnmuteBus(busName));
		}

		public static void ToggleMuteBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			// A toggle is forwarded as a toggle rather than as a target state, so each receiver
			// flips its own current mute state.
			FireAudioOnOriginatorAndSendRPC(actor, "ToggleMuteBus", () => MasterAudio.ToggleMuteBus(busName), () => Instance.CallCmdToggleMuteBus(busName));
		}

		public static void PauseBus(Transform actor, string busName) {
			if (!DoesBusExist(busName)) {
				return;
			}

			FireAudioOnOriginatorAndSendRPC(actor, "PauseBus", () => MasterAudio.PauseBus(busName), () => Instance.CallCmdPauseBus(busName));
		}
		// ReSharper restore MethodOverloadWithOptionalParameter

		#endregion
	}
}
