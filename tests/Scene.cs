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
