/*
 * Tutorial condition that holds when the player stands exactly on its tile: the player's tile
 * coords look up the tile entity, and the two heights are compared.
 */
using Zalvevex.Conditions;
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Player Grounded Condition")]
    public class PlayerGroundedCondition : Condition
    {
        [Inject] private readonly TilePositionIndex _tilesPositionIndex;
        
        public override bool IsFulfilled()
        {
            TilesEntity tilesEntity = _tilesPositionIndex.Get(_contexts.core.playerEntity.tileCoords);
            float tileHeight = tilesEntity.position.value.y;
            // Uses exact float equality, so any vertical offset from the tile height counts as not
            // grounded.
            return _contexts.core.playerEntity.position.value.y == tileHeight;
        }
    }
}
