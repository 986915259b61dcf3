/*
 * Hides a visual object and plays an optional particle effect and sound when Destruct is called.
 * Each time the component is enabled, the object is shown again, so a reused instance starts
 * visible.
 */
namespace Zalvevex.Board
{
    using Sound;
    using UnityEngine;
    using Zenject;

    public class DestructibleViewBehaviour : MonoBehaviour, IDestructible
    {
        public GameObject destroyableObject;
        public ParticleSystem particleToFire;
        public AudioClip soundToPlay;

        [Inject]
        private readonly SfxService _sfxService;

        private void OnEnable()
        {
            if (destroyableObject != null)
                destroyableObject.SetActive(true);
        }

        public void Destruct()
        {
            if (destroyableObject != null)
                destroyableObject.SetActive(false);

            if (particleToFire != null)
                particleToFire.Play();

            if (soundToPlay != null)
                _sfxService.PlayClip(soundToPlay);
        }
    }
}
