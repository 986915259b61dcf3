/*
 * When the base class creates its object, converts the cached PlayerSkin to a meta entity. It then
 * calls Init with that entity on every ISkinPreviewElement under this GameObject, inactive ones
 * included.
 */
using Zalvevex;
using UnityEngine;

namespace Zalvevex.UI.Carousel
{
	public class SkinCarouselElement : CarouselElement
	{
		private Contexts _contexts;
		private SkinsService _skinsService;
		private GameObject _gameObject;

		[Zenject.Inject]
		private void Init(Contexts contexts, SkinsService skinsService)
		{
			_contexts = contexts;
			_skinsService = skinsService;

			// Set during injection, so CreateObject relies on injection having happened first.
			_gameObject = this.gameObject;
		}

		protected override void Refresh()
		{
		}
		
		private void InitializeElement(GameObject skinObj, MetaEntity skinEntity)
		{
			var elements = skinObj.GetComponentsInChildren<ISkinPreviewElement>(true);
			foreach (var el in elements)
			{
				el.Init(skinEntity);
			}
		}

		protected override void CreateObject(ScriptableObject data)
		{
			// The data argument is not read; the skin comes from DataCache, which must already
			// hold a PlayerSkin when CreateObject runs.
			var skin = DataCache as PlayerSkin;
			
			InitializeElement(_gameObject, _skinsService.Skin2Entity(skin));
		}
	}
}
