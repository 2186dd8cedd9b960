using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace DarkTonic.MasterAudio {
    /// <summary>
    /// A playlist: its clips in order, its pitch, and the pitches set for single songs.
    /// </summary>
    public class Playlist {
        public string Name;
        public readonly List<string> ClipNames;
        public float Pitch = 1f;
        public readonly Dictionary<string, float> SongPitches = new Dictionary<string, float>();

        public Playlist(string name, params string[] clipNames) {
            Name = name;
            ClipNames = new List<string>(clipNames);
        }
    }

    /// <summary>
    /// A playlist controller: the playlist it plays, its current clip (null while stopped), its
    /// queue and its state. There is no clock, so a song ends only when a call moves on from it.
    /// </summary>
    public class PlaylistController {
        private static readonly System.Random RandomClip = new System.Random();

        public string Name;
        public Playlist Playlist;
        public string CurrentClip;
        public bool IsPaused;
        public bool IsMuted;
        public float Volume = 1f;
        /// <summary>
        /// Each song loops until StopLoopingCurrentSong turns its looping off.
        /// </summary>
        public bool IsCurrentSongLooping;
        /// <summary>
        /// Set by StopPlaylistAfterCurrentSong: the next song change stops the controller instead.
        /// </summary>
        public bool StopsAfterCurrentSong;
        public readonly List<string> QueuedClips = new List<string>();

        public PlaylistController(string name) {
            Name = name;
        }

        internal void Change(Playlist playlist, bool playFirstClip) {
            Playlist = playlist;
            QueuedClips.Clear();
            Stop();
            if (playFirstClip) {
                Restart();
            }
        }

        internal void Restart() {
            if (Playlist != null) {
                Play(Playlist.ClipNames.FirstOrDefault());
            }
        }

        internal void Stop() {
            CurrentClip = null;
            IsPaused = false;
        }

        /// <summary>
        /// Plays the clip at once and returns true when the playlist holds it.
        /// </summary>
        internal bool Trigger(string clipName) {
            if (Playlist == null || !Playlist.ClipNames.Contains(clipName)) {
                return false;
            }

            Play(clipName);
            return true;
        }

        /// <summary>
        /// The first queued clip, else the next clip in order, wrapping.
        /// </summary>
        internal void Next() {
            if (Playlist == null) {
                return;
            }

            if (QueuedClips.Count == 0) {
                MoveOn(Playlist.ClipNames[(Playlist.ClipNames.IndexOf(CurrentClip) + 1) % Playlist.ClipNames.Count]);
                return;
            }

            MoveOn(QueuedClips[0]);
            QueuedClips.RemoveAt(0);
        }

        internal void Random() {
            if (Playlist != null) {
                MoveOn(Playlist.ClipNames[RandomClip.Next(Playlist.ClipNames.Count)]);
            }
        }

        private void MoveOn(string clipName) {
            if (!StopsAfterCurrentSong) {
                Play(clipName);
                return;
            }

            StopsAfterCurrentSong = false;
            Stop();
        }

        private void Play(string clipName) {
            CurrentClip = clipName;
            IsPaused = false;
            IsCurrentSongLooping = true;
        }
    }
}
