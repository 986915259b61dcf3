/*
 * Base for per-skin view parts: Init and UpdateEntity store the given entity in _skinEntity for
 * subclasses to read.
 */
using UnityEngine;

namespace Zalvevex
{
	public abstract class SkinViewElementBehaviour : MonoBehaviour, ISkinPreviewElement
	{
		protected MetaEntity _skinEntity;

		public virtual void Init(MetaEntity skinEntity)
		{
			_skinEntity = skinEntity;
		}

		public virtual void UpdateEntity(MetaEntity skinEntity)
		{
			_skinEntity = skinEntity;
		}
	}
}
