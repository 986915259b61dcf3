/*
 * Puts a player entity into its round-start state.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class PlayerService
    {
        [Inject]
        private readonly Contexts _contexts;

        [Inject]
        private readonly PlayerConfig _playerConfig;

        /// <summary>
        /// Works on a new or a reused entity because it uses Replace and sets flags directly. It
        /// places the player at the origin on tile (1,1), facing and targeting back and moving
        /// toward (0,0,1), with the config speed, zero kills and unit scale.
        /// </summary>
        public void ResetPlayer(CoreEntity playerEntity)
        {
            playerEntity.isPlayer = true;
            playerEntity.isGrounded = true;

            Vector3 playerPosition = new Vector3(0, 0f, 0f);
            playerEntity.ReplaceMovementDirection(playerPosition + Vector3.forward);
            playerEntity.ReplaceRotation(Vector3.back);
            playerEntity.ReplaceRotationTarget(Vector3.back);
            playerEntity.ReplacePosition(playerPosition);
            playerEntity.ReplaceTileCoords(1, 1);
            playerEntity.ReplaceSpeed(_playerConfig.parameters.speed);
            playerEntity.ReplaceEnemiesKilledCount(0);
            playerEntity.ReplaceRotationSpeed(_playerConfig.parameters.rotationSpeed);
            playerEntity.ReplaceMovementEase(_playerConfig.parameters.movementEase);
            playerEntity.ReplaceColorAlignment(0);
            playerEntity.ReplaceScale(Vector3.one);

            // Clearing Falling and removing Killed lets AddFallingOnEmptyTileSystem react again in
            // the next round.
            playerEntity.isFalling = false;
            playerEntity.isForcedMovement = true;

            if (playerEntity.hasKilled)
            {
                playerEntity.RemoveKilled();
            }
        }
    }
}
