/*
 * Spawns a pooled effect at each point where damage of its configured type is neutralized. During
 * injection it registers itself as a neutralize-damage view in the ui context and as a game-state
 * listener in meta. It then checks that the prefab carries an IDamageNeutralizer and prewarms
 * three copies. Each spawned object stays in spawnedObjects until the effect's Show callback
 * returns it to the pool.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat
{
    public class NeutralizeDamageBehaviour : MonoBehaviour, IDamageNeutralizeView, IGameStateListener
    {
        public DamageType _damageType;

        public GameObject _neutralizationObjectPrefab;

        [Inject] private readonly ObjectPoolService _objectPool;
        [Inject] private readonly ComponentCache _componentCache;

        /// <summary>
        /// Effects currently on screen; each entry is removed by its own Show callback.
        /// </summary>
        private List<GameObject> spawnedObjects;
        
        [Inject]
        private void Init(Contexts contexts)
        {
            contexts.ui.CreateEntity().AddNeutralizeDamageView(this);
            contexts.meta.CreateEntity().AddGameStateListener(this);

            spawnedObjects = new List<GameObject>();

            // Fails at injection time rather than on the first hit; the view registrations above
            // are already made when this throws.
            if (_neutralizationObjectPrefab == null || _neutralizationObjectPrefab.GetComponent<IDamageNeutralizer>() == null)
            {
                throw new Exception("NeutralizeDamageBehaviour - Unassigned or invalid IDamageNeutralizer!");
            }
            
            _objectPool.Prewarm(_neutralizationObjectPrefab, 3);
        }
        
        public void DamageNeutralized(DamageType damageType, Vector3 position)
        {
            // Calls for other damage types are ignored.
            if (_damageType != damageType)
            {
                return;
            }

            var spawnedObject = _objectPool.Create(_neutralizationObjectPrefab, position, transform.rotation);
            spawnedObjects.Add(spawnedObject);
            // The callback captures this spawnedObject, so each effect returns only its own
            // instance once its hide tween ends.
            _componentCache.GetComponent<IDamageNeutralizer>(spawnedObject).Show(() =>
            {
                _objectPool.Destroy(spawnedObject);
                spawnedObjects.Remove(spawnedObject);
            });
        }

        public void StateChanged(GameState prev, GameState current)
        {
        }
    }
}
