/*
 * Persists unlocked skins. Meta entities that gain Unlocked or NotSeen are collected, and those
 * holding both flags get a true boolean written to storage under a key built from the skin asset's
 * name.
 */
using System.Collections.Generic;
using Zalvevex.Common;
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class SaveUnlockedSkinSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        [Inject] private readonly IStorageService _storageService;

        public SaveUnlockedSkinSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Unlocked.Added(), MetaMatcher.NotSeen.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.isUnlocked && entity.isNotSeen;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (MetaEntity entity in entities)
            {
                // For a skin asset named Blue the key is "tbs.skins.Blue_unlocked"; each collected
                // entity must carry a skin component with a config.
                _storageService.SetBool($"tbs.skins.{entity.skin.config.name}_unlocked", true);
            }
        }
    }
}
