using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// What sound groups and buses share: a name, a volume, a pitch, mute and solo.
    /// </summary>
    public class MixerChannel {
        public string Name;
        public float Volume = 1f;
        public float Pitch = 1f;
        public bool IsMuted;
        public bool IsSoloed;
    }

    /// <summary>
    /// A bus that sound groups are routed to.
    /// </summary>
    public class Bus : MixerChannel {
        public Bus(string name) {
            Name = name;
        }
    }

    /// <summary>
    /// A sound group: its variations, the bus it is routed to (null for none), the pool of
    /// variations not yet played, and its duck settings while it is on the duck list.
    /// </summary>
    public class SoundGroup : MixerChannel {
        public string BusName;
        public readonly List<string> VariationNames;
        public readonly List<string> Pool = new List<string>();
        public DuckSettings Ducking;

        public SoundGroup(string name, string busName, params string[] variationNames) {
            Name = name;
            BusName = busName;
            VariationNames = new List<string>(variationNames);
            RefillPool();
        }

        internal void RefillPool() {
            Pool.Clear();
            Pool.AddRange(VariationNames);
        }
    }

    public class DuckSettings {
        public float RiseVolumeStart;
        public float DuckedVolumeCut;
        public float UnduckTime;
    }
}
