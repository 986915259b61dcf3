/*
 * Spawns the skin's preview model from the object pool as a child of this transform at Init. It
 * places the model at set local offsets, scale and rotation, then applies lock-state materials
 * through the linked IsUnlockedBehaviour. Finally it initialises every PreviewColoredSkinBehaviour
 * inside the new model. Entity updates do not respawn the model.
 */
using Zalvevex;
using Zalvevex.Common;
using UnityEngine;

namespace Zalvevex
{
	public class SkinModelBehaviour : SkinViewElementBehaviour
	{
		[Zenject.Inject]private readonly Zalvevex.Common.ObjectPoolService _poolService;
		
		public float skinModelYOffset = -43f;
		public float skinModelZOffset = -30f;
		/// <summary>
		/// The same value is used on all three axes, so scaling is uniform.
		/// </summary>
		public float modelScale = 80f;
		public Vector3 rotation;
		public IsUnlockedBehaviour unlockedBehaviour;
		
		private PreviewColoredSkinBehaviour[] _previewColoredBehaviours;

		public override void Init(MetaEntity metaEntity)
		{
			base.Init(metaEntity);
			SetModel(_skinEntity.skin.config.preview);
		}

		/// <summary>
		/// The base is not called, so the model and _skinEntity stay as set in Init.
		/// </summary>
		public override void UpdateEntity(MetaEntity skinEntity)
		{
		}

		private void SetModel(GameObject preview)
		{
			var previewInstance = _poolService.Create(preview);
			var previewTransform = previewInstance.transform;
			// false keeps the instance's local transform values instead of preserving its world
			// position.
			previewTransform.SetParent(this.transform, false);
			previewTransform.localRotation = Quaternion.Euler(rotation);
			previewTransform.localScale = new Vector3(modelScale, modelScale, modelScale);
			// The instance keeps its own local x while y and z are overridden; with the defaults
			// it sits at y -43 and z -30.
			previewTransform.localPosition = new Vector3(previewTransform.localPosition.x, skinModelYOffset, skinModelZOffset);
			// Runs after parenting, so the new model's renderers are already in the hierarchy when
			// materials are applied.
			InitializeUnlockedMaterials();
			InitializePreviewColors(previewTransform);
		}

		public void ClearChildren()
		{
			// Every child of this transform goes back to the pool, spawned previews included.
			foreach (Transform t in this.transform)
			{
				_poolService.Destroy(t.gameObject);
			}
		}

		private void InitializeUnlockedMaterials()
		{
			unlockedBehaviour.SetMaterial();
		}

		private void InitializePreviewColors(Transform t)
		{
			_previewColoredBehaviours = t.GetComponentsInChildren<PreviewColoredSkinBehaviour>(true);

			foreach (var behaviour in _previewColoredBehaviours)
			{
				behaviour.Init(_skinEntity);
			}
		}
	}
}
