/*
 * Drives the audio manager through the adapter, in a fresh Scene for each test that is disposed at
 * the end of its using block, and judges the outcome by logged errors, the list of playing sounds
 * and the scene.State() snapshot. The first test runs six CallCmd methods with unknown names and
 * then compares the snapshot taken before and after. The others use offline scenes to check
 * variation pooling, fades that can stop sounds and restore volume, stopping after the current
 * song, and keeping a custom event's first settings.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using Xunit;

/// <summary>
/// The audio manager's rules that the jobs rest on, and its error cases, through the adapter.
/// </summary>
public class AudioManagerTests {
    [Fact]
    public void UnknownNamesOnTheServerLogAnErrorAndChangeNothing() {
        using (var scene = new Scene()) {
            // Snapshot taken before any command runs; the final assert compares against it to
            // prove that none of the six failing commands changed anything.
            var before = scene.State();
            scene.Adapter.CallCmdSetGroupVolume("Thunder", 0.5f);
            scene.Adapter.CallCmdMuteBus("Voice");
            scene.Adapter.CallCmdRouteGroupToBus("Gunshot", "Voice");
            scene.Adapter.CallCmdMutePlaylistControllerByName("Radio");
            scene.Adapter.CallCmdStartPlaylist("Jazz");
            scene.Adapter.CallCmdFireCustomEvent("Landing", 2, "0");

            // Only error lines are compared, in call order. The bus error shows up twice because
            // MuteBus and RouteGroupToBus both name the bus Voice, and that bus does not exist in
            // the scene.
            Assert.Equal(new[] {
                "[Error] Could not grab Sound Group 'Thunder' because it does not exist in this scene.",
                "[Error] Bus 'Voice' does not exist in this scene.",
                "[Error] Bus 'Voice' does not exist in this scene.",
                "[Error] There is no Playlist Controller 'Radio' in this scene.",
                "[Error] There is no Playlist 'Jazz' in this scene.",
                "[Error] Custom Event 'Landing' does not exist."
            }, scene.Log.Split('\n').Where(line => line.StartsWith("[Error]")));
            Assert.Equal(before, scene.State());
        }
    }

    [Fact]
    public void VariationsComeFromThePoolUntilItRunsOutUnlessOneIsNamed() {
        // With online: false each adapter call plays only on this machine, so every call adds one
        // sound rather than two.
        using (var scene = new Scene(online: false)) {
            MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot");
            MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot", variationName: "Gunshot1");
            MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot");
            MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot");
            // Naming a variation the group lacks returns null and logs an error; it does not fall
            // back to the pool.
            Assert.Null(MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot", variationName: "Gunshot9"));

            // The named call plays Gunshot1 even though it was just used. The pooled calls give
            // Gunshot1, then Gunshot2, then Gunshot1 again once both variations of the pool have
            // been handed out.
            Assert.Equal(new[] { "Gunshot/Gunshot1", "Gunshot/Gunshot1", "Gunshot/Gunshot2", "Gunshot/Gunshot1" }, scene.Playing);
            Assert.Contains("[Error] Sound Group 'Gunshot' has no variation 'Gunshot9'.", scene.Log);
        }
    }

    [Fact]
    public void AFadeCanStopTheSoundsAndPutTheEarlierVolumeBack() {
        using (var scene = new Scene(online: false)) {
            var faded = 0;
            scene.PlayOn("Gunshot", scene.Gun);
            scene.PlayOn("Footstep", scene.Gun);

            // The trailing false, true leaves both sounds playing and puts the SFX bus volume back
            // at 1, as the next two asserts check.
            MasterAudioMultiplayerAdapter.FadeBusToVolume(scene.Player, "SFX", 0.2f, 1f, () => faded++, false, true);
            Assert.Equal(1f, scene.Bus("SFX").Volume);
            Assert.Equal(2, scene.Playing.Length);
            // Here true, true also stops the Footstep sound on Gun. faded is already 2 right after
            // this line, so both completion callbacks ran during the calls.
            MasterAudioMultiplayerAdapter.FadeSoundGroupToVolume(scene.Player, "Footstep", 0.2f, 1f, () => faded++, true, true);
            Assert.Equal(1f, scene.Group("Footstep").Volume);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun" }, scene.Playing);
            Assert.Equal(2, faded);
        }
    }

    [Fact]
    public void StopAfterCurrentSongStopsAtTheNextSongChangeOnly() {
        using (var scene = new Scene(online: false)) {
            var music = scene.Controller("Music");
            MasterAudio.StartPlaylist("Battle");

            MasterAudioMultiplayerAdapter.StopPlaylistAfterCurrentSong(scene.Player);
            Assert.Equal("Drums", music.CurrentClip);
            // The first song change after the stop request ends the playlist instead of advancing,
            // so the current clip is null. The request is spent after that, and the next trigger
            // starts again from Drums.
            MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(scene.Player);
            Assert.Null(music.CurrentClip);
            MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(scene.Player);
            Assert.Equal("Drums", music.CurrentClip);
        }
    }

    [Fact]
    public void ACustomEventThatExistsKeepsItsFirstSettings() {
        using (var scene = new Scene(online: false)) {
            // Explosion already exists in the scene with category Combat. With the trailing false
            // the duplicate is skipped silently, while the default on the second call logs an
            // error. Neither call changes the category or adds an event.
            MasterAudioMultiplayerAdapter.CreateCustomEvent(scene.Player, "Explosion", MasterAudio.CustomEventReceiveMode.Never, 5f,
                MasterAudio.EventReceiveFilter.Random, 1, "Other", false);
            Assert.Equal("", scene.Log);
            MasterAudioMultiplayerAdapter.CreateCustomEvent(scene.Player, "Explosion", MasterAudio.CustomEventReceiveMode.Never, 5f,
                MasterAudio.EventReceiveFilter.Random, 1, "Other");

            Assert.Equal("[Error] Custom Event 'Explosion' already exists.", scene.Log.Trim());
            Assert.Equal("Combat", MasterAudio.GetCustomEventByName("Explosion").CategoryName);
            Assert.Single(scene.Audio.CustomEvents);
        }
    }
}
