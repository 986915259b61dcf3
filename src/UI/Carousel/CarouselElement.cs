/*
 * Base for carousel items that build a 3D object from ScriptableObject data and grey it out when
 * locked. SetData creates the object, collects the materials of its renderers and calls Refresh.
 * Subclasses use SetUnlockedMaterial in Refresh to swap those materials between the normal and
 * greyscale shaders.
 */
using System.Collections.Generic;
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.UI.Carousel
{
	public abstract class CarouselElement : ScrolledListElement<ScriptableObject> 
	{
		public Vector3 rotation = new Vector3(0, 180, 0);

		[Range(0,1)]
		public float grayscaleIntensity = 0.8f;

		public Shader grayScaleShader;
		public Shader normalShader;
		public Renderer ignoredRenderer;

		protected Vector3 _zero = Vector3.zero;
		private List<Material> _mats;
		private int _propertyId;

		public override void SetData (ScriptableObject data, Transform parentTransform)
		{
			// The property ID must be set before Refresh runs, because SetUnlockedMaterial uses
			// it.
			_propertyId = Shader.PropertyToID("_GSF");
			base.SetData (data, parentTransform);
			// A fresh list on each SetData call keeps materials from earlier data out of later
			// shader swaps.
			_mats = new List<Material>(5);
			CreateObject(data);
			CacheMaterials(_transform);
			Refresh();
		}

		protected abstract void Refresh();
		protected abstract void CreateObject(ScriptableObject data);

		protected void SetUnlockedMaterial(bool isUnlocked)
		{
			foreach (Material mat in _mats)
			{
				mat.shader = isUnlocked ? normalShader : grayScaleShader;
				// The greyscale amount is set only when locked, because the normal shader does not
				// read it.
				if (!isUnlocked)
				{
					mat.SetFloat(_propertyId, grayscaleIntensity);
				}
			}
		}

		protected void CacheMaterials(Transform t)
		{
			// Searches from _transform, set by the base SetData, so CreateObject must have
			// parented the new object there.
			var renderers = _transform.GetComponentsInChildren<Renderer>();
			foreach (Renderer rendererCurr in renderers)
			{
				// Reading Renderer.material gives this renderer its own material instance, so
				// shader swaps do not alter the shared asset.
				var mat = rendererCurr.material;
				var isParticle = rendererCurr.GetComponent<ParticleSystem>() != null;
				
				// Particle renderers, the ignored renderer and repeated materials are left out of
				// shader swaps.
				if (!_mats.Contains(mat) && !isParticle)
				{
					if (ignoredRenderer == null || rendererCurr != ignoredRenderer)
					{
						_mats.Add(mat);
					}
				}
			}
		}
	}
}
