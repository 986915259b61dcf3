/*
 * Makes the element's Button, when clicked on a locked skin, ask the nearest parent
 * SkinWindowBehaviour to show that skin's details.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Zalvevex
{
	[RequireComponent(typeof(UnityEngine.UI.Button))]
	public class OpenDetailsWindowBehaviour : SkinViewElementBehaviour
	{
		private SkinWindowBehaviour _skinWindow;
		
		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);
			GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ButtonClicked);
			_skinWindow = GetComponentInParent<SkinWindowBehaviour>();
		}

		/// <summary>
		/// The base is not called, so the entity stays the one given to Init.
		/// </summary>
		public override void UpdateEntity(MetaEntity skinEntity)
		{
		}

		private void ButtonClicked()
		{
			// Clicks on unlocked skins do nothing.
			if (_skinEntity.isUnlocked) return;
			_skinWindow.ShowDetails(_skinEntity);
		}
	}
}
