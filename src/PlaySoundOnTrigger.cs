/*
 * Subscribes to the assigned trigger in Awake. Each time it fires, the inspector-set clip plays
 * through the injected effects service.
 */
using UnityEngine;
using Zenject;
using Zalvevex.Common;
using Zalvevex.Sound;

namespace Zalvevex
{
    public class PlaySoundOnTrigger : MonoBehaviour
    {
        public AudioClip clip;
        public Trigger trigger;

        [Inject] SfxService _sfxService;

        void Awake()
        {
            trigger.Subscribe(PlaySound);
        }

        void PlaySound()
        {
            _sfxService.PlayClip(clip);
        }
    }
}
