using System.Collections.Generic;
using Entitas;
using Zalvevex.Combat;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    /// <summary>
    /// Counterpart of SpawnPickupOnChildSystem: creates the enemy the tileset places on this cell.
    /// A Weaker enemy gets the player's colour (it can be killed), a Stronger one the other
    /// colour, and a Config one follows the level's non-defeatable chance like SpawnEnemySystem.
    /// </summary>
    public class SpawnEnemyOnChildSystem : ReactiveSystem<TilesEntity>
    {
        [Inject] private readonly DamageType _defaultDamageType;

        private readonly Contexts _contexts;

        public SpawnEnemyOnChildSystem(Contexts contexts) : base(contexts.tiles)
        {
            _contexts = contexts;
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TilesetChild);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasTilesetChild && !entity.flagDontSpawn;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tileEntity in entities)
            {
                AddEnemy(tileEntity);
            }
        }

        private void AddEnemy(TilesEntity tileEntity)
        {
            var comp = tileEntity.tilesetChild;
            var enemy = comp.parent.tilesetInstance.tileset.GetEnemy(comp.localPos, out var strength);
            if (enemy == null)
            {
                return;
            }

            var playerAlignment = _contexts.core.playerEntity.colorAlignment.value;
            var defeatable = strength == EnemyStrength.Weaker ||
                             strength == EnemyStrength.Config &&
                             Random.value > _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel.SpawnChanceNonDefeatable;

            var enemyEntity = _contexts.core.CreateEntity();
            enemyEntity.AddDamageType(_defaultDamageType);
            enemyEntity.AddColorAlignment(defeatable ? playerAlignment : Mathf.Abs(playerAlignment - 1));
            enemy.Create(enemyEntity, tileEntity.position.value, true);

            tileEntity.flagDontSpawn = true;
        }
    }
}
