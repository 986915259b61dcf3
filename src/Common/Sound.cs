/*
 * Manages one or more AudioSources on this object as a ring: Audio is the current source,
 * NextAudio the one after it, and MoveToNextAudio advances. Initialization is lazy and runs once,
 * so Audio, ApplyVolume and CrossFade also work before Awake; it takes the starting loudness from
 * the first source. A crossfade starts the next source at zero and fades the two sources in
 * opposite directions in a coroutine. It then stops the old source and makes the next one current.
 * Volume holds a loudness value that PlayLoop and ApplyVolume use later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.Common
{
    public class Sound : Base
    {
        public const string VO_TAG = "VoiceSource";

        public enum SoundType
        {
            SFX,
            UI,
            MUSIC,
            VO,
            UI_MENU
        }

        public SoundType soundType;

        protected float _initialVolume;
        /// <summary>
        /// Loudness, not linear volume, as read through the Loudness extensions.
        /// </summary>
        protected float _currentVolume;
        private float _timeElapsed;

        private List<AudioSource> _audioList;
        private int _currentAudioIdx;
        private bool _initialized;

        protected override void Awake()
        {
            base.Awake();
            Initialize();
        }

        protected void Initialize()
        {
            if (_initialized == true)
                return;

            InitAudioList();

            // The flag must be set before Audio is read below, because the Audio getter calls
            // Initialize and would otherwise recurse without end.
            _initialized = true;

            _initialVolume = Audio.GetLoudness();
            _currentVolume = _initialVolume;
            ApplyVolume();
        }

        protected void InitAudioList()
        {
            // The first source is the AudioSource already on this object, so one must be present.
            _audioList = new List<AudioSource>() { GetComponent<AudioSource>() };
            _currentAudioIdx = 0;
        }

        protected void AddAudioSource()
        {
            var newAudioSource = gameObject.AddComponent<AudioSource>();

            // Copies the current source's loudness and spatial and playback settings, so the added
            // source sounds the same; clip and loop are set later by the caller.
            newAudioSource.SetLoudness(Audio.GetLoudness());
            newAudioSource.rolloffMode = Audio.rolloffMode;
            newAudioSource.minDistance = Audio.minDistance;
            newAudioSource.maxDistance = Audio.maxDistance;
            newAudioSource.dopplerLevel = Audio.dopplerLevel;
            newAudioSource.spatialBlend = Audio.spatialBlend;
            newAudioSource.ignoreListenerPause = Audio.ignoreListenerPause;
            newAudioSource.ignoreListenerVolume = Audio.ignoreListenerVolume;
            newAudioSource.pitch = Audio.pitch;
            newAudioSource.bypassEffects = Audio.bypassEffects;

            _audioList.Add(newAudioSource);
        }

        protected int NextAudioIndex
        {
            // Wraps around the list; with a single source the next index is 0, the current source
            // itself.
            get { return (_currentAudioIdx + 1) % _audioList.Count; }
        }

        public AudioSource Audio
        {
            get
            {
                Initialize();
                return _audioList[_currentAudioIdx];
            }
        }

        protected AudioSource NextAudio
        {
            get { return _audioList[NextAudioIndex]; }
        }

        protected List<AudioSource> AudioList
        {
            get { return _audioList; }
        }

        protected void MoveToNextAudio()
        {
            _currentAudioIdx = NextAudioIndex;
        }

        protected void ApplyVolume()
        {
            Initialize();

            foreach (AudioSource audio in _audioList)
            {
                audio.SetLoudness(_currentVolume);
            }
        }

        public void CrossFade(AudioClip clip, float time)
        {
            Initialize();

            // A crossfade needs two separate sources, because with one the next source would be
            // the current source.
            if (_audioList.Count < 2)
            {
                AddAudioSource();
            }

            NextAudio.clip = clip;
            NextAudio.loop = true;
            NextAudio.volume = 0;
            NextAudio.mute = false;
            NextAudio.Play();

            StartCoroutine(CrossFadeRoutine(time));
        }

        public void FadeOut(float time)
        {
            // Tweens raw linear volume, not loudness, to 0 with cubic easing. Audio is read again
            // on every step, so the tween follows whichever source is current at that step.
            DOTween.To(() => Audio.volume, (x) => { Audio.volume = x; }, 0, time)
                   .SetEase(Ease.InOutCubic);
        }

        public void PlayLoop(AudioClip clip)
        {
            PlayLoop(clip, _currentVolume);
        }

        public void PlayLoop(AudioClip clip, float volume)
        {
            Audio.clip = clip;
            Audio.loop = true;
            Audio.mute = false;
            Audio.SetLoudness(volume);

            // Silences the other source, for example one still holding the clip from an earlier
            // crossfade.
            if (_audioList.Count > 1)
            {
                NextAudio.mute = true;
            }

            Audio.Play();
        }

        public float Volume
        {
            set { _currentVolume = value; }
            get { return _currentVolume; }
        }

        private IEnumerator CrossFadeRoutine(float time)
        {
            _timeElapsed = 0;

            // The fade target is the current source's linear volume at the start, and the incoming
            // source rises to it.
            float dstVolume = Audio.volume;

            while (true)
            {
                _timeElapsed += Time.deltaTime;
                if (_timeElapsed < time)
                {
                    // With time 2 and 0.5 seconds elapsed, the next source plays at 25% of the
                    // target and the current one at 75%.
                    NextAudio.volume = Mathf.Lerp(0, dstVolume, _timeElapsed / time);
                    Audio.volume = Mathf.Lerp(dstVolume, 0, _timeElapsed / time);
                    yield return null;
                }
                else
                {
                    // Once elapsed time reaches the duration, the old source is muted and stopped,
                    // and the faded-in source becomes current.
                    Audio.mute = true;
                    Audio.Stop();
                    MoveToNextAudio();
                    break;
                }
            }
        }

        protected bool IsInitialized
        {
            get { return _initialized; }
        }
    }
}
