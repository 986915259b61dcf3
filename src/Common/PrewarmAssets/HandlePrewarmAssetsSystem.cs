/*
 * Runs the pool prewarm only when two conditions hold: the unique prewarm request flag in the
 * requests context is set, and the meta game state is PreGameplay. It reacts either to the flag
 * being added or to a game state change, so whichever of the two arrives second starts the work.
 * Prewarm reads the current biome, asks PrewarmMapConfig for that biome's PrewarmConfig, hands it
 * to the pool service and only then clears the flag. If the biome has no config, the flag stays
 * set.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Board;
using Zalvevex.PrewarmAssets;

namespace Zalvevex.Common.PrewarmAssets {
    using Zenject;

    public class HandlePrewarmAssetsSystem : MultiReactiveSystem<Entity, Contexts>{
        private Contexts _contexts;
        
        [Inject]
        private ObjectPoolService _poolService;
        
        [Inject]
        private PrewarmMapConfig _prewarmMapConfig;

        public HandlePrewarmAssetsSystem(Contexts contexts) : base(contexts) {
            _contexts = contexts;
        }

        protected override ICollector[] GetTrigger(Contexts contexts) {
            return new ICollector[]
            {
                contexts.requests.CreateCollector(RequestsMatcher.PrewarmAssetsRequest),
                contexts.meta.CreateCollector(MetaMatcher.GameState),
            };
        }

        protected override bool Filter(Entity entity)
        {
            return (entity is RequestsEntity request && request.isPrewarmAssetsRequest) 
                   || (entity is MetaEntity meta && meta.hasGameState && meta.gameState.current == GameState.PreGameplay);
        }

        protected override void Execute(List<Entity> entities)
        {
            // Game state entities pass the filter without the flag, so the flag is checked here
            // again.
            var isRequest = _contexts.requests.isPrewarmAssetsRequest;

            if (!isRequest) {
                return;
            }

            if (_contexts.meta.gameState.current == GameState.PreGameplay) {
                Prewarm();
            }
        }

        private void Prewarm() {
            var biome = _contexts.meta.biome.value;
            var prewarmConfig = _prewarmMapConfig.GetPrewarmConfig(biome);
            if (prewarmConfig == null) { return; }

            _poolService.Prewarm(prewarmConfig);

            _contexts.requests.isPrewarmAssetsRequest = false;
        }
    }
}
