using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

// The code keeps static state (the engine's network state, the adapter's cached instance).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene that the example builds: the audio setup, a network-manager object with a
/// NetworkIdentity and the adapter (LogDiagnostics on), a player that this machine has authority
/// over and its child, the gun; online it is a host with one remote connection. What the engine
/// writes to the console is kept in Log.
/// </summary>
internal sealed class Scene : IDisposable {
    public readonly MasterAudio Audio;
    public readonly MasterAudioMultiplayerAdapter Adapter;
    public readonly NetworkIdentity ManagerIdentity;
    public readonly NetworkIdentity PlayerIdentity;
    public readonly Transform Player;
    public readonly Transform Gun;
    private readonly StringWriter _log = new StringWriter();
    private readonly TextWriter _console = Console.Out;
    private readonly GameObject[] _roots;

    public Scene(bool online = true, bool managerHasIdentity = true) {
        Console.SetOut(_log);
        var audio = new GameObject("MasterAudio");
        Audio = audio.AddComponent<MasterAudio>();
        MasterAudio.CreateBus("SFX", true);
        MasterAudio.CreateBus("World", true);
        Audio.SoundGroups.Add(new SoundGroup("Gunshot", "SFX", "Gunshot1", "Gunshot2"));
        Audio.SoundGroups.Add(new SoundGroup("Footstep", "World", "Step1", "Step2"));
        Audio.Playlists.Add(new Playlist("Battle", "Drums", "Horns", "Finale"));
        Audio.Playlists.Add(new Playlist("Calm", "Rain", "Birds"));
        Audio.PlaylistControllers.Add(new PlaylistController("Music"));
        Audio.PlaylistControllers.Add(new PlaylistController("Ambient"));
        MasterAudio.CreateCustomEvent("Explosion", MasterAudio.CustomEventReceiveMode.Always, 0f, MasterAudio.EventReceiveFilter.All, 0, "Combat", true);

        var manager = new GameObject("NetworkManager");
        if (managerHasIdentity) {
            ManagerIdentity = AddIdentity(manager, 1);
        }

        Adapter = manager.AddComponent<MasterAudioMultiplayerAdapter>();
        Adapter.LogDiagnostics = true;
        var player = new GameObject("Player");
        PlayerIdentity = AddIdentity(player, 2);
        Player = player.transform;
        Player.position = new Vector3(1f, 0f, 2f);
        Gun = new GameObject("Gun").transform;
        Gun.parent = Player;
        Gun.position = new Vector3(1.5f, 1f, 2f);
        _roots = new[] { audio, manager, player };

        NetworkServer.active = online;
        NetworkServer.localClientActive = online;
        NetworkClient.active = online;
        NetworkServer.connections.Clear();
        if (online) {
            NetworkServer.connections.Add(new NetworkConnection());
            NetworkServer.connections.Add(new NetworkConnection());
        }
    }

    public string Log {
        get { return _log.ToString(); }
    }

    /// <summary>
    /// The playing sounds as "Group/Variation", with "@Actor" and " paused" where they apply.
    /// </summary>
    public string[] Playing {
        get {
            return Audio.PlayingSounds.Select(sound => sound.Group.Name + "/" + sound.Name
                + (sound.Actor == null ? "" : "@" + sound.Actor.name) + (sound.IsPaused ? " paused" : "")).ToArray();
        }
    }

    /// <summary>
    /// How often the server ran that command (LogDiagnostics).
    /// </summary>
    public int ServerRuns(string command) {
        return Regex.Matches(Log, "Client will perform function '" + command + "'").Count;
    }

    /// <summary>
    /// Plays a sound of the group on the actor, on this machine only.
    /// </summary>
    public void PlayOn(string sType, Transform actor) {
        MasterAudio.PlaySound3DAtTransform(sType, actor, 1f, null, 0f, null);
    }

    /// <summary>
    /// The audio manager's whole state as text; with hideClips, only whether each playlist
    /// controller plays a clip (for calls that pick one at random).
    /// </summary>
    public string State(bool hideClips = false) {
        return string.Join("\n",
            "mixer " + MasterAudio.MasterVolumeLevel + " " + MasterAudio.PlaylistMasterVolume + (Audio.IsMixerMuted ? " muted" : ""),
            "sounds " + string.Join(", ", Playing),
            "groups " + string.Join(", ", Audio.SoundGroups.Select(group => Describe(group) + " on " + group.BusName + " pool " + string.Join("/", group.Pool)
                + (group.Ducking == null ? "" : " ducked " + group.Ducking.RiseVolumeStart + "/" + group.Ducking.DuckedVolumeCut + "/" + group.Ducking.UnduckTime))),
            "buses " + string.Join(", ", Audio.Buses.Select(Describe)),
            "playlists " + string.Join(", ", Audio.Playlists.Select(playlist => playlist.Name + " " + playlist.Pitch + " " + string.Join("/", playlist.SongPitches))),
            "controllers " + string.Join(", ", Audio.PlaylistControllers.Select(controller => controller.Name + " " + (controller.Playlist == null ? "-" : controller.Playlist.Name)
                + " " + (hideClips ? (controller.CurrentClip != null).ToString() : controller.CurrentClip) + " " + controller.Volume
                + (controller.IsPaused ? " paused" : "") + (controller.IsMuted ? " muted" : "") + (controller.IsCurrentSongLooping ? " looping" : "")
                + (controller.StopsAfterCurrentSong ? " stops" : "") + " queue " + string.Join("/", controller.QueuedClips))),
            "events " + string.Join(", ", Audio.CustomEvents.Select(customEvent => customEvent.Name + " " + customEvent.ReceiveMode + " " + customEvent.DistanceThreshold
                + " " + customEvent.ReceiveFilter + " " + customEvent.FilterModeQty + " " + customEvent.CategoryName + " " + string.Join("/", customEvent.FiredAt))));
    }

    private static string Describe(MixerChannel channel) {
        return channel.Name + " " + channel.Volume + " " + channel.Pitch + (channel.IsMuted ? " muted" : "") + (channel.IsSoloed ? " soloed" : "");
    }

    public SoundGroup Group(string name) {
        return MasterAudio.GrabGroup(name);
    }

    public Bus Bus(string name) {
        return MasterAudio.GrabBusByName(name);
    }

    public PlaylistController Controller(string name) {
        return Audio.PlaylistControllers.Single(controller => controller.Name == name);
    }

    /// <summary>
    /// A client that is not the server: its commands go through the wire to the server in this
    /// process.
    /// </summary>
    public void BecomeClient() {
        ManagerIdentity.isServer = false;
        PlayerIdentity.isServer = false;
    }

    private static NetworkIdentity AddIdentity(GameObject gameObject, uint netId) {
        var identity = gameObject.AddComponent<NetworkIdentity>();
        identity.netId = new NetworkInstanceId(netId);
        identity.isServer = true;
        identity.hasAuthority = true;
        identity.observers.Add(new NetworkConnection());
        identity.observers.Add(new NetworkConnection());
        return identity;
    }

    public void Dispose() {
        foreach (var root in _roots) {
            UnityEngine.Object.Destroy(root);
        }

        Console.SetOut(_console);
    }
}
