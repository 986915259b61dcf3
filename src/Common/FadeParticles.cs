/*
 * Fades the live particles of this object's particle system to transparent. FadeOut stops emission
 * and sizes a reusable buffer. A coroutine then waits the start delay and, each frame until the
 * fade time ends, lowers every particle's alpha and writes the particles back. The particle system
 * must be on the same object, and Awake must run before FadeOut.
 */
using System.Collections;
using UnityEngine;

namespace Zalvevex.Common
{
    public class FadeParticles : MonoBehaviour
    {
        [SerializeField] protected float _fadeTime;
        [SerializeField] protected float _startDelay;

        private ParticleSystem _particleSystem;
        private ParticleSystem.Particle[] _particles;
        private Color32[] _colors;

        public FadeParticles()
        {
        }

        private void Awake()
        {
            _particleSystem = GetComponent<ParticleSystem>();
        }

        public void FadeOut()
        {
            // StartCoroutine cannot run on an inactive object, so the call returns without
            // stopping the system.
            if (gameObject.activeInHierarchy == false)
            {
                return;
            }
            _particleSystem.Stop();
            // The buffers grow only when too small and are reused by later fades.
            if (_particles == null || _particles.Length < _particleSystem.particleCount)
            {
                _particles = new ParticleSystem.Particle[_particleSystem.particleCount];
                _colors = new Color32[_particles.Length];
            }
            for (int i = 0; i < _particleSystem.particleCount; i++)
            {
                _colors[i] = _particles[i].GetCurrentColor(_particleSystem);
            }
            StartCoroutine(FadeOutCoroutine());
        }

        private IEnumerator FadeOutCoroutine()
        {
            yield return new WaitForSeconds(_startDelay);
    
            float startTime = Time.time;
            float dstTime = startTime + _fadeTime;
            // The loop runs only while the end time is ahead, so a fade time of zero leaves the
            // particles untouched.
            while (dstTime > Time.time)
            {
                int count = _particleSystem.GetParticles(_particles);
                for (int i = 0; i < count; i++)
                {
                    Color32 dstColor = _particles[i].GetCurrentColor(_particleSystem);
                    dstColor.a = 0;
                    // Blends the particle's current color toward the same color with zero alpha,
                    // by the fraction of the fade elapsed. Because the current color is read again
                    // each frame, alpha drops faster than linearly: alpha 200 at fraction 0.5
                    // becomes 100, and the next frame starts from that.
                    Color32 color = Color32.Lerp(_particles[i].GetCurrentColor(_particleSystem),
                                                 dstColor,
                                                 Mathf.InverseLerp(startTime, dstTime, Time.time));
                    _particles[i].startColor = color;
                }
                // Only the count returned by GetParticles is written back, so stale buffer entries
                // past it are ignored.
                _particleSystem.SetParticles(_particles, count);
                yield return null;
            }
        }
    }
}
