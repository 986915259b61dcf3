/*
 * Plays the assigned clip through the injected SfxService each time the HorizontalSwiper on the
 * same object raises SwiperMoved; it subscribes once in Awake.
 */
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(HorizontalSwiper))]
    public class HorizontalSwiperSoundsController : MonoBehaviour
    {
        public AudioClip swipedSound;
        
        [Inject] private readonly SfxService _sfxService;

        private void Awake()
        {
            GetComponent<HorizontalSwiper>().SwiperMoved.Add(PlaySound);
        }

        private void PlaySound()
        {
            _sfxService.PlayClip(swipedSound);
        }
    }
}
