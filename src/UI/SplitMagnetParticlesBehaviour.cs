/*
 * Places the particle system at a start position given in local space and starts emitting after
 * startDelay through a reusable paused sequence. For _duration seconds it then steers every live
 * particle toward the end position and kills particles that come near the target's height. The
 * finish callback fires when the steering time ends, not when the last particle dies. A new Play
 * stops earlier steering and restarts the sequence.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(ParticleSystem))]
    public class SplitMagnetParticlesBehaviour : UIEffectBehaviour
    {
        public float startDelay = 0.3f;
        public float _duration;
        public float _fadeDistance;
        public float _killDistance;
        public float _startDelay;
        public float _magnetPull;

        private Vector3 _endPosition;
        private ParticleSystem _particleSystem;
        private Transform _particleSystemTransform;
        private Sequence _sequence;
        private ParticleSystem.Particle[] _particles;

        private Action _onFinishedCallback;
        private UnityEngine.Coroutine _moveCoroutine;

        public void Play(Vector3 startPosition, Vector3 endPosition, Action onFinishedCallback = null)
        {
            _endPosition = endPosition;
            _onFinishedCallback = onFinishedCallback;
            Show(startPosition);
        }

        private void Awake()
        {
            _particleSystem = GetComponent<ParticleSystem>();
            _particleSystemTransform = _particleSystem.transform;
            // The buffer holds at least 15 particles, and the coroutine grows it when more are
            // alive.
            _particles = new ParticleSystem.Particle[Mathf.Max(15, _particleSystem.particleCount)];
            CreateSequence();
        }

        private void CreateSequence()
        {
            _sequence = DOTween.Sequence();
            _sequence.InsertCallback(startDelay, EmitParticles);
            _sequence.Pause();
            _sequence.SetAutoKill(false);
        }

        private void EmitParticles()
        {
            _particleSystem.Play();
            DoMove(_particleSystemTransform.position);
        }

        private void Show(Vector3 startPosition)
        {
            _sequence?.Pause();
            if (_moveCoroutine != null) StopCoroutine(_moveCoroutine);
            _particleSystemTransform.localPosition = startPosition;
            _sequence.Restart(true);
        }

        public void DoMove(Vector3 start)
        {
            if (_moveCoroutine != null) StopCoroutine(_moveCoroutine);
            _moveCoroutine = StartCoroutine(Coroutine());
        }

        IEnumerator Coroutine()
        {
            var startTime = Time.time;

            while (startTime + _duration > Time.time)
            {
                if (_particleSystem.particleCount > _particles.Length)
                {
                    _particles = new ParticleSystem.Particle[_particleSystem.particleCount];
                }

                int count = _particleSystem.GetParticles(_particles);

                for (int i = 0; i < count; ++i)
                {
                    // A particle is left alone until it has lived longer than _startDelay,
                    // measured as startLifetimeMultiplier minus remaining lifetime. With a
                    // lifetime of 2 and _startDelay of 0.5, the pull starts once remaining
                    // lifetime drops below 1.5.
                    Vector3 direction = (_particleSystem.main.startLifetimeMultiplier - _particles[i].remainingLifetime > _startDelay ? (_endPosition - _particles[i].position) : Vector3.zero);
                    // Only vertical distance to the target is used for killing and for pull
                    // strength.
                    float distanceToTarget = _endPosition.y - _particles[i].position.y;
                    var color = _particles[i].GetCurrentColor(_particleSystem);
                    color.a = (byte)Mathf.Lerp(0f, 255f, Mathf.InverseLerp(_killDistance, _fadeDistance, distanceToTarget));
                    if (distanceToTarget < _killDistance)
                    {
                        // Zero remaining lifetime makes the system remove the particle after
                        // SetParticles.
                        _particles[i].remainingLifetime = 0;
                    }

                    // Dividing by the vertical distance makes the pull stronger as the particle
                    // gets closer; _magnetPull and deltaTime scale it per frame.
                    _particles[i].velocity += (direction / distanceToTarget) * _magnetPull * Time.deltaTime;
                }

                _particleSystem.SetParticles(_particles, count);

                yield return null;
            }

            _onFinishedCallback?.Invoke();
        }
    }
}
