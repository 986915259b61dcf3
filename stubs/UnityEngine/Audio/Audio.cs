// Stand-in for Unity's audio types (AudioSource, AudioClip, AudioListener, AudioSettings, AudioMixer): they hold the values and play state set on them and make no sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        [System.NonSerialized] bool _playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }

        public bool isPlaying => _playing;
        internal AudioClip lastOneShot { get; private set; }

        public void Play() => _playing = true;
        /// <summary>
        /// Plays at once, ignoring the delay Unity would wait.
        /// </summary>
        public void PlayDelayed(float delay) => Play();
        public void PlayScheduled(double time) => Play();
        public void Stop() => _playing = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public static class AudioSettings
    {
        // The audio clock follows real time.
        public static double dspTime => Time.realtimeSinceStartup;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> _values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { _values[name] = value; return true; }
        /// <summary>
        /// A name never set still answers true with 0, where Unity returns false for a parameter
        /// the mixer does not expose.
        /// </summary>
        public bool GetFloat(string name, out float value) { if (!_values.TryGetValue(name, out value)) value = 0f; return true; }
    }
}
