/*
 * Checks the adapter's sound, group, mixer, bus, bus-creation and duck-list calls on a host Scene,
 * where each call changes the audio here and the server's command then applies it again on the
 * same machine. Sounds are started with PlayOn, which acts only locally and relays nothing, so the
 * server run counts come only from adapter calls. Calls that set a value or flag give the same
 * result when applied twice, glides add their amount twice, and the callbacks passed in are
 * counted once. Each test ends by checking that every relayed command ran once on the server.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using Xunit;

/// <summary>
/// Jobs 6 to 12: sounds of one actor, sound groups, the mixer, buses, buses of one actor, new buses
/// and ducking. On a host each call acts here, then the server's command acts on this same machine.
/// </summary>
public class SoundControlTests {
    [Fact]
    public void OneActorsSoundsArePausedStoppedAndFadedOnlyForThatActor() {
        using (var scene = new Scene()) {
            // Each PlayOn draws the group's next variation. The Gun's gunshot is therefore
            // Gunshot1 and the Player's later gunshot is Gunshot2.
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);
            scene.PlayOn("Gunshot", scene.Player);

            // Of-transform calls take the actor and reach only sounds played on it, so the
            // Player's gunshot in the same group stays unpaused.
            MasterAudioMultiplayerAdapter.PauseSoundGroupOfTransform(scene.Gun, "Gunshot");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            // Pausing the Gun's sounds twice leaves them paused. The next step, unpausing
            // Footstep, undoes only that group.
            MasterAudioMultiplayerAdapter.PauseAllSoundsOfTransform(scene.Gun);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Footstep/Step1@Gun paused", "Gunshot/Gunshot2@Player" }, scene.Playing);
            MasterAudioMultiplayerAdapter.UnpauseSoundGroupOfTransform(scene.Gun, "Footstep");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            MasterAudioMultiplayerAdapter.UnpauseAllSoundsOfTransform(scene.Gun);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun", "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            MasterAudioMultiplayerAdapter.StopSoundGroupOfTransform(scene.Gun, "Gunshot");
            Assert.Equal(new[] { "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            // The fade has finished by the time of the assertion, so the faded-out footstep is
            // already gone from Playing.
            MasterAudioMultiplayerAdapter.FadeOutSoundGroupOfTransform(scene.Gun, "Footstep", 1f);
            Assert.Equal(new[] { "Gunshot/Gunshot2@Player" }, scene.Playing);
            scene.PlayOn("Footstep", scene.Gun);
            MasterAudioMultiplayerAdapter.FadeOutAllSoundsOfTransform(scene.Gun, 1f);
            Assert.Equal(new[] { "Gunshot/Gunshot2@Player" }, scene.Playing);
            // Only the Player's gunshot is still playing, so stopping the Player's sounds empties
            // the list.
            MasterAudioMultiplayerAdapter.StopAllSoundsOfTransform(scene.Player);
            Assert.Empty(scene.Playing);

            // Each of these of-transform commands, in both its all-sounds and its single-group
            // form, was called once, so the server ran each of them once.
            Assert.All(new[] { "Pause", "Unpause", "Stop", "FadeOut" }, action => {
                Assert.Equal(1, scene.ServerRuns("Cmd" + action + "AllSoundsOfTransform"));
                Assert.Equal(1, scene.ServerRuns("Cmd" + action + "SoundGroupOfTransform"));
            });
        }
    }

    [Fact]
    public void SoundGroupCallsActOnTheGroupEverywhere() {
        using (var scene = new Scene()) {
            var gunshot = scene.Group("Gunshot");
            var faded = 0;
            scene.PlayOn("Gunshot", scene.Gun);

            // Adding 0.25 here and again in the server's command gives 1.5, which means the
            // group's pitch started at 1.
            MasterAudioMultiplayerAdapter.GlideSoundGroupByPitch(scene.Player, "Gunshot", 0.25f, 1f);
            Assert.Equal(1.5f, gunshot.Pitch);
            MasterAudioMultiplayerAdapter.PauseSoundGroup(scene.Player, "Gunshot");
            Assert.True(scene.Audio.PlayingSounds.Single().IsPaused);
            MasterAudioMultiplayerAdapter.UnpauseSoundGroup(scene.Player, "Gunshot");
            Assert.False(scene.Audio.PlayingSounds.Single().IsPaused);
            MasterAudioMultiplayerAdapter.StopAllOfSound(scene.Player, "Gunshot");
            Assert.Empty(scene.Playing);
            // A second gunshot is played so that the fade-out has a sound to end.
            scene.PlayOn("Gunshot", scene.Gun);
            MasterAudioMultiplayerAdapter.FadeOutAllOfSound(scene.Player, "Gunshot", 1f);
            Assert.Empty(scene.Playing);
            // The two PlayOn calls drew both Gunshot variations, so the pool stays empty until the
            // refill puts both back in order.
            Assert.Empty(gunshot.Pool);
            MasterAudioMultiplayerAdapter.RefillSoundGroupPool(scene.Player, "Gunshot");
            Assert.Equal(new[] { "Gunshot1", "Gunshot2" }, gunshot.Pool);
            MasterAudioMultiplayerAdapter.SetGroupVolume(scene.Player, "Gunshot", 0.3f);
            Assert.Equal(0.3f, gunshot.Volume);
            scene.PlayOn("Gunshot", scene.Gun);
            // With the last argument true, the fade also ends the playing gunshot. The callback
            // ran once even though the fade was applied twice, so faded is 1.
            MasterAudioMultiplayerAdapter.FadeSoundGroupToVolume(scene.Player, "Gunshot", 0.6f, 1f, () => faded++, true);
            Assert.Equal(0.6f, gunshot.Volume);
            Assert.Empty(scene.Playing);
            Assert.Equal(1, faded);
            // Mute and solo are separate flags, so the group can hold both at once.
            MasterAudioMultiplayerAdapter.MuteGroup(scene.Player, "Gunshot");
            MasterAudioMultiplayerAdapter.SoloGroup(scene.Player, "Gunshot");
            Assert.True(gunshot.IsMuted && gunshot.IsSoloed);
            MasterAudioMultiplayerAdapter.UnmuteGroup(scene.Player, "Gunshot");
            MasterAudioMultiplayerAdapter.UnsoloGroup(scene.Player, "Gunshot");
            Assert.False(gunshot.IsMuted || gunshot.IsSoloed);
            MasterAudioMultiplayerAdapter.RouteGroupToBus(scene.Player, "Gunshot", "World");
            Assert.Equal("World", gunshot.BusName);
            // After the deletion, Footstep is the only runtime group name left.
            MasterAudioMultiplayerAdapter.DeleteSoundGroup(scene.Player, "Gunshot");
            Assert.Equal(new[] { "Footstep" }, MasterAudio.RuntimeSoundGroupNames);

            Assert.All(new[] { "GlideSoundGroupByPitch", "PauseSoundGroup", "UnpauseSoundGroup", "StopAllOfSound", "FadeOutAllOfSound",
                "RefillSoundGroupPool", "SetGroupVolume", "FadeSoundGroupToVolume", "MuteGroup", "SoloGroup", "UnmuteGroup", "UnsoloGroup",
                "RouteGroupToBus", "DeleteSoundGroup" }, call => Assert.Equal(1, scene.ServerRuns("Cmd" + call)));
        }
    }

    [Fact]
    public void MixerAndEverythingCallsActOnAllSoundsAndPlaylists() {
        using (var scene = new Scene()) {
            var music = scene.Controller("Music");
            // StartPlaylist on MasterAudio acts locally and relays nothing, so Music plays Drums
            // and no command is added to the counts.
            MasterAudio.StartPlaylist("Battle");
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Player);

            MasterAudioMultiplayerAdapter.SetMasterMixerVolume(scene.Player, 0.4f);
            MasterAudioMultiplayerAdapter.SetPlaylistMasterVolume(scene.Player, 0.7f);
            Assert.Equal(0.4f, MasterAudio.MasterVolumeLevel);
            Assert.Equal(0.7f, MasterAudio.PlaylistMasterVolume);
            // Pausing the mixer pauses the sounds but leaves the playlist controller running.
            // PauseEverything in the next steps pauses both.
            MasterAudioMultiplayerAdapter.PauseMixer(scene.Player);
            Assert.All(scene.Audio.PlayingSounds, sound => Assert.True(sound.IsPaused));
            Assert.False(music.IsPaused);
            MasterAudioMultiplayerAdapter.UnpauseMixer(scene.Player);
            Assert.All(scene.Audio.PlayingSounds, sound => Assert.False(sound.IsPaused));
            MasterAudioMultiplayerAdapter.PauseEverything(scene.Player);
            Assert.True(music.IsPaused && scene.Audio.PlayingSounds.All(sound => sound.IsPaused));
            MasterAudioMultiplayerAdapter.UnpauseEverything(scene.Player);
            Assert.False(music.IsPaused || scene.Audio.PlayingSounds.Any(sound => sound.IsPaused));
            MasterAudioMultiplayerAdapter.MuteEverything(scene.Player);
            // MuteEverything also mutes Ambient, even though Ambient is playing nothing.
            Assert.True(scene.Audio.IsMixerMuted && music.IsMuted && scene.Controller("Ambient").IsMuted);
            MasterAudioMultiplayerAdapter.UnmuteEverything(scene.Player);
            Assert.False(scene.Audio.IsMixerMuted || music.IsMuted);
            // StopMixer ends the sounds but keeps Music on Drums. StopEverything, called after a
            // new gunshot starts, ends both.
            MasterAudioMultiplayerAdapter.StopMixer(scene.Player);
            Assert.Empty(scene.Playing);
            Assert.Equal("Drums", music.CurrentClip);
            scene.PlayOn("Gunshot", scene.Gun);
            MasterAudioMultiplayerAdapter.StopEverything(scene.Player);
            Assert.Empty(scene.Playing);
            Assert.Null(music.CurrentClip);

            Assert.All(new[] { "SetMasterMixerVolume", "SetPlaylistMasterVolume", "PauseMixer", "UnpauseMixer", "StopMixer",
                "PauseEverything", "UnpauseEverything", "MuteEverything", "UnmuteEverything", "StopEverything" },
                call => Assert.Equal(1, scene.ServerRuns("Cmd" + call)));
        }
    }

    [Fact]
    public void BusCallsActOnTheBusEverywhere() {
        using (var scene = new Scene()) {
            var sfx = scene.Bus("SFX");
            var callbacks = 0;
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);

            // ChangeBusPitch sets a value, so applying it twice still gives 1.5.
            MasterAudioMultiplayerAdapter.ChangeBusPitch(scene.Player, "SFX", 1.5f);
            Assert.Equal(1.5f, sfx.Pitch);
            // The glide adds 0.25 here and again in the server's command, so the pitch goes from
            // 1.5 to 2. Its callback is counted once.
            MasterAudioMultiplayerAdapter.GlideBusByPitch(scene.Player, "SFX", 0.25f, 1f, () => callbacks++);
            Assert.Equal(2f, sfx.Pitch);
            MasterAudioMultiplayerAdapter.MuteBus(scene.Player, "SFX");
            Assert.True(sfx.IsMuted);
            MasterAudioMultiplayerAdapter.UnmuteBus(scene.Player, "SFX");
            Assert.False(sfx.IsMuted);
            // A toggle sent from a host toggles here, then again in the server's command.
            MasterAudioMultiplayerAdapter.ToggleMuteBus(scene.Player, "SFX");
            Assert.False(sfx.IsMuted);
            MasterAudioMultiplayerAdapter.SoloBus(scene.Player, "SFX");
            Assert.True(sfx.IsSoloed);
            MasterAudioMultiplayerAdapter.UnsoloBus(scene.Player, "SFX");
            Assert.False(sfx.IsSoloed);
            // Only the Gunshot group is on SFX. Footstep is routed to World, so it keeps playing.
            MasterAudioMultiplayerAdapter.PauseBus(scene.Player, "SFX");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Footstep/Step1@Gun" }, scene.Playing);
            MasterAudioMultiplayerAdapter.UnpauseBus(scene.Player, "SFX");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun", "Footstep/Step1@Gun" }, scene.Playing);
            MasterAudioMultiplayerAdapter.FadeBusToVolume(scene.Player, "SFX", 0.2f, 1f, () => callbacks++);
            Assert.Equal(0.2f, sfx.Volume);
            // Stopping SFX removes the gunshot and leaves the footstep, which is routed to World.
            MasterAudioMultiplayerAdapter.StopBus(scene.Player, "SFX");
            Assert.Equal(new[] { "Footstep/Step1@Gun" }, scene.Playing);
            // Deleting World leaves Footstep's group with a null bus name.
            MasterAudioMultiplayerAdapter.DeleteBusByName(scene.Player, "World");
            Assert.Equal(new[] { "SFX" }, MasterAudio.RuntimeBusNames);
            Assert.Null(scene.Group("Footstep").BusName);
            // The glide and the fade each counted their callback once, which gives 2.
            Assert.Equal(2, callbacks);

            Assert.All(new[] { "ChangeBusPitch", "GlideBusByPitch", "MuteBus", "UnmuteBus", "ToggleMuteBus", "SoloBus", "UnsoloBus",
                "PauseBus", "UnpauseBus", "FadeBusToVolume", "StopBus", "DeleteBusByName" },
                call => Assert.Equal(1, scene.ServerRuns("Cmd" + call)));
        }
    }

    [Fact]
    public void BusOfTransformCallsActOnlyOnThatActorsSoundsOnTheBus() {
        using (var scene = new Scene()) {
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);
            scene.PlayOn("Gunshot", scene.Player);

            // Only sounds that are both on the Gun and on SFX are affected. Footstep is on World,
            // and the other gunshot belongs to the Player.
            MasterAudioMultiplayerAdapter.PauseBusOfTransform(scene.Gun, "SFX");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun paused", "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            MasterAudioMultiplayerAdapter.UnpauseBusOfTransform(scene.Gun, "SFX");
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun", "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);
            MasterAudioMultiplayerAdapter.StopBusOfTransform(scene.Gun, "SFX");
            Assert.Equal(new[] { "Footstep/Step1@Gun", "Gunshot/Gunshot2@Player" }, scene.Playing);

            Assert.All(new[] { "PauseBusOfTransform", "UnpauseBusOfTransform", "StopBusOfTransform" },
                call => Assert.Equal(1, scene.ServerRuns("Cmd" + call)));
        }
    }

    [Fact]
    public void CreateBusCreatesHereAndRelaysOnlyWhenItCreatedOne() {
        using (var scene = new Scene()) {
            // Creating Voice returns true and appends it. The server's command also ran on this
            // machine, yet Voice is listed only once.
            Assert.True(MasterAudioMultiplayerAdapter.CreateBus(scene.Player, "Voice", false));
            Assert.Equal(new[] { "SFX", "World", "Voice" }, MasterAudio.RuntimeBusNames);
            // Creating a bus that already exists returns false and is not relayed, so the count
            // stays at 1. With false as the last argument, no error is logged.
            Assert.False(MasterAudioMultiplayerAdapter.CreateBus(scene.Player, "Voice", false));
            Assert.Equal(1, scene.ServerRuns("CmdCreateBus"));
            Assert.DoesNotContain("[Error]", scene.Log);

            // Without that argument, a duplicate logs an error and still sends no command.
            Assert.False(MasterAudioMultiplayerAdapter.CreateBus(scene.Player, "SFX"));
            Assert.Contains("[Error] Bus 'SFX' already exists.", scene.Log);
            Assert.Equal(1, scene.ServerRuns("CmdCreateBus"));
        }
    }

    [Fact]
    public void DuckListKeepsAndDropsAGroupsDuckSettings() {
        using (var scene = new Scene()) {
            // The three numbers land in the group's Ducking in this order. Removing the group from
            // the list sets Ducking back to null.
            MasterAudioMultiplayerAdapter.AddSoundGroupToDuckList(scene.Player, "Footstep", 0.5f, 0.3f, 2f);
            var ducking = scene.Group("Footstep").Ducking;
            Assert.Equal(new[] { 0.5f, 0.3f, 2f }, new[] { ducking.RiseVolumeStart, ducking.DuckedVolumeCut, ducking.UnduckTime });
            MasterAudioMultiplayerAdapter.RemoveSoundGroupFromDuckList(scene.Player, "Footstep");
            Assert.Null(scene.Group("Footstep").Ducking);
            Assert.Equal(1, scene.ServerRuns("CmdAddSoundGroupToDuckList"));
            Assert.Equal(1, scene.ServerRuns("CmdRemoveSoundGroupFromDuckList"));
        }
    }
}
