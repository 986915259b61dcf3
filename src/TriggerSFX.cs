/*
 * Asset callback that plays the inspector-assigned audio clip through the injected SfxService each
 * time it is invoked.
 */
using Zalvevex.Common;
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Callbacks/TriggerSFX")]
    public class TriggerSFX : Callback
    {
        public AudioClip clip;
        SfxService _sfxService;

        [Inject]
        void Init(SfxService sfxService)
        {
            _sfxService = sfxService;
        }

        public override void Invoke()
        {
            _sfxService.PlayClip(clip);
        }
    }
}
