/*
 * Plays the assigned clip through the injected SfxService each time the Window on this object
 * raises Closed; Awake needs that Window present.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class CloseWindowSound : MonoBehaviour
    {
        public AudioClip clip;

        [Inject] private readonly SfxService _sfxService;

        private void Awake()
        {
            GetComponent<Window>().Closed.Add(PlaySound);
        }

        public void PlaySound()
        {
            // With no injected service, closing stays silent.
            if (_sfxService != null)
                _sfxService.PlayClip(clip);
        }
    }
}
