/*
 * Hooks the element's Button so a click marks the skin as seen through SkinsService.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Zalvevex
{
	[RequireComponent(typeof(UnityEngine.UI.Button))]
	public class SetAsSeenButtonBehaviour : SkinViewElementBehaviour
	{
		[Zenject.Inject]private readonly SkinsService _skinService; 
		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);
			GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ButtonClicked);
		}

		private void ButtonClicked()
		{
			// This only happens when the skin is both unlocked and still flagged NotSeen; any
			// other click does nothing.
			if (!_skinEntity.isUnlocked || !_skinEntity.isNotSeen)
				return;

			_skinService.SetSkinAsSeen(_skinEntity);
		}
	}
}
