using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;

namespace XnaAnimationCreator
{
    /// <summary>
    /// Music tracks by name, each read once from Sonidos\NAME.wav and played in a loop.
    /// </summary>
    public class SoundManager
    {
        public static SoundManager Instance { get; } = new SoundManager();

        private readonly Dictionary<string, SoundEffectInstance> _tracks = new Dictionary<string, SoundEffectInstance>();

        private SoundEffectInstance Track(string name)
        {
            if (!_tracks.TryGetValue(name, out SoundEffectInstance track))
            {
                track = SoundEffect.FromFile(XnaGeneral.FullPath("Sonidos\\" + name + ".wav")).CreateInstance();
                track.IsLooped = true;
                _tracks[name] = track;
            }
            return track;
        }

        /// <summary>
        /// Plays the track from its start.
        /// </summary>
        public void Play(string name)
        {
            SoundEffectInstance track = Track(name);
            track.Stop();
            track.Play();
        }

        public void Stop(string name) { Track(name).Stop(); }

        public void StopAll()
        {
            foreach (SoundEffectInstance track in _tracks.Values)
                track.Stop();
        }

        public void Pause(string name) { Track(name).Pause(); }

        public void Resume(string name)
        {
            if (Track(name).State == SoundState.Paused)
                Track(name).Resume();
        }

        /// <summary>
        /// A paused track counts as playing; only a stopped one does not.
        /// </summary>
        public bool IsPlaying(string name) { return Track(name).State != SoundState.Stopped; }
    }
}
