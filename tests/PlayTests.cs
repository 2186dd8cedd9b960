using System.Collections;
using System.Linq;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudio.Multiplayer;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 5: playing sounds. On a host the call plays here, then the server's command plays the
/// same sound on this same machine.
/// </summary>
public class PlayTests {
    [Fact]
    public void PlaySoundPlaysHereAndOnTheServerWithTheSameSettings() {
        using (var scene = new Scene()) {
            var result = MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot", 0.5f, 1.2f, 0.1f, "Gunshot2");

            Assert.Equal("Gunshot2", result.ActingVariation.Name);
            Assert.Equal(new[] { "Gunshot/Gunshot2", "Gunshot/Gunshot2" }, scene.Playing);
            Assert.All(scene.Audio.PlayingSounds, sound => {
                Assert.Equal(0.5f, sound.VolumePercentage);
                Assert.Equal(1.2f, sound.Pitch);
                Assert.Equal(0.1f, sound.DelaySoundTime);
                Assert.Null(sound.Position);
            });

            Assert.True(MasterAudioMultiplayerAdapter.PlaySoundAndForget(scene.Gun, "Footstep"));
            Assert.Equal(new[] { "Footstep/Step1", "Footstep/Step2" }, scene.Playing.Skip(2));
            Assert.Null(scene.Audio.PlayingSounds.Last().Pitch);
        }
    }
}
