/*
 * On each carousel selection, maps the selected element's PlayerSkin to its meta entity and passes
 * it to every ISkinPreviewElement under this object. The first selection calls Init and later
 * selections call UpdateEntity.
 */
using Zalvevex.UI.Carousel;

namespace Zalvevex
{
	public class SkinCarouselBehaviour : SwiperElementSelectedBehaviour<Zalvevex.UI.Carousel.CarouselElement>
	{
		[Zenject.Inject]private readonly SkinsService _skinsService;
		private ISkinPreviewElement[] elements;

		protected override void Awake()
		{
			base.Awake();
		}

		protected override void Refresh(CarouselElement selected)
		{
			var entity = _skinsService.Skin2Entity(selected.DataCache as PlayerSkin);
			
			// The children, inactive ones included, are gathered once and the same array is reused
			// on later selections.
			if (elements == null)
			{
				elements = this.GetComponentsInChildren<ISkinPreviewElement>(true);
				foreach (var el in elements)
				{
					el.Init(entity);
				}
			}
			else
			{
				foreach (var el in elements)
				{
					el.UpdateEntity(entity);
				}
			}
		}
	}
}
