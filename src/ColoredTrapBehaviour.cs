/*
 * Paints every element of a trap with the injected non-killable enemy material. This happens once
 * when Zenject calls Init and again each time LevelChanged is invoked. Init also registers the
 * behaviour as a level-change listener by putting it on a new meta entity.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public class ColoredTrapBehaviour : MonoBehaviour, ILevelChangedListener {
		public ColoredElementBehaviour[] _elements;

		[Inject]
		readonly MaterialsSet _materials;

		[Inject]
		void Init(Contexts contexts) {
			var lel = contexts.meta.CreateEntity();
			lel.AddLevelChangedListener(this);

			SetColor(contexts.meta.levelEntity.currentLevelConfig.forCurrentLevel);
		}

		public void SetColor(CurrentLevelConfig config) {
			foreach (var element in _elements) {
				element.SetColor(_materials.nonkillableEnemy);
			}
		}

		public void LevelChanged(int newLevel, CurrentLevelConfig config) {
			SetColor(config);
		}
	}
}
