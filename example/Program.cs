// The engine's part, as a game would play it: declares the audio setup, builds the scene, starts a
// host with one remote connection, then calls the adapter as a game script would and prints the
// audio manager's state after each call.
using System;
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Builds a small scene for the audio manager and the networking layer, then drives
/// MasterAudioMultiplayerAdapter the way a game script would and prints the manager's state after
/// each call. Main first adds the MasterAudio component and fills its buses, sound groups,
/// playlist, controller and custom event. It then gives a manager object and a player network
/// identities observed by the same two connections, marks server and client active and registers
/// both connections. Every adapter call goes through Call, which reads the static _audio field that
/// Main assigns on its first line, so that assignment must come before any Call.
/// </summary>
public static class Program {
    private static MasterAudio _audio;

    public static void Main() {
        // Must come before the static MasterAudio calls below: they reach the component through
        // MasterAudio.Instance, which searches the scene for it.
        _audio = new GameObject("MasterAudio").AddComponent<MasterAudio>();
        MasterAudio.CreateBus("SFX", true);
        MasterAudio.CreateBus("World", true);
        _audio.SoundGroups.Add(new SoundGroup("Gunshot", "SFX", "Gunshot1", "Gunshot2"));
        _audio.SoundGroups.Add(new SoundGroup("Footstep", "World", "Step1", "Step2"));
        _audio.Playlists.Add(new Playlist("Battle", "Drums", "Horns", "Finale"));
        _audio.PlaylistControllers.Add(new PlaylistController("Music"));
        // The event's FiredAt list starts empty, so Call prints "fired at []" for it until a
        // firing is recorded.
        MasterAudio.CreateCustomEvent("Explosion", MasterAudio.CustomEventReceiveMode.Always, 0f, MasterAudio.EventReceiveFilter.All, 0, "Combat", true);

        var localConnection = new NetworkConnection();
        var remoteConnection = new NetworkConnection();
        var manager = new GameObject("NetworkManager");
        AddIdentity(manager, 1, localConnection, remoteConnection);
        manager.AddComponent<MasterAudioMultiplayerAdapter>().LogDiagnostics = true;

        var player = new GameObject("Player");
        player.transform.position = new Vector3(1f, 0f, 2f);
        AddIdentity(player, 2, localConnection, remoteConnection);
        var gun = new GameObject("Gun");
        // The gun is parented first and then given a world position, so it stands at (1.5, 1, 2),
        // half a unit to the side of and one unit above the player at (1, 0, 2).
        gun.transform.parent = player.transform;
        gun.transform.position = new Vector3(1.5f, 1f, 2f);

        NetworkServer.active = true;
        NetworkServer.localClientActive = true;
        NetworkClient.active = true;
        NetworkServer.connections.Add(localConnection);
        NetworkServer.connections.Add(remoteConnection);

        Call("PlaySound(Gun, \"Gunshot\")", () => MasterAudioMultiplayerAdapter.PlaySound(gun.transform, "Gunshot"));
        Call("PlaySound3DAtTransform(\"Footstep\", Gun)", () => MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Footstep", gun.transform));
        Call("StopAllSoundsOfTransform(Gun)", () => MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(gun.transform));
        Call("MuteBus(Player, \"SFX\")", () => MasterAudioMultiplayerAdapter.MuteBus(player.transform, "SFX"));
        Call("StartPlaylist(Player, \"Battle\")", () => MasterAudioMultiplayerAdapter.StartPlaylist(player.transform, "Battle"));
        Call("FireCustomEvent(\"Explosion\", Gun)", () => MasterAudioMultiplayerAdapter.FireCustomEvent("Explosion", gun.transform));
        // "Thunder" is not among the declared groups; MasterAudio.GrabGroup logs an error for such
        // a name, and Play then adds nothing to PlayingSounds.
        Call("PlaySound(Gun, \"Thunder\"), a group that does not exist", () => MasterAudioMultiplayerAdapter.PlaySound(gun.transform, "Thunder"));
    }

    private static void AddIdentity(GameObject gameObject, uint netId, params NetworkConnection[] observers) {
        var identity = gameObject.AddComponent<NetworkIdentity>();
        identity.netId = new NetworkInstanceId(netId);
        identity.isServer = true;
        identity.hasAuthority = true;
        identity.observers.AddRange(observers);
    }

    /// <summary>
    /// Prints the label, runs the adapter call, then prints four lines of state read from _audio,
    /// so each block shows the state right after that one call.
    /// </summary>
    private static void Call(string call, Action action) {
        Console.WriteLine();
        Console.WriteLine("> " + call);
        action();
        Console.WriteLine("  playing sounds: " + string.Join(", ", _audio.PlayingSounds.Select(sound =>
            sound.Group.Name + "/" + sound.Name + (sound.Actor == null ? "" : " on " + sound.Actor.name) + (sound.Position == null ? "" : " at " + sound.Position))));
        Console.WriteLine("  buses: " + string.Join(", ", _audio.Buses.Select(bus => bus.Name + (bus.IsMuted ? " (muted)" : ""))));
        Console.WriteLine("  playlist controllers: " + string.Join(", ", _audio.PlaylistControllers.Select(controller =>
            controller.Name + " playing " + (controller.CurrentClip ?? "nothing") + (controller.Playlist == null ? "" : " of " + controller.Playlist.Name))));
        Console.WriteLine("  custom events: " + string.Join(", ", _audio.CustomEvents.Select(customEvent =>
            customEvent.Name + " fired at [" + string.Join(", ", customEvent.FiredAt) + "]")));
    }
}
