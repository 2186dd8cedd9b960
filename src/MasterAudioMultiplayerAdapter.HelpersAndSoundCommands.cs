/*
 * Plays Master Audio sounds and mixer operations locally and mirrors them to other players through
 * networked commands. Each local helper checks its inputs in a fixed order: the sound group
 * exists, the actor is not null, and, only when CanSendRPCs is true, the actor has the required
 * networking components. Only then does it play locally and invoke the matching Cmd method on
 * Instance with plain values. Transform-based calls identify the actor as a network id plus a
 * child-index path, optionally followed by a short name tag; the receiving command rebuilds the
 * transform with FindTransformForReplicatedAudio. Receiving commands turn the pitch flag and value
 * back into a nullable pitch, and expand the literal "[All]" into every group or bus. Shared state
 * lives on Instance (LogDiagnostics, CheckClientTargetName) and in the static
 * _initialStringBuilderCapacity.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Text;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        /// <summary>
        /// Climbs from trans to the nearest transform carrying a NetworkIdentity and builds the
        /// relative child path in transformPath, which FindTransformFromPath later walks back down.
        /// Returns null if no ancestor up to the root has one.
        /// </summary>
        private static NetworkIdentity ClosestView(Transform trans, ref StringBuilder transformPath)
        {
            var nView = trans.GetComponent<NetworkIdentity>();

            var current = trans;
            // Each step up prepends the sibling index of the level just left, so the finished path
            // reads from the identity object downward. Example: the actor is child 2 of a
            // transform that is child 0 of the identity object. The path becomes "2"+sep, then
            // "0"+sep+"2"+sep.
            while (nView == null)
            {
                if (current.parent == null)
                {
                    break;
                }
                transformPath.Insert(0, current.GetSiblingIndex() + IndexSeparator.ToString());
                current = current.parent;
                nView = current.GetComponent<NetworkIdentity>();
            }

            // Drops the trailing IndexSeparator left by the last prepend, so "0,2," becomes "0,2"
            // (taking "," as the separator). This removes one character, which matches a
            // single-character separator.
            if (transformPath.Length > 0)
            {
                transformPath.Remove(transformPath.Length - 1, 1);
            }

            // Without the name check, the path carries only indices. With it, the actor's trimmed
            // name follows NameSeparator even when the index path is empty, as in
            // NameSeparator+"Enemy".
            if (!Instance.CheckClientTargetName)
            {
                return nView;
            }

            // The tag comes from the original actor (trans), not from the identity object reached
            // by the walk.
            var actorName = GetEndOfNameWithoutParen(trans.name);
            transformPath.Append(NameSeparator + actorName);

            return nView;
        }

        /// <summary>
        /// Reverses ClosestView: it starts at callerTrans, the identity object's transform, and
        /// descends through the listed child indices. If CheckClientTargetName is set, it also
        /// compares the reached object's name tag with the sent one. abortMessage is only appended
        /// to the warning.
        /// </summary>
        private static Transform FindTransformFromPath(string transformPathAndName, Transform callerTrans, string abortMessage = "")
        {
            // An empty path means the identity sits on the actor itself, so the starting transform
            // is the answer.
            if (string.IsNullOrEmpty(transformPathAndName))
            {
                return callerTrans;
            }

            // parts[0] holds the indices and parts[1], when present, holds the name tag. Without a
            // tag, targetName stays null.
            var parts = transformPathAndName.Split(NameSeparator);

            string targetName = null;

            if (parts.Length > 1)
            {
                targetName = parts[1].Trim();
            }

            var fullPath = parts[0];

            // RemoveEmptyEntries makes a path such as NameSeparator+"Enemy" yield no indices, so
            // the loop does not move and the starting transform is used.
            var indexes = fullPath.Trim().Split(new[] { IndexSeparator }, System.StringSplitOptions.RemoveEmptyEntries);

            foreach (var index in indexes)
            {
                // int.Parse throws on any segment that is not a whole number, so the path must
                // contain only digits and separators.
                var child = int.Parse(index);

                // An index past the last child aborts: null is returned, so the command acts on
                // no object rather than on an ancestor.
                if (callerTrans.childCount - 1 < child)
                {
                    Debug.LogWarning("Could not find child number: " + child + " of " + callerTrans.name + ". " + abortMessage);
                    return null;
                }

                callerTrans = callerTrans.GetChild(child);
            }

            // With the name check off, whatever transform the indices reach is returned, even if
            // the hierarchy differs between machines.
            if (!Instance.CheckClientTargetName)
            {
                return callerTrans;
            }

            var transName = GetEndOfNameWithoutParen(callerTrans.name);

            // A mismatch only warns; the transform is still returned and used. If the receiver
            // checks names but the sender sent no tag, targetName is null and every comparison
            // warns.
            if (transName != targetName)
            {
                Debug.LogWarning("Last child name did not match: " + targetName + ". Was: " + transName + ". This may be playing on the wrong game object.");
            }

            return callerTrans;
        }

        /// <summary>
        /// Resolves a network id plus child path, received by a command, to a local transform. It
        /// returns null when the id or a child on the path is not known on this machine, and
        /// callers then skip the action.
        /// </summary>
        private static Transform FindTransformForReplicatedAudio(uint sourceViewId, string transformPath, string functionName)
        {
            // The id is looked up among objects known to this machine's ClientScene. An object not
            // spawned here yields null.
            var nViewOnRemote = ClientScene.FindLocalObject(new NetworkInstanceId(sourceViewId));
            if (nViewOnRemote == null)
            {
                // unknown, don't bother logging since this will get chatty during normal operation.
                // could also be legitimately playing on other players' clients if we are only playing on the master client using message forwarding.

                if (Instance.LogDiagnostics)
                {
                    Debug.LogWarning("Could not find view: " + sourceViewId);
                }
                return null;
            }

            if (Instance.LogDiagnostics)
            {
                if (string.IsNullOrEmpty(transformPath))
                {
                    Debug.Log("Client will perform function '" + functionName + "' at empty path (NetworkIdentity is on same object.)");
                }
                else
                {
                    Debug.Log("Client will perform function '" + functionName + "' at path: " + transformPath);
                }
            }

            // The path is resolved relative to the object that owns the NetworkIdentity, matching
            // how ClosestView built it on the sending side.
            var trans = nViewOnRemote.transform;
            trans = FindTransformFromPath(transformPath, trans, "Aborting performing function: '" + functionName + "' on client.");

            // After an abort there is no object, so nothing is performed and nothing more is logged.
            if (Instance.LogDiagnostics && trans != null)
            {
                Debug.Log("Performing function: '" + functionName + "' on " + trans);
            }

            return trans;
        }

        /// <summary>
        /// Runs clientAction locally and, when networking is active, rpcAction afterwards. The
        /// component check runs only when RPCs can be sent, so offline play skips it. A null result
        /// from that check stops both actions.
        /// </summary>
        private static void FireAudioOnOriginatorAndSendRPC(Transform actor, string functionName, System.Action clientAction, System.Action rpcAction)
        {
            if (actor == null)
            {
                Debug.LogError(string.Format(CalledWithoutTransform, functionName));
                return;
            }

            // A failed check returns before clientAction, so neither the local machine nor remote
            // ones perform the action.
            if (CanSendRPCs)
            {
                // check for missing components
                if (CheckHasRequiredComponentsWithoutTransformPath(actor, functionName) == null)
                {
                    return;
                }
            }

            // The local action always runs before the send, and its outcome does not affect
            // whether rpcAction runs.
            clientAction();

            if (CanSendRPCs)
            {
                rpcAction();
            }
        }

        /// <summary>
        /// Reduces a GameObject name to a short tag that both sides compute the same way: it cuts
        /// at the first "(" and then keeps at most the last LastXCharsOfNameToMatch characters.
        /// Example: "Soldier (Clone)" becomes "Soldier"; if that limit were 4, it would become
        /// "dier".
        /// </summary>
        private static string GetEndOfNameWithoutParen(string actorName)
        {
            // pos > 0 leaves a name that starts with "(" unchanged, because cutting there would
            // leave an empty string.
            var pos = actorName.IndexOf("(", System.StringComparison.OrdinalIgnoreCase);
            if (pos > 0)
            {
                actorName = actorName.Substring(0, pos).Trim();
            }

            if (actorName.Length > LastXCharsOfNameToMatch)
            {
                actorName = actorName.Substring(actorName.Length - LastXCharsOfNameToMatch);
            }

            return actorName;
        }

        private static void LogActorWithoutNetworkView(string actorName)
        {
            Debug.LogError(string.Format(ActorMissingNetworkView, actorName));
        }

        private static void LogClientFunction(string functionName)
        {
            if (Instance.LogDiagnostics)
            {
                Debug.Log("Client will perform function '" + functionName + "'.");
            }
        }

        private static void LogMissingMasterAudioNetworkIdentity()
        {
            Debug.LogError(MissingMasterAudioView);
        }

        private static void LogMissingTransform(string functionName)
        {
            Debug.LogError(string.Format(CalledWithoutTransform, functionName));
        }

        /// <summary>
        /// Returns false for an unknown group and logs why only when diagnostics are on. Callers
        /// then skip both local play and the network send.
        /// </summary>
        private static bool DoesSoundGroupExist(string sType)
        {
            if (MasterAudio.GrabGroup(sType, false) != null)
            {
                return true;
            }

            if (Instance.LogDiagnostics)
            {
                Debug.Log("Sound Group '" + sType + "' does not exist. Will not perform audio operation for any players.");
            }

            return false;
        }

        private static bool DoesBusExist(string busName)
        {
            if (MasterAudio.GrabBusByName(busName) != null)
            {
                return true;
            }

            if (Instance.LogDiagnostics)
            {
                Debug.Log("Bus '" + busName + "' does not exist. Will not perform audio operation for any players.");
            }

            return false;
        }

        private static bool DoesCustomEventExist(string customEventName)
        {
            if (MasterAudio.GetCustomEventByName(customEventName) != null)
            {
                return true;
            }

            if (Instance.LogDiagnostics)
            {
                Debug.Log("Custom Event '" + customEventName + "' does not exist. Will not fire for any players.");
            }

            return false;
        }

        /// <summary>
        /// Plays a non-positional sound locally and, when networking is active, sends CmdPlaySound.
        /// It returns null on any failed check or failed local play. The actor is required and
        /// checked, but it is not passed to the playback itself.
        /// </summary>
        private static PlaySoundResult PlaySound(string functionName, bool returnResult, Transform actor, string sType, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (!DoesSoundGroupExist(sType))
            {
                return null;
            }

            if (actor == null)
            {
                LogMissingTransform(functionName);
                return null;
            }

            // The component check runs only when sending is possible, so single-player calls need
            // no network components.
            if (CanSendRPCs)
            {
                // check for missing components
                if (CheckHasRequiredComponentsWithoutTransformPath(actor, functionName) == null)
                {
                    return null;
                }
            }

            PlaySoundResult result = null;

            // returnResult picks the tracked PlaySound call. Otherwise the fire-and-forget call's
            // bool success is mapped to the shared AndForgetSuccessResult, and failure stays null.
            if (returnResult)
            {
                result = MasterAudio.PlaySound(sType, volPercentage, pitch, delaySoundTime, variationName);
            }
            else
            {
                if (MasterAudio.PlaySoundAndForget(sType, volPercentage, pitch, delaySoundTime, variationName))
                {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            // The command is sent even when local playback returned null. Pitch travels as a flag
            // plus a value: null goes out as (false, 1f), and the receiver turns it back into
            // null.
            if (CanSendRPCs)
            {
                var useSpecificPitch = pitch.HasValue;
                var pitchValue = pitch.HasValue ? pitch.Value : 1f;
                Instance.CmdPlaySound(sType, volPercentage, useSpecificPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Same flow as PlaySound, but the world position is sent as a Vector3. The receiver plays
        /// at those coordinates and needs no transform lookup.
        /// </summary>
        private static PlaySoundResult PlaySound3DAtVector3(string functionName, bool returnResult, Transform actor, string sType, Vector3 sourcePosition, float volPercentage, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (!DoesSoundGroupExist(sType))
            {
                return null;
            }

            if (actor == null)
            {
                LogMissingTransform(functionName);
                return null;
            }
            if (CanSendRPCs)
            {
                // check for missing components
                if (CheckHasRequiredComponentsWithoutTransformPath(actor, functionName) == null)
                {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult)
            {
                result = MasterAudio.PlaySound3DAtVector3(sType, sourcePosition, volPercentage, pitch, delaySoundTime, variationName);
            }
            else
            {
                if (MasterAudio.PlaySound3DAtVector3AndForget(sType, sourcePosition, volPercentage, pitch, delaySoundTime, variationName))
                {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs)
            {
                var useSpecificPitch = pitch.HasValue;
                var pitchValue = pitch.HasValue ? pitch.Value : 1f;
                // sourcePosition is the originator's world position. Receivers use it as is, not
                // relative to any object.
                Instance.CmdPlaySoundAtVector3(sType, sourcePosition, volPercentage, useSpecificPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Plays at the actor's position. When networking is active, CheckHasRequiredComponents
        /// returns the child path and fills viewId, and a missing id aborts before local play.
        /// Offline, viewId stays null and is never read.
        /// </summary>
        private static PlaySoundResult PlaySoundAtTransform(string functionName, bool returnResult, string sType, Transform actor, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (!DoesSoundGroupExist(sType))
            {
                return null;
            }

            if (actor == null)
            {
                LogMissingTransform(functionName);
                return null;
            }

            uint? viewId = null;
            var transformPath = string.Empty;

            // viewId must be set here because the send below reads viewId.Value, and that send
            // only happens under the same CanSendRPCs condition.
            if (CanSendRPCs)
            {
                transformPath = CheckHasRequiredComponents(actor, functionName, ref viewId);
                if (!viewId.HasValue)
                {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult)
            {
                result = MasterAudio.PlaySound3DAtTransform(sType, actor, volPercentage, pitch, delaySoundTime, variationName);
            }
            else
            {
                if (MasterAudio.PlaySound3DAtTransformAndForget(sType, actor, volPercentage, pitch, delaySoundTime, variationName))
                {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            // Receivers resolve viewId plus transformPath back to their own copy of the actor, and
            // skip playback if they cannot.
            if (CanSendRPCs)
            {
                var useSpecificPitch = pitch.HasValue;
                var pitchValue = pitch.HasValue ? pitch.Value : 1f;
                Instance.CmdPlaySoundAtTransform(sType, viewId.Value, transformPath, volPercentage, useSpecificPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }

        /// <summary>
        /// Same checks as PlaySoundAtTransform, but the local call and the command both use the
        /// follow-transform variant, so the sound tracks the actor on every machine.
        /// </summary>
        private static PlaySoundResult PlaySound3DFollowTransform(string functionName, bool returnResult, string sType, Transform actor, float volPercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (!DoesSoundGroupExist(sType))
            {
                return null;
            }

            if (actor == null)
            {
                LogMissingTransform(functionName);
                return null;
            }

            uint? viewId = null;
            string transformPath = string.Empty;

            if (CanSendRPCs)
            {
                transformPath = CheckHasRequiredComponents(actor, functionName, ref viewId);
                if (!viewId.HasValue)
                {
                    return null;
                }
            }

            PlaySoundResult result = null;

            if (returnResult)
            {
                result = MasterAudio.PlaySound3DFollowTransform(sType, actor, volPercentage, pitch, delaySoundTime, variationName);
            }
            else
            {
                if (MasterAudio.PlaySound3DFollowTransformAndForget(sType, actor, volPercentage, pitch, delaySoundTime, variationName))
                {
                    result = MasterAudio.AndForgetSuccessResult;
                }
            }

            if (CanSendRPCs)
            {
                var useSpecificPitch = pitch.HasValue;
                var pitchValue = pitch.HasValue ? pitch.Value : 1f;
                Instance.CmdPlaySoundFollowTransform(sType, viewId.Value, transformPath, volPercentage, useSpecificPitch, pitchValue, delaySoundTime, variationName);
            }

            return result;
        }
        
        /// <summary>
        /// Raises the shared starting capacity to one more than the longest path seen so far.
        /// Example: a capacity of 20 and a 25-character path set it to 26, so a builder created at
        /// that capacity afterwards fits such a path.
        /// </summary>
        private static void ResizeTransformPathIfNeeded(StringBuilder transformPath)
        {
            // dynamically resize 
            if (transformPath.Length > _initialStringBuilderCapacity) {
                _initialStringBuilderCapacity = transformPath.Length + 1;
            }
        }

        /// <summary>
        /// Receiving side of PlaySound. It always uses the fire-and-forget call, because no result
        /// can be returned to the sender.
        /// </summary>
        [Command]
        public void CmdPlaySound(string sType, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName)
        {
            LogClientFunction(AudioRPC.CmdPlaySound.ToString());
            // Rebuilds the nullable pitch: when useSpecificPitch is false, the sent pitch value is
            // ignored.
            float? usedPitch = null;
            if (useSpecificPitch)
            {
                usedPitch = pitch;
            }

            MasterAudio.PlaySoundAndForget(sType, volPercentage, usedPitch, delaySoundTime, variationName);
        }

        [Command]
        public void CmdPlaySoundAtVector3(string sType, Vector3 sourcePosition, float volPercentage,
            bool useSpecificPitch, float pitch, float delaySoundTime, string variationName)
        {
            LogClientFunction(AudioRPC.CmdPlaySoundAtVector3.ToString());
            float? usedPitch = null;
            if (useSpecificPitch)
            {
                usedPitch = pitch;
            }

            MasterAudio.PlaySound3DAtVector3AndForget(sType, sourcePosition, volPercentage, usedPitch, delaySoundTime, variationName);
        }

        /// <summary>
        /// Receiving side of PlaySoundAtTransform. If the identity or a child on the path is not
        /// found here, nothing plays.
        /// </summary>
        [Command]
        public void CmdPlaySoundAtTransform(string sType, uint sourceViewId, string transformPath, float volPercentage,
            bool useSpecificPitch, float pitch, float delaySoundTime, string variationName)
        {
            var funcName = AudioRPC.CmdPlaySoundAtTransform.ToString();
            // funcName serves only the diagnostic and abort messages inside the lookup.
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            float? usedPitch = null;
            if (useSpecificPitch)
            {
                usedPitch = pitch;
            }

            MasterAudio.PlaySound3DAtTransformAndForget(sType, trans, volPercentage, usedPitch, delaySoundTime, variationName);
        }

        [Command]
        public void CmdPlaySoundFollowTransform(string sType, uint sourceViewId, string transformPath, float volPercentage,
            bool useSpecificPitch, float pitch, float delaySoundTime, string variationName)
        {
            var funcName = AudioRPC.CmdPlaySoundFollowTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            float? usedPitch = null;
            if (useSpecificPitch)
            {
                usedPitch = pitch;
            }

            MasterAudio.PlaySound3DFollowTransformAndForget(sType, trans, volPercentage, usedPitch, delaySoundTime, variationName);
        }


        /// <summary>
        /// Like the other transform-targeted commands, it resolves the actor locally first and
        /// returns silently on failure, so it never acts on a substitute object.
        /// </summary>
        [Command]
        public void CmdStopAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdStopAllSoundsOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            MasterAudio.StopAllSoundsOfTransform(trans);
        }

        /// <summary>
        /// An unresolved transform ends the command before any group is touched, including in the
        /// "[All]" case.
        /// </summary>
        [Command]
        public void CmdStopSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdStopSoundGroupOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            // The literal "[All]" is expanded here into one call per group name from AllGroups,
            // applied to the resolved transform.
            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.StopSoundGroupOfTransform(trans, groupName);
                }
            }
            else
            {
                MasterAudio.StopSoundGroupOfTransform(trans, sType);
            }
        }

        [Command]
        public void CmdPauseAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdPauseAllSoundsOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            MasterAudio.PauseAllSoundsOfTransform(trans);
        }

        [Command]
        public void CmdPauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdPauseSoundGroupOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.PauseSoundGroupOfTransform(trans, groupName);
                }
            }
            else
            {
                MasterAudio.PauseSoundGroupOfTransform(trans, sType);
            }
        }

        [Command]
        public void CmdUnpauseAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdUnpauseAllSoundsOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            MasterAudio.UnpauseAllSoundsOfTransform(trans);
        }

        [Command]
        public void CmdUnpauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            var funcName = AudioRPC.CmdUnpauseSoundGroupOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.UnpauseSoundGroupOfTransform(trans, groupName);
                }
            }
            else
            {
                MasterAudio.UnpauseSoundGroupOfTransform(trans, sType);
            }
        }

        [Command]
        public void CmdFadeOutAllSoundsOfTransform(uint sourceViewId, string transformPath, float fadeTime)
        {
            var funcName = AudioRPC.CmdFadeOutAllSoundsOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            MasterAudio.FadeOutAllSoundsOfTransform(trans, fadeTime);
        }

        [Command]
        public void CmdFadeOutSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath, float fadeTime)
        {
            var funcName = AudioRPC.CmdFadeOutSoundGroupOfTransform.ToString();
            var trans = FindTransformForReplicatedAudio(sourceViewId, transformPath, funcName);
            if (trans == null)
            {
                return;
            }

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.FadeOutSoundGroupOfTransform(trans, groupName, fadeTime);
                }
            }
            else
            {
                MasterAudio.FadeOutSoundGroupOfTransform(trans, sType, fadeTime);
            }
        }

        /// <summary>
        /// Takes no transform, so it runs directly after the diagnostic log. "[All]" expands to a
        /// pitch glide on each group.
        /// </summary>
        [Command]
        public void CmdGlideSoundGroupByPitch(string sType, float pitchAddition, float glideTime)
        {
            LogClientFunction(AudioRPC.CmdGlideSoundGroupByPitch.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.GlideSoundGroupByPitch(groupName, pitchAddition, glideTime);
                }
            }
            else
            {
                MasterAudio.GlideSoundGroupByPitch(sType, pitchAddition, glideTime);
            }
        }

        /// <summary>
        /// "[All]" stops every group by name, one call per group.
        /// </summary>
        [Command]
        public void CmdStopAllOfSound(string sType)
        {
            LogClientFunction(AudioRPC.CmdStopAllOfSound.ToString());
            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.StopAllOfSound(groupName);
                }
            }
            else
            {
                MasterAudio.StopAllOfSound(sType);
            }
        }

        [Command]
        public void CmdFadeOutAllOfSound(string sType, float fadeTime)
        {
            LogClientFunction(AudioRPC.CmdFadeOutAllOfSound.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.FadeOutAllOfSound(groupName, fadeTime);
                }
            }
            else
            {
                MasterAudio.FadeOutAllOfSound(sType, fadeTime);
            }
        }

        [Command]
        public void CmdRouteGroupToBus(string sType, string busName)
        {
            LogClientFunction(AudioRPC.CmdRouteGroupToBus.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.RouteGroupToBus(groupName, busName);
                }
            }
            else
            {
                MasterAudio.RouteGroupToBus(sType, busName);
            }
        }

        [Command]
        public void CmdRefillSoundGroupPool(string sType)
        {
            LogClientFunction(AudioRPC.CmdRefillSoundGroupPool.ToString());
            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.RefillSoundGroupPool(groupName);
                }
            }
            else
            {
                MasterAudio.RefillSoundGroupPool(sType);
            }
        }

        [Command]
        public void CmdPauseSoundGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdPauseSoundGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.PauseSoundGroup(groupName);
                }
            }
            else
            {
                MasterAudio.PauseSoundGroup(sType);
            }
        }

        [Command]
        public void CmdUnpauseSoundGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdUnpauseSoundGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.UnpauseSoundGroup(groupName);
                }
            }
            else
            {
                MasterAudio.UnpauseSoundGroup(sType);
            }
        }

        /// <summary>
        /// The fourth argument is passed as null because the command carries no value for it. Both
        /// flags are forwarded unchanged to each group when "[All]" is used.
        /// </summary>
        [Command]
        public void CmdFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade,
            bool willResetVolumeAfterFade)
        {
            LogClientFunction(AudioRPC.CmdFadeSoundGroupToVolume.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.FadeSoundGroupToVolume(groupName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
                }
            }
            else
            {
                MasterAudio.FadeSoundGroupToVolume(sType, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
            }
        }

        /// <summary>
        /// No "[All]" expansion: sType goes straight to DeleteSoundGroup.
        /// </summary>
        [Command]
        public void CmdDeleteSoundGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdDeleteSoundGroup.ToString());
            MasterAudio.DeleteSoundGroup(sType);
        }

        /// <summary>
        /// No "[All]" expansion: sType goes straight to SetGroupVolume.
        /// </summary>
        [Command]
        public void CmdSetGroupVolume(string sType, float volumeLevel)
        {
            LogClientFunction(AudioRPC.CmdSetGroupVolume.ToString());
            MasterAudio.SetGroupVolume(sType, volumeLevel);
        }

        [Command]
        public void CmdMuteGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdMuteGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.MuteGroup(groupName, true);
                }
            }
            else
            {
                MasterAudio.MuteGroup(sType, true);
            }
        }

        [Command]
        public void CmdUnmuteGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdUnmuteGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.UnmuteGroup(groupName, true);
                }
            }
            else
            {
                MasterAudio.UnmuteGroup(sType, true);
            }
        }


        [Command]
        public void CmdSoloGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdSoloGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.SoloGroup(groupName, true);
                }
            }
            else
            {
                MasterAudio.SoloGroup(sType, true);
            }
        }

        [Command]
        public void CmdUnsoloGroup(string sType)
        {
            LogClientFunction(AudioRPC.CmdUnsoloGroup.ToString());

            if (sType == "[All]")
            {
                foreach(var groupName in AllGroups()) {
                    MasterAudio.UnsoloGroup(groupName, true);
                }
            }
            else
            {
                MasterAudio.UnsoloGroup(sType, true);
            }
        }

        /// <summary>
        /// Sets the master volume property directly, with no range check in this method.
        /// </summary>
        [Command]
        public void CmdSetMasterMixerVolume(float volume)
        {
            LogClientFunction(AudioRPC.CmdSetMasterMixerVolume.ToString());
            MasterAudio.MasterVolumeLevel = volume;
        }

        [Command]
        public void CmdSetPlaylistMasterVolume(float volume)
        {
            LogClientFunction(AudioRPC.CmdSetPlaylistMasterVolume.ToString());
            MasterAudio.PlaylistMasterVolume = volume;
        }

        [Command]
        public void CmdPauseMixer()
        {
            LogClientFunction(AudioRPC.CmdPauseMixer.ToString());
            MasterAudio.PauseMixer();
        }

        [Command]
        public void CmdUnpauseMixer()
        {
            LogClientFunction(AudioRPC.CmdUnpauseMixer.ToString());
            MasterAudio.UnpauseMixer();
        }

        [Command]
        public void CmdStopMixer()
        {
            LogClientFunction(AudioRPC.CmdStopMixer.ToString());
            MasterAudio.StopMixer();
        }

        [Command]
        public void CmdStopEverything()
        {
            LogClientFunction(AudioRPC.CmdStopEverything.ToString());
            MasterAudio.StopEverything();
        }

        [Command]
        public void CmdPauseEverything()
        {
            LogClientFunction(AudioRPC.CmdPauseEverything.ToString());
            MasterAudio.PauseEverything();
        }

        [Command]
        public void CmdUnpauseEverything()
        {
            LogClientFunction(AudioRPC.CmdUnpauseEverything.ToString());
            MasterAudio.UnpauseEverything();
        }

        [Command]
        public void CmdMuteEverything()
        {
            LogClientFunction(AudioRPC.CmdMuteEverything.ToString());
            MasterAudio.MuteEverything();
        }

        [Command]
        public void CmdUnmuteEverything()
        {
            LogClientFunction(AudioRPC.CmdUnmuteEverything.ToString());
            MasterAudio.UnmuteEverything();
        }

        /// <summary>
        /// "[All]" expands over AllBuses rather than groups, applying the same pitch to each bus.
        /// </summary>
        [Command]
        public void CmdChangeBusPitch(string busName, float pitch)
        {
            LogClientFunction(AudioRPC.CmdChangeBusPitch.ToString());

            if (busName == "[All]")
            {
                foreach (var bus in AllBuses()) {
                    MasterAudio.ChangeBusPitch(bus, pitch);
                }
            }
            else
            {
                MasterAudio.ChangeBusPitch(busName, pitch);
            }
        }

        [Command]
        public void CmdMuteBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdMuteBus.ToString());

            if (busName == "[All]")
            {
                foreach (var bus in AllBuses()) {
                    MasterAudio.MuteBus(bus);
                }
            }
            else
            {
                MasterAudio.MuteBus(busName);
            }
        }

        [Command]
        public void CmdUnmuteBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdUnmuteBus.ToString());

            if (busName == "[All]")
            {
                foreach (var bus in AllBuses()) {
                    MasterAudio.UnmuteBus(bus, true);
                }
            }
            else
            {
                MasterAudio.UnmuteBus(busName, true);
            }
        }

        /// <summary>
        /// With "[All]", each bus is toggled on its own, so buses that were muted become unmuted
        /// and the others become muted.
        /// </summary>
        [Command]
        public void CmdToggleMuteBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdToggleMuteBus.ToString());

            if (busName == "[All]")
            {
                foreach (var bus in AllBuses()) {
                    MasterAudio.ToggleMuteBus(bus);
                }
            }
            else
            {
                MasterAudio.ToggleMuteBus(busName);
            }
        }

        /// <summary>
        /// "[All]" pauses each bus from AllBuses; any other name goes directly to PauseBus.
        /// </summary>
        [Command]
        public void CmdPauseBus(string busName)
        {
            LogClientFunction(AudioRPC.CmdPauseBus.ToString());

            if (busName == "[All]")
            {
                foreach (var bus in AllBuses()) {
                    MasterAudio.PauseBus(bus);
                }
            }
            else
            {
                MasterAudio.PauseBus(busName);
            }
        }
    }
}
