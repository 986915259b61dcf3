/*
 * Fills a details panel for a skin whose unlock trigger is a ProgressionTrigger. A fill bar shows
 * current progress against the threshold, and a localized description is formatted with the
 * threshold value. Values refresh at Init and on each entity update. Other trigger types, or no
 * trigger, leave the panel as it was.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zalvevex.Common.GUI;

namespace Zalvevex
{
	public class SkinDetailsWindowBehaviour : SkinViewElementBehaviour
	{
		/// <summary>
		/// Appended to the trigger type's short name to build the localization key in
		/// GenerateDescription.
		/// </summary>
		private const string DescriptionLocCodeSuffix = "_descFormat"; 
		
		[Zenject.Inject]private readonly SkinsService _skinsService;
		[Zenject.Inject]private readonly Zalvevex.Common.ObjectPoolService _objectPoolService;
		[Zenject.Inject]private readonly Zalvevex.Common.LocalizationService _localizationService;
		private Transform _transformCache;

		public Window window;		
		public TextMeshProUGUI _descriptionLabel;
		public Image _progressSlider;
		

		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);
			_transformCache = transform;
			// Replaces whatever was assigned in the inspector with the Window component on this
			// same GameObject.
			window = GetComponent<Window>();
			UpdateValues();
		}

		public override void UpdateEntity(MetaEntity skinEntity)
		{
			base.UpdateEntity(skinEntity);
			UpdateValues();
		}

		public void UpdateValues()
		{
			// With no trigger there is nothing to show, so the label and fill keep their previous
			// values.
			if (_skinEntity.skin.config.unlockedOn == null) return;

			if (_skinEntity.skin.config.unlockedOn is ProgressionTrigger)
			{
				var trigger = _skinEntity.skin.config.unlockedOn as ProgressionTrigger;
				SetProgressInfo(trigger);
				SetDescription(_skinEntity, trigger.thresholdValue);
			}
		}
		
		private void SetDescription(MetaEntity skinEntity, object value)
		{
			var description = GenerateDescription(skinEntity.skin.config.unlockedOn, value);
			_descriptionLabel.SetText(description);
		}
		
		
		private void SetProgressInfo(ProgressionTrigger trigger)
		{
			// Fill is the trigger's current value divided by its threshold, so reaching the
			// threshold gives a full bar.
			_progressSlider.fillAmount = trigger.GetCurrentValue() / trigger.thresholdValue;
		}

		private string GenerateDescription(Common.Trigger trigger, object value)
		{
			// The key is the runtime type's last name segment plus the suffix. For example,
			// Zalvevex.ProgressionTrigger gives ProgressionTrigger_descFormat.
			var split = trigger.GetType().ToString().Split('.');
			var triggerName = split[split.Length - 1];
			var format = _localizationService.GetLocalizedText(triggerName + DescriptionLocCodeSuffix);
			
			// With a null value, string.Format gets no arguments, so any placeholder such as {0}
			// in the localized text would throw a FormatException.
			return value != null ? string.Format(format, value) : string.Format(format);
		}
	}
}
