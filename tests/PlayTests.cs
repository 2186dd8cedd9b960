/*
 * Plays sounds through the adapter's static play methods in an online Scene. Each call plays once
 * here and once more through the server's command, so most asserts expect every sound twice. The
 * tests check that volume, pitch, delay and variation carry over to both plays. They also check
 * where 3D sounds are placed (fixed at call time, at the actor, or following it) and how the
 * WaitUntilFinished coroutines step and when they run their completed action.
 */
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
            // After the group name come volume 0.5, pitch 1.2, delay 0.1 and variation Gunshot2,
            // and both plays must share them.
            var result = MasterAudioMultiplayerAdapter.PlaySound(scene.Gun, "Gunshot", 0.5f, 1.2f, 0.1f, "Gunshot2");

            Assert.Equal("Gunshot2", result.ActingVariation.Name);
            Assert.Equal(new[] { "Gunshot/Gunshot2", "Gunshot/Gunshot2" }, scene.Playing);
            Assert.All(scene.Audio.PlayingSounds, sound => {
                Assert.Equal(0.5f, sound.VolumePercentage);
                Assert.Equal(1.2f, sound.Pitch);
                Assert.Equal(0.1f, sound.DelaySoundTime);
                Assert.Null(sound.Position);
            });

            // The Forget variant returns true instead of a result, and without a pitch argument
            // Pitch stays null.
            Assert.True(MasterAudioMultiplayerAdapter.PlaySoundAndForget(scene.Gun, "Footstep"));
            Assert.Equal(new[] { "Footstep/Step1", "Footstep/Step2" }, scene.Playing.Skip(2));
            Assert.Null(scene.Audio.PlayingSounds.Last().Pitch);
        }
    }

    [Fact]
    public void PlaySound3DAtVector3PlaysWhereTheActorIsAtCallTime() {
        using (var scene = new Scene()) {
            var result = MasterAudioMultiplayerAdapter.PlaySound3DAtVector3(scene.Gun, "Gunshot");
            // Moving Gun after the call must not move the sounds, which keep the position Gun had
            // at call time, (1.5, 1, 2).
            scene.Gun.position = new Vector3(9f, 9f, 9f);

            // The returned result refers to the local play, which is the first entry in
            // PlayingSounds.
            Assert.Same(result.ActingVariation, scene.Audio.PlayingSounds[0]);
            Assert.Equal(new[] { "Gunshot/Gunshot1", "Gunshot/Gunshot2" }, scene.Playing);
            Assert.All(scene.Audio.PlayingSounds, sound => Assert.Equal(new Vector3(1.5f, 1f, 2f), sound.Position));
            Assert.True(MasterAudioMultiplayerAdapter.PlaySound3DAtVector3AndForget(scene.Gun, "Gunshot"));
            // The Forget variant adds another two plays, making four in all.
            Assert.Equal(4, scene.Audio.PlayingSounds.Count);
        }
    }

    [Fact]
    public void PlaySound3DAtTransformPlaysOnTheSameChildOnTheServer() {
        using (var scene = new Scene()) {
            // The argument order is reversed here: group name first, then the transform.
            var result = MasterAudioMultiplayerAdapter.PlaySound3DAtTransform("Gunshot", scene.Gun);

            Assert.Same(scene.Audio.PlayingSounds[0], result.ActingVariation);
            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun", "Gunshot/Gunshot2@Gun" }, scene.Playing);
            Assert.Contains("with transformPath: 0", scene.Log);
            Assert.All(scene.Audio.PlayingSounds, sound => Assert.Equal(new Vector3(1.5f, 1f, 2f), sound.Position));
            Assert.True(MasterAudioMultiplayerAdapter.PlaySound3DAtTransformAndForget("Gunshot", scene.Gun));
            Assert.Equal(4, scene.Audio.PlayingSounds.Count(sound => sound.Actor == scene.Gun));
        }
    }

    [Fact]
    public void PlaySound3DFollowTransformFollowsTheActor() {
        using (var scene = new Scene()) {
            // Gun moves after both calls, and all four sounds report its new position because they
            // follow the transform.
            MasterAudioMultiplayerAdapter.PlaySound3DFollowTransform("Gunshot", scene.Gun);
            Assert.True(MasterAudioMultiplayerAdapter.PlaySound3DFollowTransformAndForget("Footstep", scene.Gun));
            scene.Gun.position = new Vector3(4f, 5f, 6f);

            Assert.Equal(new[] { "Gunshot/Gunshot1@Gun", "Gunshot/Gunshot2@Gun", "Footstep/Step1@Gun", "Footstep/Step2@Gun" }, scene.Playing);
            Assert.All(scene.Audio.PlayingSounds, sound => Assert.Equal(new Vector3(4f, 5f, 6f), sound.Position));
        }
    }

    [Fact]
    public void WaitUntilFinishedCallsCompletedActionOnceTheSoundFinishes() {
        using (var scene = new Scene()) {
            var completed = 0;
            var routines = new[] {
                MasterAudioMultiplayerAdapter.PlaySoundAndWaitUntilFinished(scene.Gun, "Gunshot", completedAction: () => completed++),
                MasterAudioMultiplayerAdapter.PlaySound3DAtTransformAndWaitUntilFinished("Gunshot", scene.Gun, completedAction: () => completed++),
                MasterAudioMultiplayerAdapter.PlaySound3DFollowTransformAndWaitUntilFinished("Gunshot", scene.Gun, completedAction: () => completed++)
            };

            // Each routine first yields EndOfFrameDelay, then yields again while its sound is
            // still playing.
            foreach (var routine in routines) {
                Assert.True(routine.MoveNext());
                Assert.Same(MasterAudio.EndOfFrameDelay, routine.Current);
                Assert.True(routine.MoveNext());
            }

            Assert.Equal(0, completed);
            // Stopping every Gunshot lets each routine finish on its next step and run its
            // completedAction exactly once.
            MasterAudio.StopAllOfSound("Gunshot");
            Assert.All(routines, routine => Assert.False(routine.MoveNext()));
            Assert.Equal(3, completed);
        }
    }

    [Fact]
    public void WaitUntilFinishedEndsWithoutCompletedActionWhenNothingPlays() {
        using (var scene = new Scene()) {
            var completed = false;
            // Neither routine plays anything: the first names an unknown group, and the second is
            // made after authority is removed. Each ends at its first step and never runs
            // completedAction.
            IEnumerator unknownGroup = MasterAudioMultiplayerAdapter.PlaySoundAndWaitUntilFinished(scene.Gun, "Thunder", completedAction: () => completed = true);
            scene.PlayerIdentity.hasAuthority = false;
            IEnumerator noAuthority = MasterAudioMultiplayerAdapter.PlaySound3DAtTransformAndWaitUntilFinished("Gunshot", scene.Gun, completedAction: () => completed = true);

            Assert.False(unknownGroup.MoveNext());
            Assert.False(noAuthority.MoveNext());
            Assert.False(completed);
            Assert.Empty(scene.Audio.PlayingSounds);
        }
    }
}
