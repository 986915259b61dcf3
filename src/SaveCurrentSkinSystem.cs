/*
 * Persists the equipped skin whenever the player's CurrentEquippedSkin is added or replaced. It
 * writes the skin's name to the key InitCurrentSkinSystem reads at startup and raises the save
 * flag on the meta context.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class SaveCurrentSkinSystem : ReactiveSystem<CoreEntity>
    {
        [Inject] readonly IStorageService _storage;
        Contexts _contexts;

        public SaveCurrentSkinSystem(Contexts contexts) : base(contexts.core)
        {
            _contexts = contexts;
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            // A default collector reacts to Added, and Entitas groups also report a Replace as
            // added, so every equip is caught.
            return context.CreateCollector(CoreMatcher.CurrentEquippedSkin);
        }

        protected override bool Filter(CoreEntity entity)
        {
            return entity.hasCurrentEquippedSkin;
        }

        protected override void Execute(List<CoreEntity> entities)
        {
            var e = entities[0];
            SaveSkin(e);
        }

        void SaveSkin(CoreEntity e)
        {
            var skin = e.currentEquippedSkin.value;
            _storage.SetString("tbs.meta.currentSkin", skin.name);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
