/*
 * Core component holding a listener object for enemy-killed notifications.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Combat {
	[Core]
	public class EnemyKilledListenerComponent : IComponent {
		public IEnemyKilledListener listener;
	}
}
