/*
 * Whenever a tile gains a tileset child component, looks up the parent tileset's don't-spawn rule
 * for the tile's local position and merges it into the tile's flagDontSpawn. Spawn checks that
 * read the flag can then skip tiles the tileset marks as empty.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.Board
{
    public class FlagDontSpawnChildSystem : ReactiveSystem<TilesEntity>
    {
        public FlagDontSpawnChildSystem(Contexts contexts) : base(contexts.tiles)
        {
        }

        protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
        {
            return context.CreateCollector(TilesMatcher.TilesetChild);
        }

        protected override bool Filter(TilesEntity entity)
        {
            return entity.hasTilesetChild;
        }

        protected override void Execute(List<TilesEntity> entities)
        {
            foreach (var tilesEntity in entities)
            {
                FlagDontSpawn(tilesEntity);
            }
        }

        void FlagDontSpawn(TilesEntity tileEntity)
        {
            var comp = tileEntity.tilesetChild;

            bool dontSpawnRule = comp.parent.tilesetInstance.tileset.IsDontSpawn(comp.localPos);
            // The OR keeps a flag that is already set, for example by a placed pickup, so the rule
            // can only turn the flag on and never clears it.
            tileEntity.flagDontSpawn = tileEntity.flagDontSpawn || dontSpawnRule;
        }
    }
}
