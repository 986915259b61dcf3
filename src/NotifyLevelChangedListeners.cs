/*
 * Tells level listeners about the current level and config when a round is about to start. The
 * trigger is entering PreGameplay after GameOver, StageCompleted or the initial None state.
 * Entering PreGameplay from any other state sends nothing.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex {
	public class NotifyLevelChangedListeners : ReactiveSystem<MetaEntity> {
		private readonly Contexts _contexts;
		private readonly IGroup<MetaEntity> _levelChangedListeners;

		public NotifyLevelChangedListeners(Contexts contexts) : base(contexts.meta) {
			_contexts = contexts;
			_levelChangedListeners = _contexts.meta.GetGroup(MetaMatcher.LevelChangedListener);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			return context.CreateCollector(MetaMatcher.GameState);
		}

		protected override bool Filter(MetaEntity entity) {
			return entity.hasGameState
				   && entity.gameState.current == GameState.PreGameplay
			       && (entity.gameState.previous == GameState.GameOver ||
						entity.gameState.previous == GameState.StageCompleted ||
				        entity.gameState.previous == GameState.None);
		}

		protected override void Execute(List<MetaEntity> entities) {
			// Listeners are called once per batch, however many state changes were collected.
			NotifyListeners(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
		}

		private void NotifyListeners(int newLevel, CurrentLevelConfig config) {
			foreach (var listenerEntity in _levelChangedListeners) {
				listenerEntity.levelChangedListener.listener.LevelChanged(newLevel, config);
			}
		}
	}
}
