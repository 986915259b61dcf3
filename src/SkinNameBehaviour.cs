/*
 * Shows the localized name of the bound skin in the TextMeshProUGUI on this GameObject. The skin
 * config's name is the localization key, and the text refreshes at Init and on each entity update.
 */
using TMPro;
using UnityEngine;
using Zalvevex.Common;

namespace Zalvevex
{
	public class SkinNameBehaviour : SkinViewElementBehaviour
	{
		[Zenject.Inject]private readonly LocalizationService _localizationService;
		private TextMeshProUGUI _label;
		
		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);
			// Cached only here, so UpdateEntity relies on Init having run first.
			_label = GetComponent<TextMeshProUGUI>();
			SetName();
		}

		public override void UpdateEntity(MetaEntity skinEntity)
		{
			base.UpdateEntity(skinEntity);
			SetName();
		}

		private void SetName()
		{
			var text = _localizationService.GetLocalizedText(_skinEntity.skin.config.name);
			_label.SetText(text);
		}
	}
}
