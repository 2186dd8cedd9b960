/*
 * Builds, once per type, the network command table for the adapter behaviour, mapping one integer
 * id per remote audio action to the handler that runs it when that message arrives. Each action
 * has a static int field, and the static constructor fills each field with its id and, on the next
 * line, passes that id with the type and a handler delegate to
 * NetworkBehaviour.RegisterCommandDelegate. The actions cover single sounds, sounds tied to an
 * object, sound groups, the mixer, buses, the duck list, playlists and custom events. Once the
 * last command is registered, the behaviour name is entered in NetworkCRC, so that record is made
 * only after the table is complete.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        // The command ids, assigned in the static constructor below.
        private static int kCmdCmdPlaySound;
        /// <summary>
        /// Each field is static, so one id serves every adapter instance in the scene. For a given
        /// command the value is the same no matter which object sends it or which object receives
        /// it, and no instance keeps its own copy.
        /// </summary>
        private static int kCmdCmdPlaySoundAtVector3;
        private static int kCmdCmdPlaySoundAtTransform;
        private static int kCmdCmdPlaySoundFollowTransform;
        /// <summary>
        /// The fields are declared in the same order in which the static constructor assigns and
        /// registers them. That lets a maintainer walk both lists side by side when adding or
        /// removing a command and check that each field has its assignment and its registration.
        /// </summary>
        private static int kCmdCmdStopAllSoundsOfTransform;
        private static int kCmdCmdStopSoundGroupOfTransform;
        private static int kCmdCmdPauseAllSoundsOfTransform;
        private static int kCmdCmdPauseSoundGroupOfTransform;
        /// <summary>
        /// Paired actions such as Pause and Unpause get two ids rather than one id with a flag.
        /// Each direction reaches its own handler, so a change to how one of them reads its
        /// arguments leaves the other untouched.
        /// </summary>
        private static int kCmdCmdUnpauseAllSoundsOfTransform;
        private static int kCmdCmdUnpauseSoundGroupOfTransform;
        private static int kCmdCmdFadeOutAllSoundsOfTransform;
        private static int kCmdCmdFadeOutSoundGroupOfTransform;
        /// <summary>
        /// These are writable statics, not readonly. The registration copies the int value at the
        /// moment it is made, so a later write to a field would not move the registered entry. For
        /// example, if kCmdCmdPlaySound were given another number after the static constructor, the
        /// entry under -2091658798 would stay, and a message tagged with the new number would find
        /// no handler.
        /// </summary>
        private static int kCmdCmdGlideSoundGroupByPitch;
        private static int kCmdCmdStopAllOfSound;
        private static int kCmdCmdFadeOutAllOfSound;
        private static int kCmdCmdRouteGroupToBus;
        /// <summary>
        /// An id may be any signed 32-bit value, negative ones included. In this file each value is
        /// used only as the key handed to RegisterCommandDelegate; nothing here compares, sorts or
        /// adds them, so their sign and size put no order on the commands.
        /// </summary>
        private static int kCmdCmdRefillSoundGroupPool;
        private static int kCmdCmdPauseSoundGroup;
        private static int kCmdCmdUnpauseSoundGroup;
        private static int kCmdCmdFadeSoundGroupToVolume;
        private static int kCmdCmdDeleteSoundGroup;
        /// <summary>
        /// Group volume, mute and solo each have their own id. Setting a group's volume and muting
        /// that group are two separate messages with two handlers, even when a caller wants both to
        /// happen together.
        /// </summary>
        private static int kCmdCmdSetGroupVolume;
        private static int kCmdCmdMuteGroup;
        private static int kCmdCmdUnmuteGroup;
        private static int kCmdCmdSoloGroup;
        private static int kCmdCmdUnsoloGroup;
        private static int kCmdCmdSetMasterMixerVolume;
        private static int kCmdCmdSetPlaylistMasterVolume;
        private static int kCmdCmdPauseMixer;
        private static int kCmdCmdUnpauseMixer;
        private static int kCmdCmdStopMixer;
        private static int kCmdCmdStopEverything;
        private static int kCmdCmdPauseEverything;
        private static int kCmdCmdUnpauseEverything;
        private static int kCmdCmdMuteEverything;
        private static int kCmdCmdUnmuteEverything;
        /// <summary>
        /// The bus block starts here. A bus's pitch is set by ChangeBusPitch and glided by
        /// GlideBusByPitch, which are two ids with two handlers, so a change to the arguments of
        /// either command needs its own matching handler change.
        /// </summary>
        private static int kCmdCmdChangeBusPitch;
        private static int kCmdCmdMuteBus;
        private static int kCmdCmdUnmuteBus;
        private static int kCmdCmdToggleMuteBus;
        private static int kCmdCmdPauseBus;
        /// <summary>
        /// The OfTransform bus commands are kept apart from the plain bus commands around them.
        /// Pausing a bus outright and pausing it for one object therefore reach different handlers,
        /// and each needs its own entry in the table.
        /// </summary>
        private static int kCmdCmdPauseBusOfTransform;
        private static int kCmdCmdUnpauseBusOfTransform;
        private static int kCmdCmdStopBusOfTransform;
        private static int kCmdCmdSoloBus;
        private static int kCmdCmdUnsoloBus;
        private static int kCmdCmdStopBus;
        private static int kCmdCmdUnpauseBus;
        private static int kCmdCmdCreateBus;
        private static int kCmdCmdDeleteBusByName;
        private static int kCmdCmdFadeBusToVolume;
        private static int kCmdCmdGlideBusByPitch;
        /// <summary>
        /// Adding a group to the duck list and removing it from that list are two commands with two
        /// ids, so either one can be sent without the other and each reaches a handler of its own.
        /// </summary>
        private static int kCmdCmdAddSoundGroupToDuckList;
        private static int kCmdCmdRemoveSoundGroupFromDuckList;
        /// <summary>
        /// The playlist commands start here and fill the rest of the list, up to the two custom
        /// event commands at the end.
        /// </summary>
        private static int kCmdCmdChangePlaylistPitch;
        private static int kCmdCmdMutePlaylist;
        /// <summary>
        /// Each field ending in ControllerByName pairs with a plain field for the same action. Both
        /// ids have to be registered; if only the plain one were, the named-controller form of that
        /// action would find no handler on arrival while the plain form still worked.
        /// </summary>
        private static int kCmdCmdMutePlaylistControllerByName;
        private static int kCmdCmdMuteAllPlaylists;
        private static int kCmdCmdUnmutePlaylist;
        private static int kCmdCmdUnmutePlaylistControllerByName;
        private static int kCmdCmdUnmuteAllPlaylists;
        private static int kCmdCmdToggleMutePlaylist;
        private static int kCmdCmdToggleMutePlaylistControllerByName;
        private static int kCmdCmdToggleMuteAllPlaylists;
        private static int kCmdCmdPausePlaylist;
        private static int kCmdCmdPausePlaylistControllerByName;
        private static int kCmdCmdPauseAllPlaylists;
        private static int kCmdCmdUnpausePlaylist;
        private static int kCmdCmdUnpausePlaylistControllerByName;
        private static int kCmdCmdUnpauseAllPlaylists;
        private static int kCmdCmdStopPlaylist;
        private static int kCmdCmdStopPlaylistControllerByName;
        private static int kCmdCmdStopAllPlaylists;
        /// <summary>
        /// Next, Random and Restart each come as a plain form, a ControllerByName form and an All
        /// form, which gives three separate ids for each of those actions.
        /// </summary>
        private static int kCmdCmdTriggerNextPlaylistClip;
        private static int kCmdCmdTriggerNextClipInPlaylistControllerByName;
        private static int kCmdCmdTriggerNextClipAllPlaylists;
        private static int kCmdCmdTriggerRandomPlaylistClip;
        private static int kCmdCmdTriggerRandomClipInPlaylistControllerByName;
        private static int kCmdCmdTriggerRandomClipAllPlaylists;
        private static int kCmdCmdRestartPlaylist;
        private static int kCmdCmdRestartPlaylistControllerByName;
        private static int kCmdCmdRestartAllPlaylists;
        private static int kCmdCmdStartPlaylist;
        private static int kCmdCmdStartPlaylistInPlaylistControllerByName;
        /// <summary>
        /// Stop-looping declares its all-songs form first and then the current-song and
        /// named-controller forms, unlike the mute and pause sets, which put the All form last.
        /// Dispatch goes by id value, so this declaration order has no effect on which handler
        /// runs.
        /// </summary>
        private static int kCmdCmdStopLoopingAllCurrentSongs;
        private static int kCmdCmdStopLoopingCurrentSong;
        private static int kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName;
        /// <summary>
        /// Queue and Trigger for a single clip have only a plain form and a ControllerByName form;
        /// no All form is declared for either of them.
        /// </summary>
        private static int kCmdCmdQueuePlaylistClip;
        private static int kCmdCmdQueueClipInPlaylistControllerByName;
        private static int kCmdCmdStopPlaylistAfterCurrentSong;
        private static int kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName;
        private static int kCmdCmdStopAllPlaylistsAfterCurrentSongs;
        private static int kCmdCmdTriggerPlaylistClip;
        private static int kCmdCmdTriggerClipInPlaylistControllerByName;
        private static int kCmdCmdChangePlaylistByName;
        private static int kCmdCmdChangePlaylistInPlaylistControllerByName;
        /// <summary>
        /// DeletePlaylist is declared in one form only, with no named-controller form and no All
        /// form.
        /// </summary>
        private static int kCmdCmdFadePlaylistToVolume;
        private static int kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName;
        private static int kCmdCmdFadeAllPlaylistsToVolume;
        private static int kCmdCmdDeletePlaylist;
        /// <summary>
        /// The two custom event fields close the list; like the others they are assigned and
        /// registered in the same order they are declared.
        /// </summary>
        private static int kCmdCmdFireCustomEvent;
        private static int kCmdCmdCreateCustomEvent;

        /// <summary>
        /// Runs once per type, before the first instance is created or any static member is used.
        /// Every command id and handler is in place before a message can be sent to or received by
        /// this behaviour.
        /// </summary>
        static MasterAudioMultiplayerAdapter() {
            // Starting capacity for the shared string builder. It only sets the first allocation;
            // longer strings still grow the buffer.
            _initialStringBuilderCapacity = 50;
            // Each command is a pair: an integer id stored in a static field, then a registration
            // that maps that id to a handler for this type. The id is what goes over the wire, so
            // a sending client and the server must hold the same value for the same command. If
            // one side changes an id alone, the server finds no handler for that message and the
            // command is lost.
            kCmdCmdPlaySound = -2091658798;
            // Registration is keyed on the type and the id together. If two commands on this type
            // shared an id, one entry would stand for both, and one command would reach the
            // other's handler. Every id in this list must stay distinct.
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySound, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPlaySound));
            // Playing at a Vector3 position is its own command, apart from playing at a transform
            // just below it. A message aimed at a fixed point and one aimed at an object never
            // share a handler, so each can read its own set of arguments.
            kCmdCmdPlaySoundAtVector3 = 308903403;
            // The handler is named inside a static constructor, where there is no instance, so it
            // has to be a static method whose signature matches NetworkBehaviour.CmdDelegate. The
            // behaviour the message is for reaches the handler as an argument, together with the
            // reader for the message's data.
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundAtVector3, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPlaySoundAtVector3));
            // Each id field is assigned on the line just before its registration. If the order
            // were swapped, the registration would read the field before it is set and register
            // the command under the default value of zero.
            kCmdCmdPlaySoundAtTransform = -938318009;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundAtTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPlaySoundAtTransform));
            // The handler named here must be the one that reads the arguments of this same
            // command. Because the handlers are matched to ids one by one, moving or renaming a
            // command means changing the id, the field and the handler name together.
            kCmdCmdPlaySoundFollowTransform = 1593290377;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundFollowTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPlaySoundFollowTransform));
            // The commands that end in OfTransform act on sounds tied to one object. The object
            // has to be resolvable on the server when the message arrives, or the handler has
            // nothing to act on.
            kCmdCmdStopAllSoundsOfTransform = -1408705925;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllSoundsOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopAllSoundsOfTransform));
            kCmdCmdStopSoundGroupOfTransform = -142639814;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopSoundGroupOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopSoundGroupOfTransform));
            kCmdCmdPauseAllSoundsOfTransform = -693096323;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseAllSoundsOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseAllSoundsOfTransform));
            kCmdCmdPauseSoundGroupOfTransform = 566421368;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseSoundGroupOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseSoundGroupOfTransform));
            // Unpause for all of an object's sounds and unpause for one group on that object are
            // separate ids, mirroring the Pause pair registered just above.
            kCmdCmdUnpauseAllSoundsOfTransform = 93292100;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseAllSoundsOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseAllSoundsOfTransform));
            kCmdCmdUnpauseSoundGroupOfTransform = -825341295;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseSoundGroupOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseSoundGroupOfTransform));
            // Fading out an object's sounds is registered beside stop, pause and unpause for the
            // same object, but under an id of its own and with its own handler.
            kCmdCmdFadeOutAllSoundsOfTransform = 372115961;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeOutAllSoundsOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeOutAllSoundsOfTransform));
            kCmdCmdFadeOutSoundGroupOfTransform = -771736196;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeOutSoundGroupOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeOutSoundGroupOfTransform));
            // Pitch glides for a sound group and for a bus, below, are separate commands. Each has
            // its own id and handler even though they do similar work.
            kCmdCmdGlideSoundGroupByPitch = -373265155;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdGlideSoundGroupByPitch, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdGlideSoundGroupByPitch));
            // StopAllOfSound and FadeOutAllOfSound carry no OfTransform suffix and sit apart from
            // the object-bound block above. Their ids are distinct from the object-bound stop and
            // fade ids, so a message for one never lands in the other's handler.
            kCmdCmdStopAllOfSound = -57975550;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllOfSound, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopAllOfSound));
            kCmdCmdFadeOutAllOfSound = -121622016;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeOutAllOfSound, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeOutAllOfSound));
            // Routing a group to a bus links a group to a bus, but this command and the bus
            // commands further down are independent ids. Their relative order in this constructor
            // does not matter to dispatch.
            kCmdCmdRouteGroupToBus = -397488058;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRouteGroupToBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRouteGroupToBus));
            // Refilling a group's pool and deleting a group, further down, change the server's
            // audio setup, not just playback. They are relayed through the same path as playback
            // commands.
            kCmdCmdRefillSoundGroupPool = 2145858251;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRefillSoundGroupPool, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRefillSoundGroupPool));
            // Pause and Unpause for a whole group are registered here, separately from the
            // OfTransform group forms registered further up.
            kCmdCmdPauseSoundGroup = 1899326365;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseSoundGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseSoundGroup));
            kCmdCmdUnpauseSoundGroup = 1766391332;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseSoundGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseSoundGroup));
            kCmdCmdFadeSoundGroupToVolume = 868528554;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeSoundGroupToVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeSoundGroupToVolume));
            // Deleting a group and deleting a bus by name are registered like any other command.
            // No ordering between create and delete messages is enforced here.
            kCmdCmdDeleteSoundGroup = 1597606724;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeleteSoundGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdDeleteSoundGroup));
            // SetGroupVolume and FadeSoundGroupToVolume, just above, are separate ids with
            // separate handlers, so changing how one of them reads its arguments does not affect
            // the other.
            kCmdCmdSetGroupVolume = 778398592;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetGroupVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetGroupVolume));
            kCmdCmdMuteGroup = 935247741;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMuteGroup));
            kCmdCmdUnmuteGroup = -528972988;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmuteGroup));
            // Solo and Unsolo, like Mute and Unmute just above, are two commands rather than one
            // toggle. Unlike buses and playlists, sound groups have no ToggleMute command in this
            // table.
            kCmdCmdSoloGroup = -1410275209;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSoloGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSoloGroup));
            kCmdCmdUnsoloGroup = 1420471358;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnsoloGroup, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnsoloGroup));
            // The master mixer volume and the playlist master volume have separate commands.
            // Setting one does not change the other.
            kCmdCmdSetMasterMixerVolume = -428368760;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetMasterMixerVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetMasterMixerVolume));
            kCmdCmdSetPlaylistMasterVolume = -2145070617;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetPlaylistMasterVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSetPlaylistMasterVolume));
            // PauseMixer, UnpauseMixer and StopMixer form a set of three. The Everything commands
            // below form a separate set of five: stop, pause, unpause, mute and unmute.
            kCmdCmdPauseMixer = -2059759876;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseMixer, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseMixer));
            kCmdCmdUnpauseMixer = -205962219;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseMixer, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseMixer));
            kCmdCmdStopMixer = 1410263230;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopMixer, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopMixer));
            // The commands that act on everything reach all sounds at once. They are still single
            // commands, each with its own id, like the narrower ones.
            kCmdCmdStopEverything = 518592286;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopEverything, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopEverything));
            kCmdCmdPauseEverything = -1629378656;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseEverything, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseEverything));
            kCmdCmdUnpauseEverything = -1762313689;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseEverything, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseEverything));
            // MuteEverything and UnmuteEverything have no Mixer counterpart in this table; the
            // mixer set above stops at pause, unpause and stop.
            kCmdCmdMuteEverything = -2099384203;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteEverything, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMuteEverything));
            kCmdCmdUnmuteEverything = 2052747534;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteEverything, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmuteEverything));
            // Bus registrations begin here and run through GlideBusByPitch, after which the duck
            // list commands follow.
            kCmdCmdChangeBusPitch = 894381881;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangeBusPitch, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdChangeBusPitch));
            kCmdCmdMuteBus = -669421826;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMuteBus));
            kCmdCmdUnmuteBus = -1372620667;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmuteBus));
            // ToggleMuteBus has an id of its own next to MuteBus and UnmuteBus, so the three can
            // be sent independently and each reaches a different handler.
            kCmdCmdToggleMuteBus = -2066610230;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMuteBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdToggleMuteBus));
            kCmdCmdPauseBus = 1128571443;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseBus));
            // The OfTransform bus commands cover pause, unpause and stop only; solo, mute and fade
            // for a bus have no per-object form in this table.
            kCmdCmdPauseBusOfTransform = -1152592094;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseBusOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseBusOfTransform));
            kCmdCmdUnpauseBusOfTransform = -2102014423;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseBusOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseBusOfTransform));
            kCmdCmdStopBusOfTransform = 49567648;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopBusOfTransform, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopBusOfTransform));
            kCmdCmdSoloBus = 181767800;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSoloBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdSoloBus));
            kCmdCmdUnsoloBus = -521431041;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnsoloBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnsoloBus));
            kCmdCmdStopBus = 327713909;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopBus));
            kCmdCmdUnpauseBus = 804243852;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseBus));
            // A bus can be added at run time through this command. The table has no matching
            // command to create a sound group, only ones to delete a group or refill its pool.
            kCmdCmdCreateBus = 395417467;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdCreateBus, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdCreateBus));
            // Buses can be created and removed by name at run time through these commands. A later
            // command that names a deleted bus reaches its handler with no bus to act on.
            kCmdCmdDeleteBusByName = -1681612018;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeleteBusByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdDeleteBusByName));
            // In this table a bus's volume is changed only by fading; there is no direct set
            // command for a bus, unlike SetGroupVolume for groups.
            kCmdCmdFadeBusToVolume = -822886832;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeBusToVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeBusToVolume));
            kCmdCmdGlideBusByPitch = -651199899;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdGlideBusByPitch, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdGlideBusByPitch));
            // The duck list commands sit between the bus block and the playlist block but belong
            // to neither; each has its own id like every other entry.
            kCmdCmdAddSoundGroupToDuckList = 972165370;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdAddSoundGroupToDuckList, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdAddSoundGroupToDuckList));
            kCmdCmdRemoveSoundGroupFromDuckList = 161709630;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRemoveSoundGroupFromDuckList, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRemoveSoundGroupFromDuckList));
            // ChangePlaylistPitch has a single form, without the ControllerByName and All variants
            // that most playlist commands below have.
            kCmdCmdChangePlaylistPitch = 1951109525;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistPitch, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdChangePlaylistPitch));
            kCmdCmdMutePlaylist = 1885810708;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMutePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMutePlaylist));
            // Most playlist actions come in three forms: the default controller, one controller
            // picked by name, and all controllers. Each form is its own command with its own id,
            // so adding a playlist action means adding up to three entries.
            kCmdCmdMutePlaylistControllerByName = -1556943246;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMutePlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMutePlaylistControllerByName));
            kCmdCmdMuteAllPlaylists = 972972418;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdMuteAllPlaylists));
            kCmdCmdUnmutePlaylist = 973931245;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmutePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmutePlaylist));
            // The Unmute set mirrors the Mute set above form for form: plain, ControllerByName and
            // All, each with a separate id and handler.
            kCmdCmdUnmutePlaylistControllerByName = 988933963;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmutePlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmutePlaylistControllerByName));
            kCmdCmdUnmuteAllPlaylists = 1146953691;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnmuteAllPlaylists));
            kCmdCmdToggleMutePlaylist = -1284884792;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMutePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdToggleMutePlaylist));
            kCmdCmdToggleMutePlaylistControllerByName = 853151014;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMutePlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdToggleMutePlaylistControllerByName));
            kCmdCmdToggleMuteAllPlaylists = -1577652682;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMuteAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdToggleMuteAllPlaylists));
            kCmdCmdPausePlaylist = -1447774721;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPausePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPausePlaylist));
            // Pause and Unpause for playlists follow the same three-form pattern, and each form
            // goes to its own handler.
            kCmdCmdPausePlaylistControllerByName = -289063331;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPausePlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPausePlaylistControllerByName));
            kCmdCmdPauseAllPlaylists = 1676737005;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdPauseAllPlaylists));
            kCmdCmdUnpausePlaylist = 348732998;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpausePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpausePlaylist));
            kCmdCmdUnpausePlaylistControllerByName = 1323718820;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpausePlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpausePlaylistControllerByName));
            kCmdCmdUnpauseAllPlaylists = -1519778124;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdUnpauseAllPlaylists));
            kCmdCmdStopPlaylist = -1557271299;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopPlaylist));
            kCmdCmdStopPlaylistControllerByName = -1281574565;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopPlaylistControllerByName));
            // Stopping all playlists at once and stopping them after their current songs, further
            // down, are two distinct commands. One cuts playback right away and the other waits
            // for each current song to end.
            kCmdCmdStopAllPlaylists = -2457109;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopAllPlaylists));
            // Next and Random each register three forms here. TriggerPlaylistClip, further down,
            // registers only two, a plain form and a ControllerByName form.
            kCmdCmdTriggerNextPlaylistClip = -1307859964;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextPlaylistClip, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerNextPlaylistClip));
            kCmdCmdTriggerNextClipInPlaylistControllerByName = -569726681;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextClipInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerNextClipInPlaylistControllerByName));
            kCmdCmdTriggerNextClipAllPlaylists = 1482995314;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextClipAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerNextClipAllPlaylists));
            kCmdCmdTriggerRandomPlaylistClip = -264686060;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomPlaylistClip, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerRandomPlaylistClip));
            kCmdCmdTriggerRandomClipInPlaylistControllerByName = -782379209;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomClipInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerRandomClipInPlaylistControllerByName));
            kCmdCmdTriggerRandomClipAllPlaylists = -1034239870;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomClipAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerRandomClipAllPlaylists));
            // Restart registers all three forms, while Start, right after it, has only a plain
            // form and an InPlaylistControllerByName form, with no All form.
            kCmdCmdRestartPlaylist = -1912710312;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartPlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRestartPlaylist));
            kCmdCmdRestartPlaylistControllerByName = -1473048138;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRestartPlaylistControllerByName));
            kCmdCmdRestartAllPlaylists = 365316806;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartAllPlaylists, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdRestartAllPlaylists));
            kCmdCmdStartPlaylist = 558377067;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStartPlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStartPlaylist));
            kCmdCmdStartPlaylistInPlaylistControllerByName = 745741120;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStartPlaylistInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStartPlaylistInPlaylistControllerByName));
            // The stop-looping commands are registered all-songs form first, then the plain and
            // named-controller forms. Because dispatch goes by id, this order has no effect on
            // which handler runs.
            kCmdCmdStopLoopingAllCurrentSongs = -1252134509;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingAllCurrentSongs, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopLoopingAllCurrentSongs));
            kCmdCmdStopLoopingCurrentSong = 217414139;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingCurrentSong, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopLoopingCurrentSong));
            kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName = -1916364592;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopLoopingCurrentSongInPlaylistControllerByName));
            kCmdCmdQueuePlaylistClip = -896542582;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdQueuePlaylistClip, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdQueuePlaylistClip));
            kCmdCmdQueueClipInPlaylistControllerByName = -1600583635;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdQueueClipInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdQueueClipInPlaylistControllerByName));
            kCmdCmdStopPlaylistAfterCurrentSong = 1941436879;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistAfterCurrentSong, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopPlaylistAfterCurrentSong));
            kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName = -730187868;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName));
            // StopAllPlaylistsAfterCurrentSongs ends the after-current-song set. Its plural
            // wording differs from StopPlaylistAfterCurrentSong, so the field, the id and the
            // handler name each have to be matched exactly when this entry is edited.
            kCmdCmdStopAllPlaylistsAfterCurrentSongs = 712336726;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllPlaylistsAfterCurrentSongs, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdStopAllPlaylistsAfterCurrentSongs));
            kCmdCmdTriggerPlaylistClip = 668895473;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerPlaylistClip, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerPlaylistClip));
            kCmdCmdTriggerClipInPlaylistControllerByName = 1764297940;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerClipInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdTriggerClipInPlaylistControllerByName));
            // Changing the playlist, like the other playlist commands, has a form for the default
            // controller and a form for a controller chosen by name.
            kCmdCmdChangePlaylistByName = -32312371;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdChangePlaylistByName));
            kCmdCmdChangePlaylistInPlaylistControllerByName = 1691959104;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdChangePlaylistInPlaylistControllerByName));
            // Fade-to-volume for playlists has the full three forms, unlike
            // SetPlaylistMasterVolume earlier, which is registered in a single form.
            kCmdCmdFadePlaylistToVolume = 1920694284;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadePlaylistToVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadePlaylistToVolume));
            kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName = -1542638687;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadePlaylistToVolumeInPlaylistControllerByName));
            kCmdCmdFadeAllPlaylistsToVolume = 458060282;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeAllPlaylistsToVolume, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFadeAllPlaylistsToVolume));
            kCmdCmdDeletePlaylist = -2118479002;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeletePlaylist, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdDeletePlaylist));
            // Custom events can be both fired and created remotely. A fire command for an event
            // that has not been created yet has nothing to trigger.
            kCmdCmdFireCustomEvent = -1626693654;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFireCustomEvent, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdFireCustomEvent));
            // Creating a custom event is registered after firing one, but, as with the other
            // pairs, the order of registration puts no order on the messages that arrive later.
            kCmdCmdCreateCustomEvent = -441424988;
            NetworkBehaviour.RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdCreateCustomEvent, new NetworkBehaviour.CmdDelegate(InvokeCmdCmdCreateCustomEvent));
            // This records the behaviour name with a channel count of zero in the network CRC
            // table, which is used to compare the network setup on both ends of a connection. The
            // name string has to match the class name, and it must stay in step on client and
            // server. This call comes after all the command registrations.
            NetworkCRC.RegisterBehaviour("MasterAudioMultiplayerAdapter", 0);
        }
    }
}
