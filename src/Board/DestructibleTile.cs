/*
 * Tile type that adds a destructible type on creation and can roll a pickup from its weighted loot
 * table.
 */
using System.Collections.Generic;
using Zalvevex.Effect.Pickup;
using UnityEngine;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Tiles/Destructible Tile")]
    public class DestructibleTile : BasicTile
    {
        public bool swingSword = false;
        public BasicDestructible destructible;
        public List<PickupLootChance> lootTable;

        public override void Create(TilesEntity entity)
        {
            base.Create(entity);
            entity.AddDestructibleType(destructible);
        }

        public Pickup GetRandomLoot()
        {
            float totalChance = 0f;
            foreach (var option in lootTable)
            {
                totalChance += option.lootWeight;
            }

            // Roulette pick: weights 1 and 3 total 4, so a point from 0 to 1 returns the first
            // pickup and above 1 up to 4 the second. An empty table totals 0 and falls through to
            // null.
            var randomPoint = Random.Range(0, totalChance);
            var currentChance = 0f;

            foreach (var option in lootTable)
            {
                currentChance += option.lootWeight;
                if (randomPoint <= currentChance)
                {
                    return option.pickup;
                }
            }

            return null;
        }
    }
}
