// Stand-in for Unity's audio types (AudioSource, AudioClip, AudioListener, AudioSettings, AudioMixer): they hold the values and play state set on them and make no sound.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
    }

    public sealed class AudioSource : Behaviour
    {
        [System.NonSerialized] bool _playing, _paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public AudioRolloffMode rolloffMode { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float dopplerLevel { get; set; } = 1f;
        public float spatialBlend { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool bypassEffects { get; set; }

        public bool isPlaying => _playing && !_paused;
        internal AudioClip lastOneShot { get; private set; }

        public void Play() { _playing = true; _paused = false; }
        public void PlayDelayed(float delay) => Play();
        public void PlayScheduled(double time) => Play();
        public void Stop() { _playing = false; _paused = false; }
        public void Pause() => _paused = true;
        public void UnPause() => _paused = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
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
        public bool GetFloat(string name, out float value) { if (!_values.TryGetValue(name, out value)) value = 0f; return true; }
        public bool ClearFloat(string name) => _values.Remove(name);
    }
}
