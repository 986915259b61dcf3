/*
 * Enemy asset for enemies that walk a path. Create runs the basic enemy setup first, then adds
 * speed, the path with its loop flag, the delay between moves and the move exposition time, and
 * clears forced movement.
 */
using Entitas;
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Combat
{
    [CreateAssetMenu(menuName = "Enemy/Moving")]
    public class MovingEnemy : BasicEnemy
    {
        public Vector3[] movingPath;
        public float speed;

        public float
            timeBetweenMoves; //otherwise some moving enemies panics when next move is forced before it can free destination tile

        public bool looped;
        public float timeOfMoveExposition;

        public override void Create(IEntity entity, Vector3 position, bool forced = false)
        {
            base.Create(entity, position, forced);

            CoreEntity gameEntity = entity as CoreEntity;
            // Replace rather than Add, because the base Create already added EnemyType with this
            // asset and a second Add would throw.
            gameEntity.ReplaceEnemyType(this);
            gameEntity.AddSpeed(speed);
            gameEntity.isForcedMovement = false;
            gameEntity.AddPath(looped, 0, 1, movingPath);
            gameEntity.AddMoveDelay(timeBetweenMoves);
            gameEntity.AddMoveExposition(timeOfMoveExposition);
        }
    }
}
