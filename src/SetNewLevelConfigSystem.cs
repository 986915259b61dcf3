/*
 * Whenever the Level component is set or replaced, computes that level's config, stores it on the
 * level entity and queues a recolor request. ConsumeChangeColorsRequestSystem applies the recolor
 * at the next PreGameplay entry.
 */
using System.Collections.Generic;
using Entitas;
using Zenject;

namespace Zalvevex {
	public class SetNewLevelConfigSystem : ReactiveSystem<MetaEntity> {
		private readonly Contexts _contexts;

		[Inject]
		private readonly LevelsConfig _levelsConfig;

		public SetNewLevelConfigSystem(Contexts contexts) : base(contexts.meta) {
			_contexts = contexts;
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			return context.CreateCollector(MetaMatcher.Level);
		}

		protected override bool Filter(MetaEntity entity) {
			return entity.hasLevel;
		}

		protected override void Execute(List<MetaEntity> entities) {
			_contexts.meta.levelEntity.ReplaceCurrentLevelConfig(
				_levelsConfig.CalculateLevelConfig(entities.SingleEntity().level.value)
			);
            // Created after the config is replaced, so the consumer reads the new palette.
            _contexts.requests.CreateEntity().isChangeColorsRequest = true;
		}
	}
}
