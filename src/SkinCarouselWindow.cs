/*
 * Fills the horizontal swiper with every configured skin at Awake. Each time the window opens, it
 * centres the swiper on the element whose skin is currently equipped.
 */
using System.Linq;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex
{
	[RequireComponent(typeof(Window))]
	public class SkinCarouselWindow : MonoBehaviour
	{
		[Zenject.Inject] private readonly SkinListConfig _skinConfig;
		[Zenject.Inject] private readonly SkinsService _skinService;
		[Zenject.Inject] private readonly PlayerConfig _playerConfig;
		
		public HorizontalSwiper swiper;
		
		private Window _window;

		private void Awake()
		{
			_window = GetComponent<Window>();
			_window.Opened.Add(Opened);
			// The skins are cast to ScriptableObject because the swiper takes that list type.
			swiper.PopulateContainer(_skinConfig.skins.Cast<ScriptableObject>().ToList());
		}

		private void Opened()
		{
			var allObjects = swiper.GetAllObjects();
			// The loop does not stop at a match, so every element is checked on each open.
			foreach (var obj in allObjects)
			{
				var data = obj.GetComponent<Zalvevex.UI.Carousel.CarouselElement>().DataCache;
				
				if (_skinService.IsEquipped((PlayerSkin) data))
				{
					swiper.CenterSwiperOnObject(obj, true);
				}
			}
		}
	}
}
