/*
 * Saves storage when a save has been requested, but only while the meta game state is PreGameplay.
 * Otherwise the flag stays set, and SaveOnModeChangeSystem performs the save once the state
 * becomes PreGameplay.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex {
    public class HandleSaveRequestSystem : ReactiveSystem<MetaEntity> {
        private Contexts _contexts;
        
        [Inject]
        private Common.IStorageService _storageService;
        
        public HandleSaveRequestSystem(Contexts contexts) : base(contexts.meta) {
            _contexts = contexts;
        }


        protected override ICollector<MetaEntity> GetTrigger(
            IContext<MetaEntity> context) {
            return context.CreateCollector(
                MetaMatcher.SaveRequest);
        }

        protected override bool Filter(MetaEntity entity) {
            return entity.flagSaveRequest;
        }

        protected override void Execute(List<MetaEntity> entities) {
            // A request raised in any other state is deferred rather than dropped, because the
            // flag is cleared only after a save.
            if (_contexts.meta.gameState.current == GameState.PreGameplay) {
                _storageService.Save();
                _contexts.meta.flagSaveRequest = false;
            }
        }
    }
}
