/*
 * Turns the swiper component and its camera's GameObject on when the Window on this object opens
 * and off when it closes.
 */
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.UI.Carousel
{
	[RequireComponent(typeof(Window))]
	public class CarouselCameraBehaviour : MonoBehaviour
	{
		public HorizontalSwiper swiper;

		private Window _window;

		void Awake()
		{
			_window = GetComponent<Window>();
			_window.Closed.Add(Close);
			_window.Opened.Add(Open);
		}

		private void Open()
		{
			EnableSwiperCamera(true);
		}

		public void Close()
		{
			EnableSwiperCamera(false);
		}

		private void EnableSwiperCamera(bool isEnabled)
		{
			// Without a swiper assigned, opening and closing the window do nothing.
			if (swiper != null)
			{
				swiper.enabled = isEnabled;
				swiper.assosiatedCamera.gameObject.SetActive(isEnabled);
			}
		}
	}
}
