/*
 * Plays a pooled particle system and, after the given number of seconds, hands its object back to
 * the injected pool service.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Common
{
    public class ParticleSystemPooled : MonoBehaviour
    {
        [Inject] private readonly ObjectPoolService _objectPoolService;

        private GameObject gameObjectCached;
        private ParticleSystem particleSystemCached;

        private void Awake()
        {
            gameObjectCached   = gameObject;
            particleSystemCached = GetComponent<ParticleSystem>();
        }

        public void Play(float duration)
        {
            particleSystemCached.Play();
            // Invoke finds the method by its string name, so renaming Disable stops the release
            // without a compile error.
            Invoke("Disable", duration);
        }

        private void Disable()
        {
            _objectPoolService.Destroy(gameObjectCached);
        }
    }
}
