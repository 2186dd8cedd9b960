using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// A custom event with its settings, and the origin's position of each time it was fired.
    /// </summary>
    public class CustomEvent {
        public string Name;
        public MasterAudio.CustomEventReceiveMode ReceiveMode;
        public float DistanceThreshold;
        public MasterAudio.EventReceiveFilter ReceiveFilter;
        public int FilterModeQty;
        public string CategoryName;
        public readonly List<Vector3> FiredAt = new List<Vector3>();
    }

    /// <summary>
    /// The audio events that a custom event receiver manages.
    /// </summary>
    public class AudioEventGroup {
    }
}
