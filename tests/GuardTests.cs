/*
 * Checks the adapter's early exits: a null Transform, an actor without a NetworkIdentity, missing
 * authority, an unknown group, bus or event, and a Master Audio object without a NetworkIdentity.
 * Each case stops the call before anything plays or changes, and each has its own log line or none
 * at all. The last test runs the same kinds of calls offline, where none of these network checks
 * apply, and expects them to act locally and log nothing.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using Xunit;

/// <summary>
/// Job 18: the guards that stop a call before anything plays, here or anywhere, and offline calls.
/// </summary>
public class GuardTests {
    [Fact]
    public void ACallWithoutAnActorLogsAndDoesNothing() {
        // Each call gets null where the Transform goes; for PlaySound3DAtTransform that is the
        // second argument, not the first.
        using (var scene = new Scene()) {
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(null, "Gunshot"));
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound3DAtVector3(null, "Gunshot"));
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", null));
            MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(null);
            MasterAudioMultiplayerAdapter.PauseBusOfTransform(null, "SFX");
            MasterAudioMultiplayerAdapter.MuteBus(null, "SFX");
            Assert.False(MasterAudioMultiplayerAdapter.CreateBus(null, "Voice"));
            Assert.False(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(null, "Drums"));
            MasterAudioMultiplayerAdapter.StopPlaylistAfterCurrentSong(null);
            MasterAudioMultiplayerAdapter.StopPlaylistAfterCurrentSong(null, "Ambient");

            // Every guarded method logs the same message with its own name.
            // StopPlaylistAfterCurrentSong is counted separately below because it was called
            // through two overloads and must log twice.
            foreach (var call in new[] { "PlaySound", "PlaySound3DAtVector3", "PlaySound3DAtTransform", "StopAllSoundsOfTransform", "PauseBusOfTransform",
                "MuteBus", "CreateBus", "TriggerPlaylistClip" }) {
                Assert.Contains("[Error] You have called " + call + " without passing in a Transform. Aborting.", scene.Log);
            }

            Assert.Equal(2, scene.Log.Split('\n').Count(line => line == "[Error] You have called StopPlaylistAfterCurrentSong without passing in a Transform. Aborting."));
            Assert.Empty(scene.Playing);
            Assert.False(scene.Bus("SFX").IsMuted);
            // The scene starts with two buses, so a count of 2 shows that CreateBus with a null
            // actor added no Voice bus.
            Assert.Equal(2, MasterAudio.RuntimeBusNames.Count);
            // No call got as far as the relay, which would log "Client will perform".
            Assert.DoesNotContain("Client will perform", scene.Log);
        }
    }

    [Fact]
    public void AnActorWithNoNetworkIdentityUpItsParentsPlaysNowhere() {
        using (var scene = new Scene()) {
            // Rock is a new object placed under the audio manager's transform. Each of the four
            // calls below must refuse it and log the missing-NetworkIdentity error naming Rock.
            var rock = new GameObject("Rock").transform;
            rock.parent = scene.Audio.transform;

            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(rock, "Gunshot"));
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", rock));
            MasterAudioMultiplayerAdapter.MuteBus(rock, "SFX");
            Assert.False(MasterAudioMultiplayerAdapter.CreateBus(rock, "Voice"));

            Assert.Equal(4, scene.Log.Split('\n').Count(line => line.StartsWith("[Error] You will not be able to play sounds across more than one client because you have passed in an object that has no NetworkIdentity: 'Rock'.")));
            Assert.Empty(scene.Playing);
            Assert.False(scene.Bus("SFX").IsMuted);
            Assert.DoesNotContain("Voice", MasterAudio.RuntimeBusNames);
        }
    }

    [Fact]
    public void WithoutAuthorityOverTheActorNothingHappens() {
        using (var scene = new Scene()) {
            // Removing authority on the player's identity is enough to stop calls made with
            // scene.Gun as well.
            scene.PlayerIdentity.hasAuthority = false;

            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot"));
            Assert.False(MasterAudioMultiplayerAdapter.PlaySound3DFollowTransformAndForget("Gunshot", scene.Gun));
            MasterAudioMultiplayerAdapter.MuteBus(scene.Gun, "SFX");
            MasterAudioMultiplayerAdapter.FireCustomEvent("Explosion", scene.Gun);
            Assert.False(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(scene.Gun, "Drums"));

            Assert.Empty(scene.Playing);
            Assert.False(scene.Bus("SFX").IsMuted);
            Assert.Empty(MasterAudio.GetCustomEventByName("Explosion").FiredAt);
            // Unlike the other guards, a missing authority logs nothing at all.
            Assert.Equal("", scene.Log);
        }
    }

    [Fact]
    public void AnUnknownGroupBusOrEventDoesNothingAnywhere() {
        using (var scene = new Scene()) {
            // None of these names exist in the scene. The guard logs at Log level, not Error, says
            // that no player will get the operation, and relays nothing.
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Thunder"));
            Assert.False(MasterAudioMultiplayerAdapter.PlaySound3DAtTransformAndForget("Thunder", scene.Gun));
            MasterAudioMultiplayerAdapter.StopSoundGroupOfTransform(scene.Gun, "Thunder");
            MasterAudioMultiplayerAdapter.MuteGroup(scene.Gun, "Thunder");
            MasterAudioMultiplayerAdapter.MuteBus(scene.Gun, "Voice");
            MasterAudioMultiplayerAdapter.StopBusOfTransform(scene.Gun, "Voice");
            MasterAudioMultiplayerAdapter.FireCustomEvent("Landing", scene.Gun);

            Assert.Empty(scene.Playing);
            Assert.DoesNotContain("[Error]", scene.Log);
            Assert.DoesNotContain("Client will perform", scene.Log);
            Assert.Contains("[Log] Sound Group 'Thunder' does not exist. Will not perform audio operation for any players.", scene.Log);
            Assert.Contains("[Log] Bus 'Voice' does not exist. Will not perform audio operation for any players.", scene.Log);
            Assert.Contains("[Log] Custom Event 'Landing' does not exist. Will not fire for any players.", scene.Log);
        }
    }

    [Fact]
    public void TheAdaptersObjectWithoutANetworkIdentityStopsEveryRelay() {
        // managerHasIdentity: false leaves the Master Audio object without a NetworkIdentity. Each
        // of the three calls then logs the same error instead of playing or muting.
        using (var scene = new Scene(managerHasIdentity: false)) {
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot"));
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", scene.Gun));
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "SFX");

            Assert.Equal(3, scene.Log.Split('\n').Count(line => line == "[Error] You will not be able to play sounds across more than one client because you are missing a NetworkIdentity component on the Master Audio game object."));
            Assert.Empty(scene.Playing);
            Assert.False(scene.Bus("SFX").IsMuted);
        }
    }

    [Fact]
    public void OfflineCallsActOnThisMachineOnly() {
        // Offline, Rock needs no NetworkIdentity, and each call takes effect once, here only.
        using (var scene = new Scene(online: false)) {
            var rock = new GameObject("Rock").transform;
            rock.parent = scene.Audio.transform;

            Assert.NotNull(MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", rock));
            MasterAudioMultiplayerAdapter.ToggleMuteBus(rock, "SFX");
            Assert.True(MasterAudioMultiplayerAdapter.CreateBus(rock, "Voice"));
            MasterAudio.StartPlaylist("Battle");
            Assert.True(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(rock, "Finale"));
            MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(rock);

            Assert.Equal(new[] { "Gunshot/Gunshot1@Rock" }, scene.Playing);
            Assert.True(scene.Bus("SFX").IsMuted);
            Assert.Contains("Voice", MasterAudio.RuntimeBusNames);
            Assert.Equal("Drums", scene.Controller("Music").CurrentClip);
            // No network checks run offline, so even the identity-less Rock leaves the log empty.
            Assert.Equal("", scene.Log);
        }
    }
}
