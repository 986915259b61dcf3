/*
 * When this object is disabled, it spawns a pooled particle effect and plays a sound at its
 * entity's position. It does so only if a core entity is found for its actor. The entity must also
 * still have velocity over a tile that is neither falling nor flagged for destruction.
 */
using Zalvevex.Effect;
using UnityEngine;
using Zenject;

public class DestroyProjectileParticle : MonoBehaviour {
	public GameObject _particlesPrefab;
	public AudioClip _destroySound;

	[Inject]
	readonly Zalvevex.Common.ComponentCache _componentCache;
	[Inject]
	readonly Contexts _contexts;
	[Inject]
	readonly Zalvevex.Board.TilePositionIndex _tilePositionIndex;
	[Inject]
	readonly Zalvevex.Common.ObjectPoolService _objectPoolService;
	[Inject]
	readonly Zalvevex.Sound.SfxService _sfxService;

	void OnDisable() {
		var ent = _contexts.core.GetEntityWithActor(_componentCache.GetComponent<Zalvevex.Actor.ActorBehaviour>(gameObject));

		if (ent == null) {
			return;
		}

		//Avoid needless particles
		var tile = _tilePositionIndex.Get(ent.position.value);
		// The particles are skipped in four cases: no tile lies under the entity's position, the
		// tile is falling, the tile is flagged for destruction, or the entity has no velocity.
		if (tile == null || tile.isFalling || tile.flagDestroy || !ent.hasVelocity) {
			return;
		}

		if (_particlesPrefab != null) {
			var particlesObject = _objectPoolService.Create(_particlesPrefab, ent.position.value, Quaternion.identity);
			_componentCache.GetComponent<Zalvevex.Common.ParticleSystemPooled>(particlesObject).Play(2.0f);

			// The sound is tied to the prefab check, so with no particle prefab assigned nothing
			// plays at all.
			_sfxService.PlayClip(_destroySound);
		}
	}
}
