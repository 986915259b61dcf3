/*
 * Spawns a pooled instance of a prefab for an entity, attaches the instance's IActor to the entity
 * when the instance has one, and then removes the entity's prefab component if it is present.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Actor
{
    public class ActorService
    {
        [Inject] private readonly ObjectPoolService _objectPool;

        [Inject] private readonly ComponentCache _componentCache;
        
        public void AddActorFromPrefab(IEntity entity, GameObject prefab)
        {
            GameObject gameObject = _objectPool.Create(prefab);
            IActor actor = _componentCache.GetComponent<IActor>(gameObject);
            if (actor != null)
            {
                // The entity is cast without a check, so it must implement IActorEntity here and
                // IPrefabEntity below, or the cast throws.
                IActorEntity actorEntity = (IActorEntity)entity;
                actorEntity.AddActor(actor);
            }

            IPrefabEntity prefabEntity = (IPrefabEntity)entity;
            if (prefabEntity.hasPrefab)
            {
                prefabEntity.RemovePrefab();
            }
        }
    }
}
