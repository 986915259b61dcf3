/*
 * Advances the level when the player lands on an end-of-level tile during gameplay. It reacts to
 * position changes on the player entity and compares the player's position with that of every tile
 * entity carrying both Tile and EndOfLevel. On an exact match it increments the meta level and
 * saves it under "tbs.meta.level".
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex {
    public class SetNewLevelSystem : ReactiveSystem<CoreEntity> {
        [Inject] private readonly Zalvevex.Common.IStorageService _storageService;
        private readonly Contexts _contexts;
        private readonly IGroup<TilesEntity> _lastTiles;

        public SetNewLevelSystem(Contexts contexts) : base(contexts.core) {
            _contexts = contexts;
            _lastTiles = _contexts.tiles.GetGroup(
                TilesMatcher.AllOf(
                    TilesMatcher.Tile,
                    TilesMatcher.EndOfLevel
                )
            );
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context) {
            return context.CreateCollector(CoreMatcher.Position);
        }

        protected override bool Filter(CoreEntity entity) {
            return entity.hasPosition && entity.isPlayer;
        }

        protected override void Execute(List<CoreEntity> entities) {
            // Position changes outside Gameplay never advance the level.
            if (_contexts.meta.gameState.current != GameState.Gameplay) {
                return;
            }

            // SingleEntity requires exactly one collected entity, and Entitas throws when there
            // are zero or several.
            var playerEntity = entities.SingleEntity();
            foreach (var transiton in _lastTiles.GetEntities()) {
                if (playerEntity.position.value == transiton.position.value) {
                    // The level is re-read on each match, so two end tiles at the player's
                    // position would advance it by two.
                    var newLevel = _contexts.meta.level.value + 1;
                    SetNewLevel(newLevel);
                }
            }
        }

        private void SetNewLevel(int newLevel) {
            // For example, level 4 becomes 5 both in the meta context and in storage.
            _contexts.meta.ReplaceLevel(newLevel);
            _storageService.SetInt("tbs.meta.level", newLevel);
        }
    }
}
