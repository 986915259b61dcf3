/*
 * Keeps an Image fill at the fraction of skins unlocked. It computes the fill when injected and
 * again after every Unlocked event, and destroys its listener entity when this object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex
{
	public class SkinsProgressBehaviour : MonoBehaviour, IUnlockedListener
	{
		[Zenject.Inject] private readonly SkinsService _skinsService;
		private Image _image;
		private MetaEntity _listenerEntity;

		[Zenject.Inject]
		public void Init(Contexts contexts)
		{
			_listenerEntity = contexts.meta.CreateEntity();
			_listenerEntity.AddUnlockedListener(this);

			_image = GetComponent<Image>();
			SetFill();
		}

		private void OnDestroy()
		{
			// isEnabled is checked so an entity the context already destroyed is not destroyed
			// twice.
			if (_listenerEntity != null && _listenerEntity.isEnabled)
			{
				_listenerEntity.Destroy();
				_listenerEntity = null;
			}
		}

		public void OnUnlocked(MetaEntity entity)
		{
			SetFill();
		}

		private void SetFill()
		{
			// The float cast avoids integer division: 3 of 12 unlocked gives 0.25 instead of 0.
			_image.fillAmount = (float)_skinsService.UnlockedSkinsCount() / _skinsService.TotalSkinsCount();
		}
	}
}
