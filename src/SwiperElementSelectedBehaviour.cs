/*
 * Generic base that reads component T from the selected GameObject on each swiper selection, or
 * when the window opens. It stores the result in _selected and passes it to the overridable
 * Refresh.
 */
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex
{
	public class SwiperElementSelectedBehaviour<T> : MonoBehaviour
	{
		public HorizontalSwiper swiper;
		public Window window;
		
		protected T _selected;

		protected virtual void Awake()
		{
			// window is optional: without it there is no default selection on open, only swiper
			// selections.
			if (window != null)
			{
				window.Opened.Add(DefaultSelected);
			}

			swiper.GameObjectSelected.Add(ElementSelected);
		}

		protected virtual void Refresh(T selected)
		{
		}

		private void ElementSelected(GameObject go)
		{
			// GetComponent gives null when the object lacks T, and Refresh receives that null.
			_selected = go.GetComponent<T>();
			Refresh(_selected);
		}

		protected virtual void DefaultSelected()
		{
			ElementSelected(swiper.GetCurrentlySelectedObject());
		}
	}
}
