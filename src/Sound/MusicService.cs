using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Sound
{
    /// <summary>
    /// Owns the menu, in-game and clock music sources and the saved music on/off setting. Each
    /// track has its own mixer volume, named like its MusicMixerProperties value; a track is turned
    /// on by starting its source at full volume and off by silencing and stopping it.
    /// </summary>
    public class MusicService
    {
        const string saveKey = "tbs.music.enabled";
        const float fadeOutDuration = 0.5f;

        [Inject] readonly AudioMixer _masterMixer;
        [Inject(Id = "menu")] readonly AudioSource _menuSource;
        [Inject(Id = "ingame")] readonly AudioSource _ingameSource;
        [Inject(Id = "clock")] readonly AudioSource _clockSource;
        [Inject] readonly IStorageService _storage;

        // The running fade of each track, so that a later change of that track can stop it.
        readonly Dictionary<MusicMixerProperties, Tweener> _fades = new Dictionary<MusicMixerProperties, Tweener>();

        [Inject]
        void Inject()
        {
            // Reapplies the stored value so mute state matches the save at startup.
            IsEnabled = IsEnabled;
        }

        public bool IsEnabled
        {
            get
            {
                // Defaults to enabled when nothing is saved.
                return _storage.GetBool(saveKey, true);
            }
            set
            {
                // Mute keeps the tracks running silently, so switching back on resumes them.
                _menuSource.mute = _ingameSource.mute = _clockSource.mute = !value;
                _storage.SetBool(saveKey, value);
            }
        }

        public void SetTemporaryEnabled(bool value)
        {
            // Disabling the components is temporary and leaves the saved setting alone.
            _menuSource.enabled = _ingameSource.enabled = _clockSource.enabled = value;
        }

        public void TurnOnMusic(MusicMixerProperties track)
        {
            SetVolume(track, EnabledToDecibels(true));
            Play(GetSource(track));
        }

        public void TurnOffMusic(MusicMixerProperties track)
        {
            SetVolume(track, EnabledToDecibels(false));
            GetSource(track).Stop();
        }

        public void FadeOutMusic(MusicMixerProperties track)
        {
            var source = GetSource(track);
            FadeVolume(track, EnabledToDecibels(false), fadeOutDuration).OnComplete(source.Stop);
        }

        public void FadeInMusic(MusicMixerProperties track, int duration)
        {
            SetVolume(track, EnabledToDecibels(false));
            Play(GetSource(track));
            FadeVolume(track, EnabledToDecibels(true), duration);
        }

        AudioSource GetSource(MusicMixerProperties track)
        {
            switch (track)
            {
                case MusicMixerProperties.IngameMusicVolume:
                    return _ingameSource;
                case MusicMixerProperties.ClockMusicVolume:
                    return _clockSource;
                default:
                    return _menuSource;
            }
        }

        static void Play(AudioSource source)
        {
            if (!source.isPlaying)
            {
                source.loop = true;
                source.Play();
            }
        }

        void SetVolume(MusicMixerProperties track, float decibels)
        {
            StopFade(track);
            _masterMixer.SetFloat(track.ToString(), decibels);
        }

        Tweener FadeVolume(MusicMixerProperties track, float decibels, float duration)
        {
            StopFade(track);
            string name = track.ToString();
            var fade = DOTween.To(() => { var value = 0f; _masterMixer.GetFloat(name, out value); return value; },
                    x => _masterMixer.SetFloat(name, x), decibels, duration)
                .SetUpdate(true);
            _fades[track] = fade;
            return fade;
        }

        void StopFade(MusicMixerProperties track)
        {
            // A paused fade never completes, so its callback never runs.
            Tweener fade;
            if (_fades.TryGetValue(track, out fade))
            {
                fade.Pause();
                _fades.Remove(track);
            }
        }

        float EnabledToDecibels(bool isEnabled)
        {
            // -80 dB is the mixer floor, treated as silent.
            return isEnabled ? 0 : -80;
        }
    }
}
