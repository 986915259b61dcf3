/*
 * Shows or hides one arrow button of a carousel and moves the swiper when it is clicked. It
 * refreshes its state whenever the swiper selects an object and whenever the parent Window opens,
 * hiding itself through its CanvasGroup.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.UI.Carousel
{
	[RequireComponent(typeof(Button))]
	[RequireComponent(typeof(CanvasGroup))]
	public class CarouselArrowBehaviour : MonoBehaviour 
	{
		public HorizontalSwiper swiper;
		public Direction direction;

		private Button _button;
		private CanvasGroup _canvasGroup;

		public enum Direction
		{
			LEFT,
			RIGHT
		}

		void Awake()
		{
			_button = GetComponent<Button>();
			_canvasGroup = GetComponent<CanvasGroup>();

			_button.onClick.AddListener(OnClick);
			// Both subscriptions need swiper set and a Window in the parents before Awake runs.
			swiper.GameObjectSelected.Add(OnGameObjectSelected);
			GetComponentInParent<Window>().Opened.Add(Refresh);
		}

		void OnClick()
		{
			if(direction == Direction.LEFT)
				swiper.MoveAllLeft();
			else if(direction == Direction.RIGHT)
				swiper.MoveAllRight();
		}

		void Refresh()
		{
			OnGameObjectSelected(swiper.currentlySelectedGameObject);
		}

		void OnGameObjectSelected(GameObject aObject)
		{
			var all = swiper.GetAllObjects();

			// With objects A, B and C, selecting A hides the RIGHT arrow and selecting C hides the
			// LEFT one. all[0] requires at least one object.
			SetButtonActive(
				(aObject != all[0] && direction == Direction.RIGHT) 
				|| (aObject != all[all.Length - 1] && direction == Direction.LEFT));
		}

		void SetButtonActive(bool isActive)
		{
			// Hiding through the CanvasGroup keeps the GameObject active, so its listeners stay
			// subscribed.
			_canvasGroup.alpha = isActive ? 1 : 0;
			_canvasGroup.blocksRaycasts = isActive;
			_canvasGroup.interactable = isActive;
		}

	}
}
