/*
 * Sends sound-group, bus, mixer and playlist-volume commands from a client to the server over
 * UNet. Every sender follows the same path: with no active client it logs an error and returns; on
 * a host it calls the matching Cmd method directly; otherwise it writes a command message and
 * passes it to SendCommandInternal. Each message holds a zero 16-bit slot, the Command message
 * type, the packed per-command constant, this object's network id and then the arguments. The
 * server decodes a message only by reading the fields in the same order and encoding, so writers
 * and readers must change together.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : UnityEngine.Networking.NetworkBehaviour
    {
        /// <summary>
        /// Sends a group name, a transform reference and a fade time. The transform is given as the
        /// pair sourceViewId and transformPath rather than as an object reference, because a
        /// reference cannot cross the wire. A host passes all four values straight to the command.
        /// A remote client encodes them in the order below.
        /// </summary>
        public void CallCmdFadeOutSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath, float fadeTime)
        {
            // NetworkClient.active is false when no client runs in this process, as on a dedicated
            // server. The call then only logs and returns, and the caller gets no exception or
            // return value that reports the drop.
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdFadeOutSoundGroupOfTransform called on server.");
                return;
            }

            // A host is client and server at once, so a command it sent would come back to itself.
            // Calling the Cmd method here runs it at once without serialization. The return keeps
            // the same command from also being sent.
            if (isServer)
            {
                CmdFadeOutSoundGroupOfTransform(sType, sourceViewId, transformPath, fadeTime);
                return;
            }

            // Each call builds a new writer, so the bytes of one message never mix with another's.
            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            // This 16-bit zero fills the first two bytes. In UNet's message framing that slot
            // holds the message length, which is written when the message is finished for sending,
            // so it has to stay first.
            networkWriter.Write((short)0);
            // The Command message type tells the receiving side to route the rest of the bytes to
            // a command handler and not to some other kind of message.
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // The constant tells the server which command this is and so which handler reads the
            // remaining fields. It is cast to uint because the packed writer takes an unsigned
            // value. A copied sender that kept the wrong constant would run the wrong command.
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeOutSoundGroupOfTransform);
            // The network id lets the server find this same object. A NetworkIdentity must sit on
            // this GameObject, and GetComponent looks it up again on every call.
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // The arguments follow in declaration order: group name, view id, path, then fade
            // time. Adding or reordering a write shifts every later field for the reader.
            networkWriter.Write(sType);
            // The view id is written packed, so small values take fewer bytes. An id such as 10
            // costs one byte, not the four a plain uint takes.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            // The fade time is sent as a full four-byte float with no range check. Zero or
            // negative values go out exactly as given.
            networkWriter.Write(fadeTime);
            // Channel 0 is the first configured transport channel. The name string labels the
            // message, while the constant written earlier is what picks the handler.
            SendCommandInternal(networkWriter, 0, "CmdFadeOutSoundGroupOfTransform");
        }

        /// <summary>
        /// The payload is the view id, packed, then the transform path.
        /// </summary>
        public void CallCmdStopAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            // Without an active client, the view id and path are thrown away after the error log.
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopAllSoundsOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the two arguments reach the command directly, skipping the packed
                // encoding of the view id.
                CmdStopAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            // No group name is written here, so the arguments begin straight after the network id
            // with the packed view id.
            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // The stop-all, pause-all and unpause-all senders for a transform share this byte
            // layout, and only this constant tells their messages apart.
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllSoundsOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdStopAllSoundsOfTransform");
        }

        /// <summary>
        /// The payload is the group name, the view id, packed, then the transform path.
        /// </summary>
        public void CallCmdStopSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            // When no client is active, the group name, view id and path are all dropped after the
            // log.
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopSoundGroupOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // A host runs the command before this method returns, so any stop it causes has
                // already happened when control goes back to the caller.
                CmdStopSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // The stop, pause and unpause group-of-transform senders have the same layout.
            // Swapping their constants would still decode cleanly but would run a different
            // command.
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopSoundGroupOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            // UNet strings carry their own length prefix. Any path, including an empty one,
            // therefore reads back as the same text, and the reader knows where it ends.
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdStopSoundGroupOfTransform");
        }

        /// <summary>
        /// Same layout as CallCmdStopAllSoundsOfTransform.
        /// </summary>
        public void CallCmdPauseAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            // A request made with no running client stops here, before any writer is created, so
            // nothing is allocated for it.
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseAllSoundsOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the effect happens at once. On a remote client the command runs only
                // when the server receives the message.
                CmdPauseAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This constant must differ from the one in the matching stop and unpause senders. The
            // bytes after it are identical in all three.
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseAllSoundsOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // The view id comes before the path. A reader that took the string first would misread
            // the packed bytes as a length prefix.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdPauseAllSoundsOfTransform");
        }

        /// <summary>
        /// Same layout as CallCmdStopSoundGroupOfTransform.
        /// </summary>
        public void CallCmdPauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                // The error text names the server, but the check only asks whether a client is
                // active. A process that is neither client nor server also ends up here.
                UnityEngine.Debug.LogError("Command function CmdPauseSoundGroupOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // The direct host call receives the group name, view id and path unchanged, with
                // no encoding round trip.
                CmdPauseSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This constant is the only field that separates this message from a stop or unpause
            // request for the same group and transform.
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseSoundGroupOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // The group name goes first, so the string is read before the packed id and the path.
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdPauseSoundGroupOfTransform");
        }

        /// <summary>
        /// This mirrors CallCmdPauseAllSoundsOfTransform with its own constant.
        /// </summary>
        public void CallCmdUnpauseAllSoundsOfTransform(uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                // Like the other senders, this one reports the failure only through the log, so a
                // caller in this state sees nothing else.
                UnityEngine.Debug.LogError("Command function CmdUnpauseAllSoundsOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs right away and in the same frame as the caller.
                CmdUnpauseAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This sender and the pause and stop senders for all sounds of a transform share one
            // layout, and this constant alone picks the unpause handler.
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseAllSoundsOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseAllSoundsOfTransform");
        }

        /// <summary>
        /// This mirrors CallCmdPauseSoundGroupOfTransform with its own constant.
        /// </summary>
        public void CallCmdUnpauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                // The group name, view id and path are all dropped here when no client is active.
                UnityEngine.Debug.LogError("Command function CmdUnpauseSoundGroupOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // The host path needs no network id, because the command runs on this very
                // instance.
                CmdUnpauseSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This constant separates the message from the stop and pause variants with the same
            // group, id and path fields.
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseSoundGroupOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            // The path is the last field, so everything after the packed id up to the end of this
            // string belongs to it.
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseSoundGroupOfTransform");
        }

        /// <summary>
        /// The payload is the view id, packed, the transform path, then the fade time.
        /// </summary>
        public void CallCmdFadeOutAllSoundsOfTransform(uint sourceViewId, string transformPath, float fadeTime)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                // When no client is running, the fade request is logged and never reaches any
                // sound.
                UnityEngine.Debug.LogError("Command function CmdFadeOutAllSoundsOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // A host passes the fade time through unchanged, so a fade starts on this machine
                // at once.
                CmdFadeOutAllSoundsOfTransform(sourceViewId, transformPath, fadeTime);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This sender's layout (packed id, path, float) differs from the group-specific fade
            // sender only in having no leading group name.
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeOutAllSoundsOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            // The float comes after a string of variable length, so the reader finds it only by
            // reading the path first.
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadeOutAllSoundsOfTransform");
        }

        /// <summary>
        /// Sends a group name and two floats, pitchAddition then glideTime. After the string the
        /// payload adds exactly eight bytes, four for each float.
        /// </summary>
        public void CallCmdGlideSoundGroupByPitch(string sType, float pitchAddition, float glideTime)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdGlideSoundGroupByPitch called on server.");
                return;
            }

            if (isServer)
            {
                // On a host both floats reach the command without passing through the writer.
                CmdGlideSoundGroupByPitch(sType, pitchAddition, glideTime);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdGlideSoundGroupByPitch);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // Both floats share a type, so a swap between pitchAddition and glideTime would not be
            // caught on decode and would just apply the wrong values. Negative additions are sent
            // as given.
            networkWriter.Write(pitchAddition);
            networkWriter.Write(glideTime);
            SendCommandInternal(networkWriter, 0, "CmdGlideSoundGroupByPitch");
        }

        /// <summary>
        /// The payload after the network id is a single group name string.
        /// </summary>
        public void CallCmdStopAllOfSound(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopAllOfSound called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the group name reaches the command unchanged.
                CmdStopAllOfSound(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllOfSound);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // Only the name is written. A null or empty name is not rejected here and goes out as
            // written.
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdStopAllOfSound");
        }

        /// <summary>
        /// Sends a group name followed by one four-byte fade time.
        /// </summary>
        public void CallCmdFadeOutAllOfSound(string sType, float fadeTime)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdFadeOutAllOfSound called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the fade begins before this method returns.
                CmdFadeOutAllOfSound(sType, fadeTime);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeOutAllOfSound);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // The fade time follows the variable-length name, so the reader must read the string
            // first to find it.
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadeOutAllOfSound");
        }

        /// <summary>
        /// Sends two strings, the group name and then the bus name.
        /// </summary>
        public void CallCmdRouteGroupToBus(string sType, string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdRouteGroupToBus called on server.");
                return;
            }

            if (isServer)
            {
                // The direct host call keeps the argument order the same as the wire order below.
                CmdRouteGroupToBus(sType, busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdRouteGroupToBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // Both fields are strings, so swapping sType and busName would decode without error
            // but would name the wrong group and bus.
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdRouteGroupToBus");
        }

        /// <summary>
        /// Sends only the group name. Apart from the constant, its message bytes match those of the
        /// other single-name group senders.
        /// </summary>
        public void CallCmdRefillSoundGroupPool(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdRefillSoundGroupPool called on server.");
                return;
            }

            if (isServer)
            {
                // A host runs the command directly and skips the writer entirely.
                CmdRefillSoundGroupPool(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdRefillSoundGroupPool);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdRefillSoundGroupPool");
        }

        /// <summary>
        /// Sends a single group name under its own constant. The unpause sender below writes the
        /// same bytes apart from that constant.
        /// </summary>
        public void CallCmdPauseSoundGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseSoundGroup called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the group is acted on at once, before the caller continues.
                CmdPauseSoundGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseSoundGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdPauseSoundGroup");
        }

        /// <summary>
        /// Sends only the group name, like the pause sender above, so the constant is what decides
        /// which of the two commands runs.
        /// </summary>
        public void CallCmdUnpauseSoundGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnpauseSoundGroup called on server.");
                return;
            }

            if (isServer)
            {
                // The host call skips serialization, so no network id is needed.
                CmdUnpauseSoundGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseSoundGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseSoundGroup");
        }

        /// <summary>
        /// Sends a group name, two floats and two bools. After the string the fixed part is 4 + 4 +
        /// 1 + 1 = 10 bytes, since UNet writes a bool as one byte.
        /// </summary>
        public void CallCmdFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdFadeSoundGroupToVolume called on server.");
                return;
            }

            if (isServer)
            {
                // All five arguments pass to the host call in the same order in which they are
                // written below.
                CmdFadeSoundGroupToVolume(sType, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeSoundGroupToVolume);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // newVolume is sent without any clamping, so whatever range the command accepts is
            // checked only where it runs.
            networkWriter.Write(newVolume);
            networkWriter.Write(fadeTime);
            // The two bools are adjacent and of one type, so their order must match the reader
            // exactly, or stop-after-fade and reset-after-fade would trade meanings unnoticed.
            networkWriter.Write(willStopAfterFade);
            networkWriter.Write(willResetVolumeAfterFade);
            SendCommandInternal(networkWriter, 0, "CmdFadeSoundGroupToVolume");
        }

        /// <summary>
        /// Sends only the group name for deletion under its own constant.
        /// </summary>
        public void CallCmdDeleteSoundGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdDeleteSoundGroup called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the deletion runs right away. Later calls in the same frame that name
                // this group run after it.
                CmdDeleteSoundGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdDeleteSoundGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdDeleteSoundGroup");
        }

        /// <summary>
        /// Sends a group name and one four-byte volume level.
        /// </summary>
        public void CallCmdSetGroupVolume(string sType, float volumeLevel)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdSetGroupVolume called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the volume level passes through unchanged.
                CmdSetGroupVolume(sType, volumeLevel);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdSetGroupVolume);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // The level is written as given, with no bounds check in this sender.
            networkWriter.Write(volumeLevel);
            SendCommandInternal(networkWriter, 0, "CmdSetGroupVolume");
        }

        /// <summary>
        /// Sends a single group name and shares its layout with the unmute, solo and unsolo
        /// senders.
        /// </summary>
        public void CallCmdMuteGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdMuteGroup called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs immediately instead of being serialized.
                CmdMuteGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdMuteGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdMuteGroup");
        }

        /// <summary>
        /// The layout matches the mute sender, so the two differ on the wire only by their
        /// constants.
        /// </summary>
        public void CallCmdUnmuteGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnmuteGroup called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the direct call makes the change at once.
                CmdUnmuteGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnmuteGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdUnmuteGroup");
        }

        /// <summary>
        /// Sends one group name. The constant alone separates this from the mute and unsolo
        /// messages with the same bytes.
        /// </summary>
        public void CallCmdSoloGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdSoloGroup called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the group is acted on without a network round trip.
                CmdSoloGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdSoloGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdSoloGroup");
        }

        /// <summary>
        /// Sends one group name under its own constant, like the solo sender.
        /// </summary>
        public void CallCmdUnsoloGroup(string sType)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnsoloGroup called on server.");
                return;
            }

            if (isServer)
            {
                // The host path returns right after the direct call, so nothing is sent.
                CmdUnsoloGroup(sType);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnsoloGroup);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdUnsoloGroup");
        }

        /// <summary>
        /// Sends a single four-byte float with no name, so the message is fixed in size apart from
        /// the packed constant.
        /// </summary>
        public void CallCmdSetMasterMixerVolume(float volume)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdSetMasterMixerVolume called on server.");
                return;
            }

            if (isServer)
            {
                // A host applies the value at once.
                CmdSetMasterMixerVolume(volume);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdSetMasterMixerVolume);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // The value is written without a range check.
            networkWriter.Write(volume);
            SendCommandInternal(networkWriter, 0, "CmdSetMasterMixerVolume");
        }

        /// <summary>
        /// Sends only one float, with the same layout as the master mixer volume sender. The two
        /// messages differ only in their constant.
        /// </summary>
        public void CallCmdSetPlaylistMasterVolume(float volume)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdSetPlaylistMasterVolume called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the value reaches the command directly.
                CmdSetPlaylistMasterVolume(volume);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdSetPlaylistMasterVolume);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(volume);
            SendCommandInternal(networkWriter, 0, "CmdSetPlaylistMasterVolume");
        }

        /// <summary>
        /// Takes no arguments, so the message ends right after the network id.
        /// </summary>
        public void CallCmdPauseMixer()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseMixer called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs in place, and no message is built.
                CmdPauseMixer();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseMixer);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // Nothing follows the network id. A reader that expected arguments here would read
            // past the end of the message.
            SendCommandInternal(networkWriter, 0, "CmdPauseMixer");
        }

        /// <summary>
        /// Takes no arguments. Its bytes match the pause mixer message apart from the constant.
        /// </summary>
        public void CallCmdUnpauseMixer()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnpauseMixer called on server.");
                return;
            }

            if (isServer)
            {
                // The direct host call needs no parameters.
                CmdUnpauseMixer();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseMixer);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseMixer");
        }

        /// <summary>
        /// A message with no arguments, told apart from the other mixer and everything senders only
        /// by its constant.
        /// </summary>
        public void CallCmdStopMixer()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopMixer called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs immediately.
                CmdStopMixer();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopMixer);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdStopMixer");
        }

        /// <summary>
        /// Sends no arguments; the command is picked purely by the constant below.
        /// </summary>
        public void CallCmdStopEverything()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopEverything called on server.");
                return;
            }

            if (isServer)
            {
                // A host runs the command at once, before the caller's next line.
                CmdStopEverything();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopEverything);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdStopEverything");
        }

        /// <summary>
        /// Has no arguments and uses the same empty-payload layout as the stop and unpause senders.
        /// </summary>
        public void CallCmdPauseEverything()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseEverything called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the call is direct and synchronous.
                CmdPauseEverything();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseEverything);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdPauseEverything");
        }

        /// <summary>
        /// Takes no arguments, mirroring the pause sender, with its own constant.
        /// </summary>
        public void CallCmdUnpauseEverything()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnpauseEverything called on server.");
                return;
            }

            if (isServer)
            {
                // A host skips the writer and runs the command now.
                CmdUnpauseEverything();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseEverything);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseEverything");
        }

        /// <summary>
        /// Takes no arguments. The message is the header, the constant and the network id.
        /// </summary>
        public void CallCmdMuteEverything()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdMuteEverything called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs in place.
                CmdMuteEverything();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdMuteEverything);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdMuteEverything");
        }

        /// <summary>
        /// Takes no arguments, like the mute sender, and differs only in its constant.
        /// </summary>
        public void CallCmdUnmuteEverything()
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnmuteEverything called on server.");
                return;
            }

            if (isServer)
            {
                // On a host no message is built, because the command runs directly.
                CmdUnmuteEverything();
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnmuteEverything);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "CmdUnmuteEverything");
        }

        /// <summary>
        /// Sends a bus name followed by a four-byte pitch value.
        /// </summary>
        public void CallCmdChangeBusPitch(string busName, float pitch)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdChangeBusPitch called on server.");
                return;
            }

            if (isServer)
            {
                // The host call gets the name and pitch in wire order.
                CmdChangeBusPitch(busName, pitch);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdChangeBusPitch);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            // The pitch is written as given, with no bounds check, after the variable-length name.
            networkWriter.Write(pitch);
            SendCommandInternal(networkWriter, 0, "CmdChangeBusPitch");
        }

        /// <summary>
        /// Sends one bus name and shares its layout with the other single-name bus senders.
        /// </summary>
        public void CallCmdMuteBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdMuteBus called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the bus command runs immediately.
                CmdMuteBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdMuteBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdMuteBus");
        }

        /// <summary>
        /// Sends one bus name under its own constant. Its bytes match the mute sender otherwise.
        /// </summary>
        public void CallCmdUnmuteBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnmuteBus called on server.");
                return;
            }

            if (isServer)
            {
                // The host path applies the command without serialization.
                CmdUnmuteBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnmuteBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdUnmuteBus");
        }

        /// <summary>
        /// Carries only the bus name and no target state. The result therefore depends on the bus's
        /// state wherever the command runs.
        /// </summary>
        public void CallCmdToggleMuteBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdToggleMuteBus called on server.");
                return;
            }

            if (isServer)
            {
                // On a host that state is this process's own, since the command runs locally.
                CmdToggleMuteBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdToggleMuteBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdToggleMuteBus");
        }

        /// <summary>
        /// Sends a single bus name for the whole bus, unlike the per-transform variant below.
        /// </summary>
        public void CallCmdPauseBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseBus called on server.");
                return;
            }

            if (isServer)
            {
                // A host runs the command without a network round trip.
                CmdPauseBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdPauseBus");
        }

        /// <summary>
        /// Sends a bus name, a packed view id and a path, in the same order as the
        /// group-of-transform senders but with a bus in place of the group.
        /// </summary>
        public void CallCmdPauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdPauseBusOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // On a host all three values go straight to the command.
                CmdPauseBusOfTransform(busName, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseBusOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            // The id is packed here as well, so an id below a small threshold takes a single byte.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdPauseBusOfTransform");
        }

        /// <summary>
        /// Has the same three-field layout as the pause-bus-of-transform sender, with its own
        /// constant.
        /// </summary>
        public void CallCmdUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnpauseBusOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs at once.
                CmdUnpauseBusOfTransform(busName, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            // This constant is the only field separating the message from the pause and stop
            // bus-of-transform messages.
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseBusOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseBusOfTransform");
        }

        /// <summary>
        /// Uses the same layout as the other two bus-of-transform senders: name, packed id, path.
        /// </summary>
        public void CallCmdStopBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopBusOfTransform called on server.");
                return;
            }

            if (isServer)
            {
                // A host applies the stop directly.
                CmdStopBusOfTransform(busName, sourceViewId, transformPath);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopBusOfTransform);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            networkWriter.WritePackedUInt32(sourceViewId);
            // The path is read last, after the packed id ends.
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdStopBusOfTransform");
        }

        /// <summary>
        /// Sends only a bus name under its own constant.
        /// </summary>
        public void CallCmdSoloBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdSoloBus called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the command runs without being serialized.
                CmdSoloBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdSoloBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdSoloBus");
        }

        /// <summary>
        /// Sends one bus name, matching the solo sender apart from the constant.
        /// </summary>
        public void CallCmdUnsoloBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnsoloBus called on server.");
                return;
            }

            if (isServer)
            {
                // The direct host call returns before any writer is built.
                CmdUnsoloBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnsoloBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdUnsoloBus");
        }

        /// <summary>
        /// Sends one bus name for the whole bus, unlike the per-transform stop sender above.
        /// </summary>
        public void CallCmdStopBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdStopBus called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the stop happens at once.
                CmdStopBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdStopBus");
        }

        /// <summary>
        /// Sends one bus name, the same bytes as the pause bus message apart from the constant.
        /// </summary>
        public void CallCmdUnpauseBus(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdUnpauseBus called on server.");
                return;
            }

            if (isServer)
            {
                // A host runs the command in place.
                CmdUnpauseBus(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseBus");
        }

        /// <summary>
        /// Sends a bus name followed by a single one-byte bool.
        /// </summary>
        public void CallCmdCreateBus(string busName, bool errorOnExisting)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdCreateBus called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the flag reaches the command unchanged.
                CmdCreateBus(busName, errorOnExisting);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdCreateBus);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            networkWriter.Write(busName);
            // The flag comes after the variable-length name and is the last byte of the message.
            networkWriter.Write(errorOnExisting);
            SendCommandInternal(networkWriter, 0, "CmdCreateBus");
        }

        /// <summary>
        /// Sends only the bus name to delete, under its own constant.
        /// </summary>
        public void CallCmdDeleteBusByName(string busName)
        {
            if (!UnityEngine.Networking.NetworkClient.active)
            {
                UnityEngine.Debug.LogError("Command function CmdDeleteBusByName called on server.");
                return;
            }

            if (isServer)
            {
                // On a host the deletion runs before this method returns.
                CmdDeleteBusByName(busName);
                return;
            }

            var networkWriter = new UnityEngine.Networking.NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(UnityEngine.Networking.MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdDeleteBusByName);
            networkWriter.Write(GetComponent<UnityEngine.Networking.NetworkIdentity>().netId);
            // The bus name is the only argument and the last field in the message.
            networkWriter.Write(busName);
            SendCommandInternal(networkWriter, 0, "CmdDeleteBusByName");
        }

    }
}
