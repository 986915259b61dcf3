/*
 * Swaps the preview mesh materials between unlocked and locked variants. SetMaterial runs when
 * SkinModelBehaviour spawns the model and again when this element's own skin entity gets an
 * Unlocked event.
 */
using UnityEngine;

namespace Zalvevex
{
	public class IsUnlockedBehaviour : SkinViewElementBehaviour, IUnlockedListener
	{
		[Zenject.Inject]private readonly Contexts _contexts;
		[Zenject.Inject]private readonly SkinsService _skinsService;
		[Zenject.Inject]private readonly MaterialsSet _materialsSet;
		
		private MeshRenderer[] _meshRenderers;

		public override void Init(MetaEntity skinEntity)
		{
			base.Init(skinEntity);

			_contexts.meta.CreateEntity().AddUnlockedListener(this);
		}

		/// <summary>
		/// Left empty, so the base is not called and _skinEntity stays the entity passed to Init.
		/// </summary>
		public override void UpdateEntity(MetaEntity skinEntity)
		{
		}
		
		public void SetMaterial()
		{
			// Renderers are looked up lazily, inactive children included, so a model spawned after
			// Init is found; the lookup repeats while none are cached.
			if (_meshRenderers == null || _meshRenderers.Length <= 0)
				_meshRenderers = GetComponentsInChildren<MeshRenderer>(true);
			
			_meshRenderers[0].sharedMaterial = _skinEntity.isUnlocked 
				? _materialsSet.playerLight 
				: _materialsSet.lockedSkin;

			// The first renderer gets the light material and a second renderer, if present, gets
			// the dark one. Locked skins use lockedSkin on both, and renderers past the second are
			// untouched.
			if (_meshRenderers.Length <= 1) return;
			_meshRenderers[1].sharedMaterial = _skinEntity.isUnlocked 
				? _materialsSet.playerDark 
				: _materialsSet.lockedSkin;
		}
		
		public void OnUnlocked(MetaEntity skinEntity)
		{
			if (ReferenceEquals(skinEntity, _skinEntity))
			{
				SetMaterial();
			}
		}
	}
}
