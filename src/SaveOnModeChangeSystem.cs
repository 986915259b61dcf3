/*
 * Saves storage when the meta game state is set to PreGameplay while a save request is pending,
 * then clears the request. It pairs with HandleSaveRequestSystem, which saves immediately if a
 * request arrives while the state is already PreGameplay.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex {
    public class SaveOnModeChangeSystem : ReactiveSystem<MetaEntity> {
        private Contexts _contexts;
        
        [Inject]
        private Common.IStorageService _storageService;
        
        public SaveOnModeChangeSystem(Contexts contexts) : base(contexts.meta) {
            _contexts = contexts;
        }


        protected override ICollector<MetaEntity> GetTrigger(
            IContext<MetaEntity> context) {
            return context.CreateCollector(
                MetaMatcher.GameState.Added());
        }

        protected override bool Filter(MetaEntity entity) {
            return entity.gameState.current == GameState.PreGameplay;
        }

        protected override void Execute(List<MetaEntity> entities) {
            // Without a pending request, a transition to PreGameplay saves nothing.
            if (_contexts.meta.flagSaveRequest) {
                _storageService.Save();
                _contexts.meta.flagSaveRequest = false;
            }
           
        }
    }
}
