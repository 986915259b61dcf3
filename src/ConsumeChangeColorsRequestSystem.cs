/*
 * Delays recolor requests until a game-state change, so colors switch between rounds and not
 * during play. Each game-state replacement is collected and filtered. If any ChangeColorsRequest
 * is pending, every registered listener receives the current level and config, and then all
 * requests are flagged for destruction.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex {
	public class ConsumeChangeColorsRequestSystem : ReactiveSystem<MetaEntity> {
		private readonly Contexts _contexts;
		private readonly IGroup<MetaEntity> _changeColorsListeners;
		private readonly IGroup<RequestsEntity> _changeColorsRequests;

		public ConsumeChangeColorsRequestSystem(Contexts contexts) : base(contexts.meta) {
			_contexts = contexts;
			
			_changeColorsListeners = _contexts.meta.GetGroup(MetaMatcher.ChangeColorsRequestListener);
			_changeColorsRequests = _contexts.requests.GetGroup(RequestsMatcher.ChangeColorsRequest);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context) {
			return context.CreateCollector(MetaMatcher.GameState);
		}

		/// <summary>
		/// Passes on entering PreGameplay, or on the first state change, when previous is still
		/// None, so the initial palette is applied at startup.
		/// </summary>
		protected override bool Filter(MetaEntity entity) {
			return entity.hasGameState
				   && (entity.gameState.current == GameState.PreGameplay
				   || entity.gameState.previous == GameState.None);
		}

		protected override void Execute(List<MetaEntity> entities) {
			// With no request, nothing is sent; a request made mid-game stays pending until the
			// next matching state change.
			if (_changeColorsRequests.count == 0)
				return;
			
			NotifyListeners(_contexts.meta.level.value, _contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
			// Cleared after notifying, so several pending requests produce one ChangeColors call
			// per listener.
			ClearRequests();
		}

		private void ClearRequests() {
			foreach (var e in _changeColorsRequests)
				e.flagDestroy = true;
		}

		private void NotifyListeners(int newLevel, CurrentLevelConfig config) {
			foreach (var listenerEntity in _changeColorsListeners) {
				listenerEntity.changeColorsRequestListener.listener.ChangeColors(newLevel, config);
			}
		}
	}
}
