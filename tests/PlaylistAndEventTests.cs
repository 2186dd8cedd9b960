/*
 * Drives the adapter's playlist, playlist-clip and custom-event calls against a host Scene and
 * checks two things: the audio state left on this machine, and how often the server ran each
 * relayed command, counted from the diagnostic log by ServerRuns. Calls without a controller name
 * act on the first controller, Music; calls with a name act on that controller; the All calls act
 * on both Music and Ambient. On a host the call acts here and the server's command then acts here
 * again, so expected values come from two applications while ServerRuns counts one run per call.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 13 to 15: playlists, triggering a playlist clip, custom events. On a host each call acts
/// here, then the server's command acts on this same machine, so a call that moves on moves twice.
/// </summary>
public class PlaylistAndEventTests {
    /// <summary>
    /// All steps share one scene, so each assertion depends on the clips, queues and flags that the
    /// earlier steps left behind.
    /// </summary>
    [Fact]
    public void PlaylistCallsActOnTheFirstControllerANamedOneOrAll() {
        using (var scene = new Scene()) {
            var player = scene.Player;
            var music = scene.Controller("Music");
            var ambient = scene.Controller("Ambient");

            // Starting the same playlist twice leaves Music on Battle's first clip, Drums, so the
            // second start doesn't show.
            MasterAudioMultiplayerAdapter.StartPlaylist(player, "Battle");
            MasterAudioMultiplayerAdapter.StartPlaylist(player, "Ambient", "Calm");
            Assert.Equal(new[] { "Battle:Drums", "Calm:Rain" }, new[] { music, ambient }.Select(c => c.Playlist.Name + ":" + c.CurrentClip));
            // Battle plays Drums, Horns, Finale. The local step moves Drums to Horns and the
            // server's command moves Horns to Finale.
            MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(player);
            Assert.Equal("Finale", music.CurrentClip);
            // Calm has two clips, so two steps bring Ambient from Rain back to Rain. The All call
            // then wraps Music from Finale through Drums to Horns and brings Ambient round to Rain
            // again.
            MasterAudioMultiplayerAdapter.TriggerNextPlaylistClip(player, "Ambient");
            MasterAudioMultiplayerAdapter.TriggerNextClipAllPlaylists(player);
            Assert.Equal(new[] { "Horns", "Rain" }, new[] { music.CurrentClip, ambient.CurrentClip });
            // Each queue call lands twice, so Music's queue holds Finale two times and Ambient's
            // queue holds Rain two times.
            MasterAudioMultiplayerAdapter.QueuePlaylistClip(player, "Finale");
            MasterAudioMultiplayerAdapter.QueuePlaylistClip(player, "Ambient", "Rain");
            Assert.Equal(new[] { "Finale", "Finale" }, music.QueuedClips);
            // Queued clips play before the playlist order. The two next-clip steps each take from
            // the queue, which gives Finale for Music and Rain for Ambient and empties both
            // queues.
            MasterAudioMultiplayerAdapter.TriggerNextClipAllPlaylists(player);
            Assert.Equal(new[] { "Finale", "Rain" }, new[] { music.CurrentClip, ambient.CurrentClip });
            Assert.Empty(music.QueuedClips.Concat(ambient.QueuedClips));
            // Random picks can't be predicted, so the test only checks that each current clip
            // belongs to that controller's playlist.
            MasterAudioMultiplayerAdapter.TriggerRandomPlaylistClip(player);
            MasterAudioMultiplayerAdapter.TriggerRandomPlaylistClip(player, "Ambient");
            MasterAudioMultiplayerAdapter.TriggerRandomClipAllPlaylists(player);
            Assert.Contains(music.CurrentClip, music.Playlist.ClipNames);
            Assert.Contains(ambient.CurrentClip, ambient.Playlist.ClipNames);
            MasterAudioMultiplayerAdapter.RestartPlaylist(player);
            Assert.Equal("Drums", music.CurrentClip);
            MasterAudioMultiplayerAdapter.RestartPlaylist(player, "Ambient");
            Assert.Equal("Rain", ambient.CurrentClip);
            // Both controllers are first moved off their first clips, so the RestartAll assertion
            // shows a real reset and not the state already there.
            MasterAudioMultiplayerAdapter.TriggerNextClipAllPlaylists(player);
            MasterAudioMultiplayerAdapter.RestartAllPlaylists(player);
            Assert.Equal(new[] { "Drums", "Rain" }, new[] { music.CurrentClip, ambient.CurrentClip });

            // Mute and pause set a flag instead of flipping it, so acting twice gives the same
            // result as acting once.
            MasterAudioMultiplayerAdapter.MutePlaylist(player);
            Assert.Equal(new[] { true, false }, new[] { music.IsMuted, ambient.IsMuted });
            MasterAudioMultiplayerAdapter.MutePlaylist(player, "Ambient");
            Assert.True(ambient.IsMuted);
            MasterAudioMultiplayerAdapter.UnmutePlaylist(player);
            MasterAudioMultiplayerAdapter.UnmutePlaylist(player, "Ambient");
            Assert.False(music.IsMuted || ambient.IsMuted);
            MasterAudioMultiplayerAdapter.MuteAllPlaylists(player);
            Assert.True(music.IsMuted && ambient.IsMuted);
            MasterAudioMultiplayerAdapter.UnmuteAllPlaylists(player);
            Assert.False(music.IsMuted || ambient.IsMuted);
            // Each toggle sent from a host toggles twice.
            MasterAudioMultiplayerAdapter.ToggleMutePlaylist(player);
            MasterAudioMultiplayerAdapter.ToggleMutePlaylist(player, "Ambient");
            MasterAudioMultiplayerAdapter.ToggleMuteAllPlaylists(player);
            // The unnamed toggle flips Music twice and the All toggle flips it twice more, so
            // Music ends unmuted, like Ambient.
            Assert.False(music.IsMuted || ambient.IsMuted);

            MasterAudioMultiplayerAdapter.PausePlaylist(player);
            Assert.Equal(new[] { true, false }, new[] { music.IsPaused, ambient.IsPaused });
            MasterAudioMultiplayerAdapter.PausePlaylist(player, "Ambient");
            Assert.True(ambient.IsPaused);
            MasterAudioMultiplayerAdapter.UnpausePlaylist(player);
            MasterAudioMultiplayerAdapter.UnpausePlaylist(player, "Ambient");
            Assert.False(music.IsPaused || ambient.IsPaused);
            MasterAudioMultiplayerAdapter.PauseAllPlaylists(player);
            Assert.True(music.IsPaused && ambient.IsPaused);
            MasterAudioMultiplayerAdapter.UnpauseAllPlaylists(player);
            Assert.False(music.IsPaused || ambient.IsPaused);

            MasterAudioMultiplayerAdapter.StopLoopingCurrentSong(player);
            // Ambient's song still loops, which shows that the unnamed call reached only Music.
            Assert.Equal(new[] { false, true }, new[] { music.IsCurrentSongLooping, ambient.IsCurrentSongLooping });
            MasterAudioMultiplayerAdapter.StopLoopingCurrentSong(player, "Ambient");
            Assert.False(ambient.IsCurrentSongLooping);
            MasterAudioMultiplayerAdapter.RestartAllPlaylists(player);
            MasterAudioMultiplayerAdapter.StopLoopingAllCurrentSongs(player);
            Assert.False(music.IsCurrentSongLooping || ambient.IsCurrentSongLooping);
            MasterAudioMultiplayerAdapter.StopPlaylistAfterCurrentSong(player);
            Assert.Equal(new[] { true, false }, new[] { music.StopsAfterCurrentSong, ambient.StopsAfterCurrentSong });
            MasterAudioMultiplayerAdapter.StopPlaylistAfterCurrentSong(player, "Ambient");
            Assert.True(ambient.StopsAfterCurrentSong);
            MasterAudioMultiplayerAdapter.StopAllPlaylistsAfterCurrentSongs(player);
            Assert.True(music.StopsAfterCurrentSong && ambient.StopsAfterCurrentSong);

            // Each fade has reached its target by the time of the assertion. The All fade then
            // overrides both earlier targets with 0.75.
            MasterAudioMultiplayerAdapter.FadePlaylistToVolume(player, 0.5f, 1f);
            MasterAudioMultiplayerAdapter.FadePlaylistToVolume(player, "Ambient", 0.25f, 1f);
            Assert.Equal(new[] { 0.5f, 0.25f }, new[] { music.Volume, ambient.Volume });
            MasterAudioMultiplayerAdapter.FadeAllPlaylistsToVolume(player, 0.75f, 1f);
            Assert.Equal(new[] { 0.75f, 0.75f }, new[] { music.Volume, ambient.Volume });
            MasterAudioMultiplayerAdapter.ChangePlaylistPitch(player, "Calm", 0.8f);
            // With a song name, the pitch goes into that song's entry in SongPitches, and the
            // playlist's own pitch stays at 0.8.
            MasterAudioMultiplayerAdapter.ChangePlaylistPitch(player, "Calm", 1.3f, "Birds");
            Assert.Equal(0.8f, ambient.Playlist.Pitch);
            Assert.Equal(1.3f, ambient.Playlist.SongPitches["Birds"]);

            MasterAudioMultiplayerAdapter.StopPlaylist(player);
            // A null clip marks a stopped controller. Ambient keeps Rain because the unnamed stop
            // reaches only Music.
            Assert.Equal(new[] { null, "Rain" }, new[] { music.CurrentClip, ambient.CurrentClip });
            MasterAudioMultiplayerAdapter.StopPlaylist(player, "Ambient");
            Assert.Null(ambient.CurrentClip);
            // Restarting first gives StopAll two playing controllers to stop.
            MasterAudioMultiplayerAdapter.RestartAllPlaylists(player);
            MasterAudioMultiplayerAdapter.StopAllPlaylists(player);
            // With ??, the assertion passes only when both clips are null.
            Assert.Null(music.CurrentClip ?? ambient.CurrentClip);
            // With false, Music switches to Calm but plays nothing. The named overload in the next
            // step starts Battle at Drums.
            MasterAudioMultiplayerAdapter.ChangePlaylistByName(player, "Calm", false);
            Assert.Equal("Calm", music.Playlist.Name);
            Assert.Null(music.CurrentClip);
            MasterAudioMultiplayerAdapter.ChangePlaylistByName(player, "Ambient", "Battle");
            Assert.Equal("Battle:Drums", ambient.Playlist.Name + ":" + ambient.CurrentClip);
            // Deleting a playlist also clears the controller that was playing it, so Ambient is
            // left with no playlist and no clip.
            MasterAudioMultiplayerAdapter.DeletePlaylist(player, "Battle");
            // The cast lets ?? combine a playlist and a string, so the assertion passes only if
            // both are null.
            Assert.Null(ambient.Playlist ?? (object)ambient.CurrentClip);
            Assert.Equal(new[] { "Calm" }, scene.Audio.Playlists.Select(playlist => playlist.Name));

            // Each unnamed overload relays Cmd plus its own name, and each named overload relays a
            // command ending in ControllerByName. Every call here was made once above, so each
            // count is 1 even though each call took effect twice.
            foreach (var call in new[] { "StartPlaylist", "TriggerNextPlaylistClip", "TriggerRandomPlaylistClip", "RestartPlaylist", "MutePlaylist",
                "UnmutePlaylist", "ToggleMutePlaylist", "PausePlaylist", "UnpausePlaylist", "StopPlaylist", "StopLoopingCurrentSong",
                "StopPlaylistAfterCurrentSong", "QueuePlaylistClip", "ChangePlaylistByName", "FadePlaylistToVolume",
                "MuteAllPlaylists", "UnmuteAllPlaylists", "ToggleMuteAllPlaylists", "PauseAllPlaylists", "UnpauseAllPlaylists", "StopAllPlaylists",
                "StopLoopingAllCurrentSongs", "StopAllPlaylistsAfterCurrentSongs", "FadeAllPlaylistsToVolume", "DeletePlaylist",
                "MutePlaylistControllerByName", "UnmutePlaylistControllerByName", "ToggleMutePlaylistControllerByName",
                "PausePlaylistControllerByName", "UnpausePlaylistControllerByName", "StopPlaylistControllerByName", "RestartPlaylistControllerByName",
                "StartPlaylistInPlaylistControllerByName", "TriggerNextClipInPlaylistControllerByName", "TriggerRandomClipInPlaylistControllerByName",
                "StopLoopingCurrentSongInPlaylistControllerByName", "StopPlaylistAfterCurrentSongInPlaylistControllerByName",
                "QueueClipInPlaylistControllerByName", "ChangePlaylistInPlaylistControllerByName", "FadePlaylistToVolumeInPlaylistControllerByName" }) {
                Assert.Equal(1, scene.ServerRuns("Cmd" + call));
            }

            // TriggerNextClipAllPlaylists and RestartAllPlaylists were each called three times
            // above. ChangePlaylistPitch was called once per overload, and both overloads use the
            // same command.
            Assert.Equal(3, scene.ServerRuns("CmdTriggerNextClipAllPlaylists"));
            Assert.Equal(1, scene.ServerRuns("CmdTriggerRandomClipAllPlaylists"));
            Assert.Equal(3, scene.ServerRuns("CmdRestartAllPlaylists"));
            Assert.Equal(2, scene.ServerRuns("CmdChangePlaylistPitch"));
        }
    }

    [Fact]
    public void TriggerPlaylistClipReturnsWhetherItPlayedHereAndRelaysEitherWay() {
        using (var scene = new Scene()) {
            // Starting through MasterAudio directly acts only here and relays nothing, so these
            // starts add nothing to the counts below.
            MasterAudio.StartPlaylist("Battle");
            MasterAudio.StartPlaylist("Ambient", "Calm");

            // The result tells whether the clip played here. Horns is in Music's playlist and
            // Birds is in Ambient's.
            Assert.True(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(scene.Player, "Horns"));
            Assert.True(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(scene.Player, "Ambient", "Birds"));
            Assert.Equal(new[] { "Horns", "Birds" }, new[] { scene.Controller("Music").CurrentClip, scene.Controller("Ambient").CurrentClip });
            // Rain is not in Battle and Drums is not in Calm, so both calls return false and leave
            // the current clips unchanged.
            Assert.False(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(scene.Player, "Rain"));
            Assert.False(MasterAudioMultiplayerAdapter.TriggerPlaylistClip(scene.Player, "Ambient", "Drums"));
            Assert.Equal(new[] { "Horns", "Birds" }, new[] { scene.Controller("Music").CurrentClip, scene.Controller("Ambient").CurrentClip });
            // All four calls were relayed, two per overload, whether or not the clip played here.
            Assert.Equal(2, scene.ServerRuns("CmdTriggerPlaylistClip"));
            Assert.Equal(2, scene.ServerRuns("CmdTriggerClipInPlaylistControllerByName"));
        }
    }

    [Fact]
    public void CustomEventsAreCreatedAndFiredAtTheOriginEverywhere() {
        using (var scene = new Scene()) {
            MasterAudioMultiplayerAdapter.CreateCustomEvent(scene.Player, "Landing", MasterAudio.CustomEventReceiveMode.WhenDistanceLessThan, 10f,
                MasterAudio.EventReceiveFilter.Closest, 2, "Movement", false);
            var landing = MasterAudio.GetCustomEventByName("Landing");
            Assert.Equal(new object[] { MasterAudio.CustomEventReceiveMode.WhenDistanceLessThan, 10f, MasterAudio.EventReceiveFilter.Closest, 2, "Movement" },
                new object[] { landing.ReceiveMode, landing.DistanceThreshold, landing.ReceiveFilter, landing.FilterModeQty, landing.CategoryName });
            Assert.Equal(1, scene.ServerRuns("CmdCreateCustomEvent"));

            // FireCustomEvent takes only the origin transform. The event records the Gun's
            // position twice: once here and once from the server's command.
            MasterAudioMultiplayerAdapter.FireCustomEvent("Landing", scene.Gun);
            Assert.Equal(new[] { scene.Gun.position, scene.Gun.position }, landing.FiredAt);
            // This checks the diagnostic line that names the origin object, which is a different
            // line from the one ServerRuns counts.
            Assert.Contains("Performing function: 'CmdFireCustomEvent' on Gun", scene.Log);
        }
    }
}
