/*
 * Reports the player level to the "Highest Levels" leaderboard each time the meta Level component
 * is added or replaced. The value goes through RequestReportScore, so it is saved locally and sent
 * only when a user is signed in.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.GameCenter
{
    public class ReportPlayerLevelSystem : ReactiveSystem<MetaEntity>
    {
        protected Contexts _contexts;

        [Zenject.Inject]
        private readonly GameCenterManager _gameCenterManager;

        public ReportPlayerLevelSystem(Contexts contexts)
            : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.Level);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasLevel;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // SingleEntity expects the batch to hold exactly one entity with Level.
            _gameCenterManager.RequestReportScore(entities.SingleEntity().level.value, "Highest Levels");
        }
    }
}
