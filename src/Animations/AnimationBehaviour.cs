using UnityEngine;

namespace Zalvevex.Animations
{
	/// <summary>
	/// Base of the views that animate one entity; SetEntity tells them which.
	/// </summary>
	public abstract class AnimationBehaviour<TEntity> : MonoBehaviour
	{
		protected TEntity _myEntity;

		public virtual void SetEntity(TEntity entity)
		{
			_myEntity = entity;
		}
	}
}
