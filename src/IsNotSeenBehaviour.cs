/*
 * Mirrors the NotSeen flag of one skin entity as this GameObject's active state. It sets the state
 * at Init and again whenever that flag is added to or removed from the same entity.
 */
using UnityEngine;

namespace Zalvevex
{
	public class IsNotSeenBehaviour : SkinViewElementBehaviour , INotSeenListener, INotSeenRemovedListener
	{
		[Zenject.Inject]private readonly Contexts _contexts;
		private GameObject _goCache;
		
		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);
			
			// Two listener entities are created: one for the flag being added and one for it being
			// removed.
			_contexts.meta.CreateEntity().AddNotSeenListener(this);
			_contexts.meta.CreateEntity().AddNotSeenRemovedListener(this);
			_goCache = this.gameObject;
			SetVisibility(skinEntity);
		}

		public void OnNotSeen(MetaEntity entity)
		{
			if (IsThisSkin(entity))
			{
				SetVisibility(entity);
			}
		}

		private void SetVisibility(MetaEntity entity)
		{ 
			this.gameObject.SetActive(entity.isNotSeen);
		}

		private bool IsThisSkin(MetaEntity entity)
		{
			// Reference comparison is needed because the events fire for any meta entity, and only
			// the bound one may change visibility.
			return ReferenceEquals(entity, _skinEntity);
		}

		public void OnNotSeenRemoved(MetaEntity entity)
		{
			if (IsThisSkin(entity))
			{
				SetVisibility(entity);
			}
		}
	}
}
