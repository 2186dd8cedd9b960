using System;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// One playing sound: a variation of a group, with the volume, pitch and delay it was played
    /// with, and where it plays. It is in MasterAudio's list of playing sounds until something ends
    /// it, which raises SoundFinished.
    /// </summary>
    public class SoundGroupVariation {
        public SoundGroup Group;
        public string Name;
        public float VolumePercentage;
        public float? Pitch;
        public float DelaySoundTime;
        /// <summary>
        /// The actor the sound belongs to, or null.
        /// </summary>
        public Transform Actor;
        public bool FollowsActor;
        public bool IsPaused;
        internal Vector3? FixedPosition;

        public event Action SoundFinished;

        /// <summary>
        /// Where the sound plays: the followed actor's position now, the position it was played
        /// at, or null for a sound at no place.
        /// </summary>
        public Vector3? Position {
            get { return FollowsActor ? Actor.position : FixedPosition; }
        }

        internal void Finish() {
            if (SoundFinished != null) {
                SoundFinished();
            }
        }
    }

    public class PlaySoundResult {
        public SoundGroupVariation ActingVariation;
    }
}
