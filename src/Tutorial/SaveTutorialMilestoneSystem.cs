/*
 * Mirrors the meta context's unique tutorial milestone into storage. Each time the component is
 * added or replaced, its id, name and finished flag are written under three keys, and a save is
 * requested through the meta save-request flag.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Tutorial
{
    /// <summary>
    /// Stores the milestone whenever it is set or replaced and asks for a save.
    /// </summary>
    public class SaveTutorialMilestoneSystem : ReactiveSystem<MetaEntity>
    {
        /// <summary>
        /// InitTutorialMilestoneSystem reads these keys at startup. If a key is renamed, saved
        /// progress is no longer found and the player restarts at milestone 0.
        /// </summary>
        public const string IdKey = "tbs.tutorial.milestoneId";
        public const string NameKey = "tbs.tutorial.milestoneName";
        public const string FinishedKey = "tbs.tutorial.milestoneFinished";

        [Inject] private readonly IStorageService _storageService;

        private readonly Contexts _contexts;

        public SaveTutorialMilestoneSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.TutorialMilestone);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasTutorialMilestone;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // This reads the unique component, not each collected entity, so several changes in
            // one frame store only the latest value.
            var milestone = _contexts.meta.tutorialMilestone;
            _storageService.SetInt(IdKey, milestone.id);
            _storageService.SetString(NameKey, milestone.name);
            _storageService.SetBool(FinishedKey, milestone.finished);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
