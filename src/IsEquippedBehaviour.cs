/*
 * Shows or hides this GameObject depending on whether the player's equipped skin matches this
 * skin's config. It re-checks at Init, on each entity update and on every change-skin request.
 */
using UnityEngine;

namespace Zalvevex
{
	public class IsEquippedBehaviour : SkinViewElementBehaviour, IChangeSkinRequestListener
	{
		public bool enable;

		[Zenject.Inject]private readonly Contexts _contexts;
		private GameObject _goCache;
		
		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);

			// A fresh requests entity carries the listener, so each change-skin request calls
			// OnChangeSkinRequest.
			_contexts.requests.CreateEntity().AddChangeSkinRequestListener(this);
			_goCache = this.gameObject;
			SetVisibility();
		}

		public override void UpdateEntity(MetaEntity skinEntity)
		{
			base.UpdateEntity(skinEntity);
			SetVisibility();
		}

		public void OnChangeSkinRequest(RequestsEntity entity, PlayerSkin skin)
		{
			SetVisibility();
		}

		private void SetVisibility()
		{
			var isEquipped = _contexts.core.playerEntity.currentEquippedSkin.value == _skinEntity.skin.config;	
			// With enable true the object shows only for the equipped skin; with enable false it
			// shows for every other skin.
			_goCache.SetActive(isEquipped == enable);
		}
	}
}
