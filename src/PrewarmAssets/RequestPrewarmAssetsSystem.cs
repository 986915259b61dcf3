/*
 * Raises the unique prewarm request flag whenever a meta entity gains a Biome component.
 * HandlePrewarmAssetsSystem later does the work and clears the flag. Setting an already-set flag
 * changes nothing, so several biome events before handling become one request.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.PrewarmAssets {
    public class RequestPrewarmAssetsSystem : ReactiveSystem<MetaEntity> {
        private Contexts _contexts;

        public RequestPrewarmAssetsSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Biome.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasBiome;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _contexts.requests.isPrewarmAssetsRequest = true;
        }
    }
}
