/*
 * Writes each skin's seen state to storage whenever its NotSeen flag is added or removed. It uses
 * the same key that InitSkinsSystem reads at startup.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;
using Object = UnityEngine.Object;

namespace Zalvevex
{
    public class SaveNotSeenSystem : ReactiveSystem<MetaEntity>
    {
        Contexts _contexts;
        [Inject] readonly IStorageService _storageService;

        public SaveNotSeenSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.NotSeen.AddedOrRemoved());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return true;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Stores the inverse of the flag: SetSkinAsSeen clears it and writes true, while
                // UnlockSkin sets it and writes false.
                _storageService.SetBool($"tbs.skins.{entity.skin.config.name}_seen", !entity.isNotSeen);
            }
        }
    }
}
