/*
 * Plays random clips from a list with a random pitch around a base value, on top of Sound's ring
 * of sources. Awake grows the ring to bufferSize sources so plays can overlap. Repeat schedules
 * clips on the audio DSP clock: each Update queues the next clip about half a delay ahead and
 * advances the ring. End plays one random end clip after the current source goes quiet.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Common
{
    public class SoundPlayer : Sound
    {
        public AudioClip[] sounds;
        public AudioClip[] alternativeSounds;
        public AudioClip[] endSounds;
        public float pitch = 1.0f;
        public float pitchVariation = 0.0f;
        public int bufferSize = 1;
        public bool playOnStart = false;

        private bool _ending;

        private float _elapsed;
        private float _waitTime;

        private bool _isRepeating;
        private double _nextClipTime;
        private double _lastClipTime;
        private double _repeatDelay;

        protected override void Awake()
        {
            base.Awake();

            // Starts at 1 because Sound already provides one source: bufferSize 3 adds two, and 0
            // or 1 adds none.
            for (int i = 1; i < bufferSize; i++)
            {
                AddAudioSource();
            }
        }

        protected override void Start()
        {
            base.Start();

            _ending = false;
            _isRepeating = false;
            if (playOnStart)
            {
                Play();
            }
        }

        private void Update()
        {
            if (_ending)
            {
                // Waits until the current source stops, then plays one end clip and clears the
                // flag. End sets the flag only when endSounds is not empty.
                if (Audio.isPlaying == false)
                {
                    PlayClip(endSounds[Random.Range(0, endSounds.Length)]);
                    _ending = false;
                }
            }

            RepeatingUpdate();

            _elapsed += Time.deltaTime;
        }

        public void RepeatingUpdate()
        {
            if (_isRepeating == false)
                return;

            double time = AudioSettings.dspTime;
            // Schedules ahead: with delay 1.0 and the next clip due at 10.0, the clip is queued
            // once dspTime passes 9.5.
            if (time + _repeatDelay*0.5f > _nextClipTime)
            {
                Audio.clip = RandomClip;
                Audio.pitch = RandomPitch;
                // PlayScheduled starts the clip at an exact DSP time. Moving to the next source
                // keeps the next scheduling from replacing this one before it plays; with a single
                // source, the same source is reused.
                Audio.PlayScheduled(_nextClipTime);
                _lastClipTime = _nextClipTime;
                _nextClipTime += _repeatDelay;

                MoveToNextAudio();
            }
        }

        public void End()
        {
            if (endSounds.Length > 0)
            {
                _ending = true;
            }
        }

        public void Play(bool oneShot = true)
        {
            var audioClip = RandomClip;
            PlayClip(audioClip, oneShot);
        }

        public void PlayDelayed(float delay)
        {
            var audioClip = RandomClip;

            Audio.clip = audioClip;
            Audio.PlayDelayed(delay);
        }

        public void Repeat(double delay, double startDelay = 0)
        {
            // A second call while repeating is ignored, so the delay cannot be changed without
            // StopRepeating first.
            if (_isRepeating)
                return;

            _isRepeating = true;
            _repeatDelay = delay;
            _nextClipTime = AudioSettings.dspTime + startDelay;

            ApplyVolume();

            // Keeps at least one delay after the last scheduled clip of an earlier run: last 10.0,
            // delay 1 and a restart giving 10.4 push the first clip to 11.4.
            if (_nextClipTime - _lastClipTime < _repeatDelay)
            {
                _nextClipTime += _repeatDelay;
            }
        }

        public void StopRepeating()
        {
            _isRepeating = false;
        }

        public void PlayAlternative()
        {
            PlayClip(alternativeSounds[UnityEngine.Random.Range(0, alternativeSounds.Length)]);
        }

        public void PlayRandomClip(List<AudioClip> audioList, bool oneShot = true)
        {
            PlayClip(audioList[Random.Range(0, audioList.Count)], oneShot);
        }

        public void PlayClip(AudioClip clip, bool oneShot = true)
        {
            PlayClip(clip, _currentVolume, oneShot);
        }

        public void PlayClip(AudioClip clip, float volume, bool oneShot = true)
        {
            PlayClip(clip, volume, RandomPitch, oneShot);
        }

        public void PlayClip(AudioClip clip, float volume, float pitch, bool oneShot = true)
        {
            // Pitch and loudness stay on the current source and carry over to later plays that do
            // not set them.
            Audio.pitch = pitch;
            Audio.SetLoudness(volume);

            if (oneShot)
            {
                // PlayOneShot layers over anything already playing, while the else branch replaces
                // the source's clip.
                Audio.PlayOneShot(clip);
            }
            else
            {
                Audio.clip = clip;
                Audio.Play();
            }
        }

        public void Stop()
        {
            Audio.Stop();
        }

        public bool IsPlaying
        {
            get { return Audio.isPlaying == true; }
        }

        protected AudioClip RandomClip
        {
            get { return sounds[Random.Range(0, sounds.Length)]; }
        }

        protected float RandomPitch
        {
            // Uniform between pitch minus variation and pitch plus variation: pitch 1.0 with
            // variation 0.1 gives 0.9 to 1.1.
            get { return pitch - pitchVariation + 2 * pitchVariation * Random.value; }
        }
    }
}
