/*
 * Server-side dispatch for networked audio commands. Each static handler receives the target
 * behaviour and a NetworkReader positioned at the message body, then checks NetworkServer.active.
 * If that check fails it logs an error; otherwise it casts the target to
 * MasterAudioMultiplayerAdapter and passes values read from the reader to the matching Cmd method.
 * The handlers keep no state between calls and do not depend on one another. The one ordering rule
 * is per message: reads must follow the sender's write order and types, field by field. All audio
 * work happens inside the Cmd methods, not here.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        /// <summary>
        /// The body is empty, so calling this method has no effect on the adapter or on any
        /// message.
        /// </summary>
        private void UNetVersion() { }

        /// <summary>
        /// Every handler below follows one pattern. It reads its arguments from the reader in
        /// exactly the order the sending side wrote them. NetworkReader has no field names or
        /// markers, so swapping two reads, or adding or removing one on only one side, shifts every
        /// later value into the wrong parameter. The cast on the target object assumes the handler
        /// is registered for this component type; any other NetworkBehaviour makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected static void InvokeCmdCmdPlaySound(NetworkBehaviour obj, NetworkReader reader) {
            // The action runs only while NetworkServer.active is true, which holds on a dedicated
            // server and on a host. On a client the request is logged and dropped, and none of its
            // arguments are read from the reader.
            if(!NetworkServer.active) {
                // Nothing is sent back to the caller; the log line is the only trace that the
                // request was rejected.
                Debug.LogError("Command CmdPlaySound called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPlaySound(reader.ReadString(), 
                    reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
            }
        }

        /// <summary>
        /// This has the same layout as CmdPlaySound, with a Vector3 read straight after the first
        /// string. The Vector3 arrives as three consecutive floats on the wire.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundAtVector3(NetworkBehaviour obj, NetworkReader reader) {
            // After the first string, the fixed-width fields total 25 bytes: 12 for the Vector3,
            // then 4 for the float, 1 for the bool and 4 each for the two trailing floats. Only
            // the final string follows them.
            if(!NetworkServer.active) {
                // Only the command name in the log text differs between handlers. The same
                // client-side rejection applies to every command in this file.
                Debug.LogError("Command CmdPlaySoundAtVector3 called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundAtVector3(reader.ReadString(), reader.ReadVector3(),
                    reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
            }
        }

        /// <summary>
        /// The packed uint is read second, between the two strings, and the Vector3 variant has no
        /// such value.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundAtTransform(NetworkBehaviour obj, NetworkReader reader) {
            // ReadPackedUInt32 decodes a variable-width value. In UNET's encoding a value up to
            // 240 takes one byte and larger values take more, so where the second string starts
            // depends on the number sent. The sender has to use the packed writer for this field,
            // not a fixed four-byte write.
            if(!NetworkServer.active) {
                // The log is written by the process that received the message, and the handler
                // then returns normally with nothing changed here.
                Debug.LogError("Command CmdPlaySoundAtTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundAtTransform(reader.ReadString(), reader.ReadPackedUInt32(),
                    reader.ReadString(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
            }
        }

        /// <summary>
        /// This has the same eight-argument layout as CmdPlaySoundAtTransform: string, packed uint,
        /// string, float, bool, float, float, string. Keep the two layouts in step if either
        /// changes.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundFollowTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The reads sit inside the argument list, and C# evaluates arguments left to right,
            // which is what ties each read to its parameter. Moving the reads into locals keeps
            // working only if the locals are assigned in this same order.
            if(!NetworkServer.active) {
                // The rejection path reads nothing, so whatever bytes the message carried stay
                // unread in the reader.
                Debug.LogError("Command CmdPlaySoundFollowTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundFollowTransform(reader.ReadString(), reader.ReadPackedUInt32(),
                    reader.ReadString(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
            }
        }

        /// <summary>
        /// There are only two values, packed uint then string.
        /// </summary>
        protected static void InvokeCmdCmdStopAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The packed uint comes first here. A sender that wrote the string first would have
            // the string's leading bytes decoded as the packed value, and every later read would
            // be shifted.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopAllSoundsOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The order is string, packed uint, string. The first string is read before the packed
        /// value, unlike the "All" variants.
        /// </summary>
        protected static void InvokeCmdCmdStopSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The cast on obj is evaluated before any argument, so a target of the wrong type
            // throws before the reader advances past the first string.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopSoundGroupOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is identical to StopAllSoundsOfTransform: packed uint, then string.
        /// </summary>
        protected static void InvokeCmdCmdPauseAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // NetworkServer.active is a static flag, so this test reflects whether the receiving
            // process runs a server. It says nothing about obj or about who sent the message.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseAllSoundsOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is identical to StopSoundGroupOfTransform: string, packed uint, string.
        /// </summary>
        protected static void InvokeCmdCmdPauseSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // Example: a packed value of 12 takes one byte, so the second string starts one byte
            // after the first string ends. A value of 1000 takes two bytes and moves that start
            // one byte further.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseSoundGroupOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is packed uint, then string, matching the pause and stop counterparts.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // These are the same two reads as the pause and stop All handlers; only the forwarded
            // call differs.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseAllSoundsOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is string, packed uint, string, matching the pause counterpart.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The first string is read before the packed uint, the reverse of the All form just
            // above, so the two unpause senders cannot share one write sequence.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseSoundGroupOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The order is packed uint, string, float.
        /// </summary>
        protected static void InvokeCmdCmdFadeOutAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The trailing float is a fixed 4 bytes and is forwarded without checks, so zero,
            // negative or NaN values reach CmdFadeOutAllSoundsOfTransform as sent.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeOutAllSoundsOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeOutAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString(),
                    reader.ReadSingle());
            }
        }

        /// <summary>
        /// Keep this in step with FadeOutAllSoundsOfTransform, which has the same float in its last
        /// position.
        /// </summary>
        protected static void InvokeCmdCmdFadeOutSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The float comes after both strings, so its offset depends on both string lengths and
            // on the width of the packed value.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeOutSoundGroupOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeOutSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(),
                    reader.ReadString(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Reads a name and two 4-byte floats, 8 fixed bytes after the string, and forwards them in
        /// read order. GlideBusByPitch reads the same shape, so a change to one sender's layout
        /// should be matched in the other.
        /// </summary>
        protected static void InvokeCmdCmdGlideSoundGroupByPitch(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                // The two floats are read back to back. If the sender swapped their write order,
                // both values would land in the wrong parameters and nothing would report an
                // error.
                Debug.LogError("Command CmdGlideSoundGroupByPitch called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdGlideSoundGroupByPitch(reader.ReadString(), 
                    reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// A single string is the whole message.
        /// </summary>
        protected static void InvokeCmdCmdStopAllOfSound(NetworkBehaviour obj, NetworkReader reader) {
            // All reads finish before CmdStopAllOfSound is entered. If the string read throws, the
            // Cmd method never runs and no partial action takes place.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopAllOfSound called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopAllOfSound(reader.ReadString());
            }
        }

        /// <summary>
        /// The order is string, then float.
        /// </summary>
        protected static void InvokeCmdCmdFadeOutAllOfSound(NetworkBehaviour obj, NetworkReader reader) {
            // The float is the last field, so a sender that omits it leaves the reader short by
            // exactly four bytes.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeOutAllOfSound called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeOutAllOfSound(reader.ReadString(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Two strings are told apart only by order; the first goes to the first parameter.
        /// </summary>
        protected static void InvokeCmdCmdRouteGroupToBus(NetworkBehaviour obj, NetworkReader reader) {
            // Both fields are strings with the same encoding, so nothing on the wire detects them
            // being written in the opposite order. The names just land in the wrong parameters.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdRouteGroupToBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRouteGroupToBus(reader.ReadString(), reader.ReadString());
            }
        }

        /// <summary>
        /// A single string is read.
        /// </summary>
        protected static void InvokeCmdCmdRefillSoundGroupPool(NetworkBehaviour obj, NetworkReader reader) {
            // The name is passed on as read, with no lookup or validation at this layer.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdRefillSoundGroupPool called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRefillSoundGroupPool(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdPauseSoundGroup. On a client the reader is left
        /// untouched and only the error is logged.
        /// </summary>
        protected static void InvokeCmdCmdPauseSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseSoundGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseSoundGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// Counterpart of the pause-group handler, with the same one-string body, forwarded to
        /// CmdUnpauseSoundGroup.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseSoundGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseSoundGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// See the note at the bus fade handler; both share this layout.
        /// </summary>
        protected static void InvokeCmdCmdFadeSoundGroupToVolume(NetworkBehaviour obj, NetworkReader reader) {
            // The fixed part after the name is two 4-byte floats then two 1-byte bools, 10 bytes
            // in all. The two bools sit side by side and are told apart only by their order.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeSoundGroupToVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeSoundGroupToVolume(reader.ReadString(), 
                    reader.ReadSingle(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// With a single string argument, an empty or unknown name passes through unchanged. Any
        /// check on it happens inside CmdDeleteSoundGroup, not here.
        /// </summary>
        protected static void InvokeCmdCmdDeleteSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            // Like the other single-string handlers, this reads exactly one string and leaves any
            // trailing bytes unread.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdDeleteSoundGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdDeleteSoundGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// The order is string, then float.
        /// </summary>
        protected static void InvokeCmdCmdSetGroupVolume(NetworkBehaviour obj, NetworkReader reader) {
            // The 4-byte float follows the name and is forwarded as read; this layer does no range
            // check on it.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdSetGroupVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdSetGroupVolume(reader.ReadString(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Reads one group name and forwards it to CmdMuteGroup. The unmute, solo and unsolo group
        /// handlers below use this same one-string body.
        /// </summary>
        protected static void InvokeCmdCmdMuteGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMuteGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMuteGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnmuteGroup, with the same layout as the mute
        /// handler.
        /// </summary>
        protected static void InvokeCmdCmdUnmuteGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmuteGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdSoloGroup; only the target method differs from
        /// the mute handler.
        /// </summary>
        protected static void InvokeCmdCmdSoloGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdSoloGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdSoloGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnsoloGroup, pairing with the solo handler above.
        /// </summary>
        protected static void InvokeCmdCmdUnsoloGroup(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnsoloGroup called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnsoloGroup(reader.ReadString());
            }
        }

        /// <summary>
        /// The only payload is one float, passed on without range checks at this layer.
        /// </summary>
        protected static void InvokeCmdCmdSetMasterMixerVolume(NetworkBehaviour obj, NetworkReader reader) {
            // The message body is exactly 4 bytes, because the float is the only field read.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdSetMasterMixerVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdSetMasterMixerVolume(reader.ReadSingle());
            }
        }

        /// <summary>
        /// A single float is read.
        /// </summary>
        protected static void InvokeCmdCmdSetPlaylistMasterVolume(NetworkBehaviour obj, NetworkReader reader) {
            // Same single-float body as the master mixer handler, forwarded to the playlist master
            // volume method instead.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdSetPlaylistMasterVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdSetPlaylistMasterVolume(reader.ReadSingle());
            }
        }

        /// <summary>
        /// There are no arguments, so nothing is read from the reader. Any bytes the sender adds
        /// are ignored.
        /// </summary>
        protected static void InvokeCmdCmdPauseMixer(NetworkBehaviour obj, NetworkReader reader) {
            // Because the reader is never used, an empty body and one with extra bytes produce the
            // same call.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseMixer called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseMixer();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseMixer(NetworkBehaviour obj, NetworkReader reader) {
            // Pairs with the pause-mixer handler; both take no arguments and forward straight on.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseMixer called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseMixer();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdStopMixer(NetworkBehaviour obj, NetworkReader reader) {
            // With no reads, the NetworkServer.active check is the only condition before the call.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopMixer called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopMixer();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdStopEverything(NetworkBehaviour obj, NetworkReader reader) {
            // Nothing is read. The only input passed on is obj itself, as the instance the call
            // runs on.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopEverything called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopEverything();
            }
        }

        /// <summary>
        /// Takes no arguments and reads nothing. On a server it forwards straight to
        /// CmdPauseEverything.
        /// </summary>
        protected static void InvokeCmdCmdPauseEverything(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseEverything called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseEverything();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseEverything(NetworkBehaviour obj, NetworkReader reader) {
            // The reverse of the pause-everything handler, with the same empty body.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseEverything called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseEverything();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdMuteEverything(NetworkBehaviour obj, NetworkReader reader) {
            // Empty body; only the server check runs before the forward.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMuteEverything called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMuteEverything();
            }
        }

        /// <summary>
        /// There is nothing to read.
        /// </summary>
        protected static void InvokeCmdCmdUnmuteEverything(NetworkBehaviour obj, NetworkReader reader) {
            // Pairs with the mute-everything handler; neither reads from the reader.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmuteEverything called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteEverything();
            }
        }

        /// <summary>
        /// The order is string, then float. The float is forwarded as read, with no clamping.
        /// </summary>
        protected static void InvokeCmdCmdChangeBusPitch(NetworkBehaviour obj, NetworkReader reader) {
            // A name then a 4-byte float: the same string-then-float shape as the group volume and
            // fade-out-all-of-sound handlers.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdChangeBusPitch called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdChangeBusPitch(reader.ReadString(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// A single string is read.
        /// </summary>
        protected static void InvokeCmdCmdMuteBus(NetworkBehaviour obj, NetworkReader reader) {
            // Reads the bus name and forwards it to CmdMuteBus.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMuteBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMuteBus(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnmuteBus, with the same layout as the mute
        /// handler.
        /// </summary>
        protected static void InvokeCmdCmdUnmuteBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmuteBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteBus(reader.ReadString());
            }
        }

        /// <summary>
        /// A single string is read. Repeating the request flips the state again.
        /// </summary>
        protected static void InvokeCmdCmdToggleMuteBus(NetworkBehaviour obj, NetworkReader reader) {
            // The toggle reads the same single string as mute and unmute, so the three senders
            // differ only in which command they invoke.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdToggleMuteBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdToggleMuteBus(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdPauseBus.
        /// </summary>
        protected static void InvokeCmdCmdPauseBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseBus(reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is string, packed uint, string, the same as the SoundGroupOfTransform
        /// handlers.
        /// </summary>
        protected static void InvokeCmdCmdPauseBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // The packed uint sits between the two strings, as in the SoundGroupOfTransform
            // handlers, so those senders' write sequence carries over unchanged.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseBusOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is string, packed uint, string.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // Same three reads as the pause form; only the target method differs.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseBusOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// The layout is string, packed uint, string.
        /// </summary>
        protected static void InvokeCmdCmdStopBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // Reads string, packed uint and string, and forwards them to CmdStopBusOfTransform in
            // that order.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopBusOfTransform called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdSoloBus.
        /// </summary>
        protected static void InvokeCmdCmdSoloBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdSoloBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdSoloBus(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnsoloBus.
        /// </summary>
        protected static void InvokeCmdCmdUnsoloBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnsoloBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnsoloBus(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdStopBus. The OfTransform stop handler above reads
        /// a packed uint and a second string as well.
        /// </summary>
        protected static void InvokeCmdCmdStopBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopBus(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnpauseBus.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseBus(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseBus(reader.ReadString());
            }
        }

        /// <summary>
        /// The order is string, then bool. The bool is the second value in the message.
        /// </summary>
        protected static void InvokeCmdCmdCreateBus(NetworkBehaviour obj, NetworkReader reader) {
            // The fixed part after the name is a single byte, since ReadBoolean reads one byte for
            // the flag.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdCreateBus called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdCreateBus(reader.ReadString(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// Reads one string, the bus name, and forwards it to CmdDeleteBusByName.
        /// </summary>
        protected static void InvokeCmdCmdDeleteBusByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdDeleteBusByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdDeleteBusByName(reader.ReadString());
            }
        }

        /// <summary>
        /// This has the same string, float, float, bool, bool layout as CmdFadeSoundGroupToVolume.
        /// A change to one fade layout should be made to both senders.
        /// </summary>
        protected static void InvokeCmdCmdFadeBusToVolume(NetworkBehaviour obj, NetworkReader reader) {
            // Ten fixed bytes follow the name: 4 and 4 for the floats, then 1 and 1 for the bools.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeBusToVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeBusToVolume(reader.ReadString(), 
                    reader.ReadSingle(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// This shares the string, float, float layout with GlideSoundGroupByPitch.
        /// </summary>
        protected static void InvokeCmdCmdGlideBusByPitch(NetworkBehaviour obj, NetworkReader reader) {
            // The two floats after the name are told apart only by position.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdGlideBusByPitch called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdGlideBusByPitch(reader.ReadString(),
                    reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Three floats follow the string and are mapped by position only. A missing float on the
        /// sending side would make the read run past the end of the message.
        /// </summary>
        protected static void InvokeCmdCmdAddSoundGroupToDuckList(NetworkBehaviour obj, NetworkReader reader) {
            // The fixed part after the name is 12 bytes: three consecutive 4-byte floats.
            if (!NetworkServer.active) {
                Debug.LogError("Command CmdAddSoundGroupToDuckList called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdAddSoundGroupToDuckList(reader.ReadString(),
                    reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Only the group name is read, so removing a group needs none of the float values that
        /// adding it takes.
        /// </summary>
        protected static void InvokeCmdCmdRemoveSoundGroupFromDuckList(NetworkBehaviour obj, NetworkReader reader) {
            // Reads one string and forwards it; the add handler's three-float layout does not
            // apply here.
            if (!NetworkServer.active) {
                Debug.LogError("Command CmdRemoveSoundGroupFromDuckList called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRemoveSoundGroupFromDuckList(reader.ReadString());
            }
        }

        /// <summary>
        /// The order is string, float, string. The float sits between the two strings, so the
        /// strings cannot be swapped without moving it too.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistPitch(NetworkBehaviour obj, NetworkReader reader) {
            // After the first string comes a 4-byte float, then the second string. Example: if the
            // first string occupies 10 bytes, the second begins 14 bytes into the body.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdChangePlaylistPitch called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistPitch(reader.ReadString(), reader.ReadSingle(), reader.ReadString());
            }
        }

        /// <summary>
        /// There are no arguments. This handler and the ByName and All variants that follow differ
        /// only in which method they forward to and whether a name string is read.
        /// </summary>
        protected static void InvokeCmdCmdMutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            // Empty body; the reader is not used before the forward to CmdMutePlaylist.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMutePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMutePlaylist();
            }
        }

        /// <summary>
        /// This reads a single controller name string, which is forwarded as received.
        /// </summary>
        protected static void InvokeCmdCmdMutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            // One string and nothing else is read, and it reaches CmdMutePlaylistControllerByName
            // unchanged.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMutePlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMutePlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads nothing and forwards to CmdMuteAllPlaylists. For mute, unmute, toggle, pause,
        /// unpause and stop, the plain and All forms read nothing and the ByName form reads one
        /// string.
        /// </summary>
        protected static void InvokeCmdCmdMuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdMuteAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdMuteAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdUnmutePlaylist.
        /// </summary>
        protected static void InvokeCmdCmdUnmutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmutePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmutePlaylist();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnmutePlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdUnmutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmutePlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmutePlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdUnmuteAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdUnmuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnmuteAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteAllPlaylists();
            }
        }

        /// <summary>
        /// There are no arguments. The toggle's result depends on the server's current mute state,
        /// not on anything sent by the client.
        /// </summary>
        protected static void InvokeCmdCmdToggleMutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdToggleMutePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdToggleMutePlaylist();
            }
        }

        /// <summary>
        /// This reads one name string. As with the other toggles, calling it twice restores the
        /// state the server had before.
        /// </summary>
        protected static void InvokeCmdCmdToggleMutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdToggleMutePlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdToggleMutePlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdToggleMuteAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdToggleMuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdToggleMuteAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdToggleMuteAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdPausePlaylist.
        /// </summary>
        protected static void InvokeCmdCmdPausePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPausePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPausePlaylist();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdPausePlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdPausePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPausePlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPausePlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdPauseAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdPauseAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdPauseAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdPauseAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdUnpausePlaylist.
        /// </summary>
        protected static void InvokeCmdCmdUnpausePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpausePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpausePlaylist();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdUnpausePlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdUnpausePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpausePlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpausePlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdUnpauseAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdUnpauseAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopPlaylist.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopPlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylist();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdStopPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdStopAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopAllPlaylists();
            }
        }

        /// <summary>
        /// The next-clip, random-clip and restart handlers below share one pattern: the plain form
        /// reads nothing, the ByName form reads one string and the All form reads nothing.
        /// </summary>
        protected static void InvokeCmdCmdTriggerNextPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerNextPlaylistClip called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextPlaylistClip();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdTriggerNextClipInPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdTriggerNextClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerNextClipInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextClipInPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdTriggerNextClipAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdTriggerNextClipAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerNextClipAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextClipAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdTriggerRandomPlaylistClip.
        /// </summary>
        protected static void InvokeCmdCmdTriggerRandomPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerRandomPlaylistClip called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomPlaylistClip();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdTriggerRandomClipInPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdTriggerRandomClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerRandomClipInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomClipInPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdTriggerRandomClipAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdTriggerRandomClipAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerRandomClipAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomClipAllPlaylists();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdRestartPlaylist.
        /// </summary>
        protected static void InvokeCmdCmdRestartPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdRestartPlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRestartPlaylist();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdRestartPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdRestartPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdRestartPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRestartPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdRestartAllPlaylists.
        /// </summary>
        protected static void InvokeCmdCmdRestartAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdRestartAllPlaylists called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdRestartAllPlaylists();
            }
        }

        /// <summary>
        /// Reads one string although this is not a ByName form, unlike the plain mute, pause and
        /// stop playlist handlers above. The value is forwarded to CmdStartPlaylist as read.
        /// </summary>
        protected static void InvokeCmdCmdStartPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStartPlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStartPlaylist(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads two strings with ReadString. The first read goes to the first parameter, and
        /// nothing on the wire distinguishes the two.
        /// </summary>
        protected static void InvokeCmdCmdStartPlaylistInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStartPlaylistInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStartPlaylistInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopLoopingAllCurrentSongs.
        /// </summary>
        protected static void InvokeCmdCmdStopLoopingAllCurrentSongs(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopLoopingAllCurrentSongs called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingAllCurrentSongs();
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopLoopingCurrentSong.
        /// </summary>
        protected static void InvokeCmdCmdStopLoopingCurrentSong(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopLoopingCurrentSong called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingCurrentSong();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdStopLoopingCurrentSongInPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdStopLoopingCurrentSongInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopLoopingCurrentSongInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingCurrentSongInPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdQueuePlaylistClip.
        /// </summary>
        protected static void InvokeCmdCmdQueuePlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdQueuePlaylistClip called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdQueuePlaylistClip(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads two strings in order, where the plain queue handler reads only one.
        /// </summary>
        protected static void InvokeCmdCmdQueueClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdQueueClipInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdQueueClipInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopPlaylistAfterCurrentSong.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylistAfterCurrentSong(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopPlaylistAfterCurrentSong called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistAfterCurrentSong();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to
        /// CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(reader.ReadString());
            }
        }

        /// <summary>
        /// No arguments; forwards to CmdStopAllPlaylistsAfterCurrentSongs.
        /// </summary>
        protected static void InvokeCmdCmdStopAllPlaylistsAfterCurrentSongs(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdStopAllPlaylistsAfterCurrentSongs called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdStopAllPlaylistsAfterCurrentSongs();
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdTriggerPlaylistClip.
        /// </summary>
        protected static void InvokeCmdCmdTriggerPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerPlaylistClip called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerPlaylistClip(reader.ReadString());
            }
        }

        /// <summary>
        /// Reads two strings, the same layout as the queue and start ByName handlers.
        /// </summary>
        protected static void InvokeCmdCmdTriggerClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdTriggerClipInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdTriggerClipInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
            }
        }

        /// <summary>
        /// A string then a 1-byte bool, with the bool as the last field.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdChangePlaylistByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistByName(reader.ReadString(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// Two strings then a bool. The bool sits after two variable-length fields, so its offset
        /// depends on both.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdChangePlaylistInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistInPlaylistControllerByName(reader.ReadString(), reader.ReadString(), reader.ReadBoolean());
            }
        }

        /// <summary>
        /// No name is read. The body is two 4-byte floats, 8 bytes in all, forwarded in order.
        /// </summary>
        protected static void InvokeCmdCmdFadePlaylistToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadePlaylistToVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadePlaylistToVolume(reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// A string followed by the same two floats as the plain fade handler.
        /// </summary>
        protected static void InvokeCmdCmdFadePlaylistToVolumeInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadePlaylistToVolumeInPlaylistControllerByName called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadePlaylistToVolumeInPlaylistControllerByName(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// The same 8-byte, two-float body as the plain playlist fade handler; only the target
        /// method differs.
        /// </summary>
        protected static void InvokeCmdCmdFadeAllPlaylistsToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFadeAllPlaylistsToVolume called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFadeAllPlaylistsToVolume(reader.ReadSingle(), reader.ReadSingle());
            }
        }

        /// <summary>
        /// Reads one string and forwards it to CmdDeletePlaylist.
        /// </summary>
        protected static void InvokeCmdCmdDeletePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdDeletePlaylist called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdDeletePlaylist(reader.ReadString());
            }
        }

        /// <summary>
        /// String, packed uint, string: the same shape as the SoundGroupOfTransform handlers, so
        /// the packed field again varies in width with its value.
        /// </summary>
        protected static void InvokeCmdCmdFireCustomEvent(NetworkBehaviour obj, NetworkReader reader) {
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdFireCustomEvent called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdFireCustomEvent(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
            }
        }

        /// <summary>
        /// Seven reads in order: string, Int32, float, Int32, packed uint, string, bool. The two
        /// Int32 fields are fixed 4-byte reads, while the fifth field is packed. The sender must
        /// therefore use a plain int write for each enum and the packed writer for the other
        /// number. The enum casts accept any integer, whether or not it names a defined member. The
        /// (int) conversion runs unchecked by default in C#, so a packed value of 4294967295
        /// arrives as -1.
        /// </summary>
        protected static void InvokeCmdCmdCreateCustomEvent(NetworkBehaviour obj, NetworkReader reader) {
            // The fixed-width fields add up to 4 + 4 + 4 + 1 = 13 bytes, plus the packed field,
            // which takes one byte for a value such as 5.
            if(!NetworkServer.active) {
                Debug.LogError("Command CmdCreateCustomEvent called on client.");
            } else {
                ((MasterAudioMultiplayerAdapter)obj).CmdCreateCustomEvent(reader.ReadString(), (MasterAudio.CustomEventReceiveMode)reader.ReadInt32(), reader.ReadSingle(), (MasterAudio.EventReceiveFilter)reader.ReadInt32(), (int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadBoolean());
            }
        }
    }
}
