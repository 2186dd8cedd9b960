/*
 * Uses reflection to call every adapter method whose name starts with CallCmd, building arguments
 * from each parameter's name and type, and compares results as text made of scene.State() plus the
 * log. The first test runs each command on the host and again from a client whose command passes
 * through the stub's binary encoding, and it requires identical text. Another test requires that
 * naming each group or bus in turn gives the same result as "[All]". The rest cover commands
 * dropped where no server or client runs, the child paths sent with a command and how the server
 * resolves them, and when diagnostics are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

/// <summary>
/// Jobs 16, 17, 19 and 20: a client's commands reaching the server, "[All]", transform paths and
/// diagnostics.
/// </summary>
public class NetworkTests {
    /// <summary>
    /// Collected once. The count of 98 asserted below fails if a CallCmd is added or removed
    /// without these tests taking account of it.
    /// </summary>
    private static readonly MethodInfo[] CallCmds = typeof(MasterAudioMultiplayerAdapter).GetMethods()
        .Where(method => method.Name.StartsWith("CallCmd")).ToArray();

    [Fact]
    public void EveryClientCommandReachesTheServersCommandWithTheSameValues() {
        Assert.Equal(98, CallCmds.Length);
        var overTheWire = new Dictionary<string, string>();
        foreach (var call in CallCmds) {
            // In the host run the command executes in place. In the client run it goes through
            // NetworkWriter, FinishMessage and SendCommandInternal, so any mismatch points at how
            // a command writes or reads its arguments.
            var onHost = StateAfter(call, false);
            overTheWire[call.Name] = StateAfter(call, true);
            // The method name is prefixed on both sides so that a failing comparison shows which
            // command differed.
            Assert.Equal(call.Name + "\n" + onHost, call.Name + "\n" + overTheWire[call.Name]);
        }

        // Spot checks that the wire run did real work. For example, 0.75 is 0.25 × (2 + 1) for the
        // float at position 2, 300 is filterModeQty, and the enums carry their last values.
        Assert.Contains("events Explosion Always 0 All 0 Combat , Created WhenDistanceMoreThan 0.75 Random 300 Combat \n", overTheWire["CallCmdCreateCustomEvent"]);
        Assert.Contains("sounds Footstep/Step1@Gun, Gunshot/Gunshot1@Player\n", overTheWire["CallCmdFadeOutSoundGroupOfTransform"]);
        Assert.Contains("Performing function: 'CmdFadeOutSoundGroupOfTransform' on Gun", overTheWire["CallCmdFadeOutSoundGroupOfTransform"]);
        // The value 0.5 matches the rule for a float at position 1: 0.25 × (1 + 1).
        Assert.Contains("playlists Battle 1 , Calm 0.5 \n", overTheWire["CallCmdChangePlaylistPitch"]);
    }

    /// <summary>
    /// Runs the CallCmd in a busy scene, on the host (the command runs in place) or on a client
    /// that is not the server (the command goes through the wire), and returns the state and log.
    /// </summary>
    private static string StateAfter(MethodInfo call, bool overTheWire) {
        // A busy scene: three sounds on Gun and one on Player with the first one paused, Battle
        // playing, and Ambient on Calm, paused and muted. This gives pause, resume, mute and stop
        // commands something to change.
        using (var scene = new Scene()) {
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);
            scene.PlayOn("Gunshot", scene.Player);
            scene.Audio.PlayingSounds[0].IsPaused = true;
            MasterAudio.StartPlaylist("Battle");
            MasterAudio.StartPlaylist("Ambient", "Calm");
            MasterAudio.PausePlaylist("Ambient");
            MasterAudio.MutePlaylist("Ambient");
            if (overTheWire) {
                // The switch to client comes after setup, so both variants start from the same
                // state and differ only in how the command travels.
                scene.BecomeClient();
            }

            call.Invoke(scene.Adapter, call.GetParameters().Select(parameter => ArgumentFor(call, parameter)).ToArray());
            return scene.State(call.Name.Contains("Random")) + "\n" + scene.Log;
        }
    }

    /// <summary>
    /// An argument is chosen by parameter name first, so a given name gets the same value in every
    /// command. Create commands get names that do not yet exist (Voice, Created); the others get
    /// existing ones. An unnamed float gets 0.25 × (position + 1), so position 0 gives 0.25 and
    /// position 3 gives 1. A bool is true at odd positions.
    /// </summary>
    private static object ArgumentFor(MethodInfo call, ParameterInfo parameter) {
        var creates = call.Name.Contains("Create");
        switch (parameter.Name) {
            case "sType": return "Gunshot";
            case "busName": return creates ? "Voice" : "SFX";
            case "customEventName": return creates ? "Created" : "Explosion";
            case "playlistControllerName": return "Ambient";
            case "playlistName": return "Calm";
            case "clipName": return "Birds";
            // The stub writer sends a null string as an empty one, so the host run sees null while
            // the wire run sees an empty string, and both must end the same.
            case "songName": return null;
            case "categoryName": return "Combat";
            // View 2 has Gun as child 0; the warning test below shows path 0,3 resolving its first
            // step to Gun.
            case "sourceViewId": return 2u;
            case "transformPath": return "0";
            case "filterModeQty": return 300;
        }

        if (parameter.ParameterType == typeof(float)) {
            return 0.25f * (parameter.Position + 1);
        }

        if (parameter.ParameterType == typeof(bool)) {
            return parameter.Position % 2 == 1;
        }

        // Any remaining parameter is assumed to be an enum. Enum.GetValues throws for a non-enum
        // type, so a new kind of parameter needs its own case above.
        return Enum.GetValues(parameter.ParameterType).Cast<object>().Last();
    }

    [Fact]
    public void ACommandIsDroppedWithAnErrorWhereNoServerOrNoClientRuns() {
        // With the server turned off after becoming a client, the first command is refused on the
        // client side. Once the client is off as well, each command logs the server-side error
        // instead.
        using (var scene = new Scene()) {
            scene.BecomeClient();
            NetworkServer.active = false;
            scene.Adapter.CallCmdMuteBus("SFX");
            Assert.Contains("[Error] Command CmdMuteBus called on client.", scene.Log);

            NetworkClient.active = false;
            scene.Adapter.CallCmdSoloBus("SFX");
            scene.Adapter.CallCmdFadeBusToVolume("SFX", 0f, 1f, false, false);
            scene.Adapter.CallCmdDeletePlaylist("Battle");
            Assert.Contains("[Error] Command function CmdSoloBus called on server.", scene.Log);
            Assert.Contains("[Error] Command function CmdFadeBusToVolume called on server.", scene.Log);
            Assert.Contains("[Error] Command function CmdDeletePlaylist called on server.", scene.Log);
            // Substring(6, 7) takes the seven characters right after "buses ", showing that the
            // SFX bus kept its values through the refused mute, solo and fade.
            Assert.Equal("SFX 1 1", scene.State().Split('\n').Single(line => line.StartsWith("buses ")).Substring(6, 7));
            // Both playlists remain, so the refused DeletePlaylist removed nothing.
            Assert.Equal(2, scene.Audio.Playlists.Count);
            Assert.DoesNotContain("Client will perform", scene.Log);
        }
    }

    [Fact]
    public void AllActsOnEveryGroupOrBusOnTheServer() {
        // Commands with an sType or busName parameter, minus six named ones that this test leaves
        // out; 30 remain.
        var calls = CallCmds.Where(call => call.GetParameters().Any(parameter => parameter.Name == "sType" || parameter.Name == "busName")
            && !new[] { "CallCmdDeleteSoundGroup", "CallCmdSetGroupVolume", "CallCmdCreateBus", "CallCmdDeleteBusByName",
                "CallCmdAddSoundGroupToDuckList", "CallCmdRemoveSoundGroupFromDuckList" }.Contains(call.Name)).ToArray();
        Assert.Equal(30, calls.Length);
        foreach (var call in calls) {
            // Each command runs once for each real name (two groups or two buses) in one scene,
            // and once with "[All]" in another; the two snapshots must match.
            var each = call.GetParameters()[0].Name == "sType" ? new[] { "Gunshot", "Footstep" } : new[] { "SFX", "World" };
            Assert.Equal(call.Name + "\n" + StateAfterEach(call, each), call.Name + "\n" + StateAfterEach(call, "[All]"));
        }
    }

    private static string StateAfterEach(MethodInfo call, params string[] names) {
        using (var scene = new Scene()) {
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);
            scene.PlayOn("Footstep", scene.Player);
            foreach (var name in names) {
                // Every busName argument becomes World, and then the first argument is overwritten
                // with the name under test. A command whose first parameter is busName therefore
                // still gets each name in turn.
                var arguments = call.GetParameters().Select(parameter => parameter.Name == "busName" ? "World" : ArgumentFor(call, parameter)).ToArray();
                arguments[0] = name;
                call.Invoke(scene.Adapter, arguments);
            }

            return scene.State();
        }
    }

    [Fact]
    public void TheSendersChildPathLeadsTheServerToTheSameChild() {
        using (var scene = new Scene()) {
            // Arm is the player's second child and the blade is the arm's only child, so the path
            // from the player is 1,0.
            var arm = new GameObject("Arm").transform;
            arm.parent = scene.Player;
            var blade = new GameObject("Sharp Blade (2)").transform;
            blade.parent = arm;

            MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", blade);
            // With CheckClientTargetName on, a name part follows the tilde in the sent path, as
            // the asserts show. It must still match the blade without a warning, and the player
            // itself gets an empty index list.
            scene.Adapter.CheckClientTargetName = true;
            MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Footstep", blade);
            MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Footstep", scene.Player);

            // Each call plays twice, once here and once through the server's command, and both
            // plays land on the same object.
            Assert.Equal(new[] { "Gunshot/Gunshot1@Sharp Blade (2)", "Gunshot/Gunshot2@Sharp Blade (2)",
                "Footstep/Step1@Sharp Blade (2)", "Footstep/Step2@Sharp Blade (2)", "Footstep/Step1@Player", "Footstep/Step2@Player" }, scene.Playing);
            Assert.Contains("with transformPath: 1,0\n", scene.Log);
            Assert.Contains("with transformPath: 1,0~Blade\n", scene.Log);
            Assert.Contains("with transformPath: ~layer\n", scene.Log);
            Assert.DoesNotContain("[Warning]", scene.Log);
        }
    }

    [Fact]
    public void ANameThatDoesNotMatchOnlyWarnsButAMissingChildOrViewAborts() {
        using (var scene = new Scene()) {
            // The CallCmd methods are invoked directly with view 2 and hand-written paths to show
            // how the server treats bad ones.
            scene.Adapter.CheckClientTargetName = true;
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Gunshot", scene.Player);

            // A wrong name after the tilde only warns; the command still pauses the sound on Gun.
            scene.Adapter.CallCmdPauseAllSoundsOfTransform(2, "0~Sword");
            Assert.Contains("[Warning] Last child name did not match: Sword. Was: Gun.", scene.Log);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Gunshot/Gunshot2@Player" }, scene.Playing);

            // Gun has no child 3, so the command stops before performing and the sounds stay as
            // they were.
            scene.Adapter.CallCmdStopAllSoundsOfTransform(2, "0,3");
            Assert.Contains("[Warning] Could not find child number: 3 of Gun.", scene.Log);
            Assert.DoesNotContain("Performing function: 'CmdStopAllSoundsOfTransform'", scene.Log);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Gunshot/Gunshot2@Player" }, scene.Playing);

            // An unknown view 99 also aborts, with its own warning.
            scene.Adapter.CallCmdStopAllSoundsOfTransform(99, "0");
            Assert.Contains("[Warning] Could not find view: 99", scene.Log);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Gunshot/Gunshot2@Player" }, scene.Playing);
        }
    }

    [Fact]
    public void DiagnosticsLogSendsAndServerSidePerformsOnlyWhenOn() {
        using (var scene = new Scene()) {
            // With diagnostics off, even the message about the unknown bus is silent.
            scene.Adapter.LogDiagnostics = false;
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "SFX");
            MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(scene.Gun);
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "Nope");
            Assert.Equal("", scene.Log);

            scene.Adapter.LogDiagnostics = true;
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "SFX");
            MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(scene.Gun);
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "Nope");
            // Only StopAllSoundsOfTransform carries a path and logs the server-side perform line.
            // MuteBus logs just the send and client lines, and the 2 is the host's count of
            // observers.
            Assert.Equal(new[] {
                "[Log] Sending Master Audio RPC 'MuteBus' to 2 players.",
                "[Log] Client will perform function 'CmdMuteBus'.",
                "[Log] Sending Master Audio RPC 'StopAllSoundsOfTransform' to 2 players with transformPath: 0",
                "[Log] Client will perform function 'CmdStopAllSoundsOfTransform' at path: 0",
                "[Log] Performing function: 'CmdStopAllSoundsOfTransform' on Gun (Transform)",
                "[Log] Bus 'Nope' does not exist. Will not perform audio operation for any players."
            }, scene.Log.Split('\n', StringSplitOptions.RemoveEmptyEntries));

            // A client keeps no observers.
            scene.BecomeClient();
            MasterAudioMultiplayerAdapter.UnmuteBus(scene.Player, "SFX");
            MasterAudioMultiplayerAdapter.FireCustomEvent("Explosion", scene.Gun);
            // On the client observers is null, so the send count is 0. The commands still reach
            // the server here, so the bus ends unmuted and the event is fired.
            Assert.Contains("[Log] Sending Master Audio RPC 'UnmuteBus' to 0 players.", scene.Log);
            Assert.Contains("[Log] Sending Master Audio RPC 'FireCustomEvent' to 0 players with transformPath: 0", scene.Log);
            Assert.False(scene.Bus("SFX").IsMuted);
            Assert.NotEmpty(scene.Audio.CustomEvents.Single().FiredAt);
        }
    }
}
