/*
 * Owns the effects audio: one-shot clips on the sfx source, a looping biome ambient source and a
 * fire loop source, all injected by id. The on/off setting lives in IStorageService and is read on
 * every PlayClip; applying it mutes or unmutes all three sources. isBiomeAmbientPlaying remembers
 * that an ambient loop was requested, so turning effects back on resumes it. Ambient crossfades
 * tween the mixer's biome ambient volume parameter with DOTween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Audio;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Sound
{
    public class SfxService
    {
        const float BLEND_HALF_WIDTH = 0.5f;

        const string saveKey = "tbs.sfx.enabled";
        [Inject] readonly SoundsService _soundsService;
        [Inject] readonly AudioMixer _masterMixer;
        [Inject(Id = "sfx")] readonly AudioSource _sfxAudioSource;
        [Inject(Id = "biomeambient")] readonly AudioSource _biomeAmbientSource;
        [Inject(Id = "fireloop")] readonly AudioSource _fireLoopAudioSource;

        const string sfxVolumePropertyName = "SfxVolume";
        const string biomeAmbientVolumePropertyName = "BiomeAmbientVolume";

        bool isBiomeAmbientPlaying;

        [Inject] readonly IStorageService _storage;

        [Inject]
        void Inject()
        {
            Init();
        }

        public void Init()
        {
            // Reading and writing back applies the stored value, true by default, to the sources
            // without changing it.
            IsEnabled = IsEnabled;
        }

        public bool IsEnabled
        {
            get
            { 
                return _storage.GetBool(saveKey, true);
            }
            set
            {
                // Muting silences the sources without stopping them.
                _sfxAudioSource.mute = _fireLoopAudioSource.mute = _biomeAmbientSource.mute = !value;

                // PlayBiomeAmbient skips Play while effects are off, so turning them on is where a
                // requested ambient loop actually starts.
                if (value && isBiomeAmbientPlaying)
                {
                    _biomeAmbientSource.Play();
                }

                _storage.SetBool(saveKey, value);
            }
        }

        public void SetTemporaryEnabled(bool value)
        {
            // Enables or disables the sfx and ambient sources without touching the stored setting;
            // the fire loop source is left as it is.
            _sfxAudioSource.enabled = _biomeAmbientSource.enabled = value;
        }

        public void PlayClip(AudioClip clip)
        {
            // Null clips are dropped. PlayOneShot lets several clips overlap on the single sfx
            // source.
            if(IsEnabled && clip != null)
            {
                _sfxAudioSource.PlayOneShot(clip);
            }
        }

        public void PlayFireLoop()
        {
            _fireLoopAudioSource.Play();
        }

        public void StopFireLoop()
        {
            _fireLoopAudioSource.Stop();
        }

        public void PlayBiomeAmbient(AudioClip clip)
        {
            // The flag is set even while effects are off, so a later IsEnabled = true starts the
            // loop.
            isBiomeAmbientPlaying = true;
            _biomeAmbientSource.clip = clip;
            _biomeAmbientSource.loop = true;
            if (IsEnabled)
            {
                _biomeAmbientSource.Play();
            }
        }

        public void StopBiomeAmbient()
        {
            _biomeAmbientSource.Stop();
            // Clearing the flag keeps a later IsEnabled = true from restarting the stopped loop.
            isBiomeAmbientPlaying = false;
        }

        public void TransitionBiomeAmbientTo(AudioClip clip, float transitionTime = 3)
        {
            // Tweens the mixer parameter down to -80 dB over transitionTime seconds, swaps in and
            // plays the new clip, then tweens back to 0 dB. The whole transition takes twice
            // transitionTime, 6 seconds with the default. Each getter reads the current mixer
            // value so its tween starts from the actual volume.
            Sequence s = DOTween.Sequence();
            s.Append(DOTween.To(() => { var value = 0f; _masterMixer.GetFloat(biomeAmbientVolumePropertyName, out value); return value; }, (x) => _masterMixer.SetFloat(biomeAmbientVolumePropertyName, x), EnabledToDecibels(false), transitionTime)).
                    AppendCallback(() => {
                    _biomeAmbientSource.clip = clip;
                    _biomeAmbientSource.Play();
                    }).
                    Append(DOTween.To(() =>{ var value = 0f; _masterMixer.GetFloat(biomeAmbientVolumePropertyName, out value); return value; }, (x) => _masterMixer.SetFloat(biomeAmbientVolumePropertyName, x), EnabledToDecibels(true), transitionTime)).
                    Play();
        }

        void SetSfx(int newValue)
        {
            DOTween.To(() => { var value = 0f; _masterMixer.GetFloat(sfxVolumePropertyName, out value); return value; }, (x) => _masterMixer.SetFloat(sfxVolumePropertyName, x), newValue, 0.2f);
        }

        int EnabledToDecibels(bool isEnabled)
        {
            // 0 dB leaves the mixer group at full level, and -80 dB is the mixer's silent floor.
            return isEnabled ? 0 : -80;
        }
    }
}
