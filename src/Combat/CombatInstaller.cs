/*
 * Scriptable-object installer that exposes the default damage type and the combat config assets to
 * injection. It registers enemy and trap position indexes as singles, so every consumer in the
 * container shares one instance.
 */
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Combat {
	[CreateAssetMenu(menuName = "Config/Combat installer")]
	public class CombatInstaller : ScriptableObjectInstaller {
		public DamageType defaultDamageType;
		public DamageTypeConfig damageTypeConfig;
		public EnemiesConfig enemiesConfig;

		public override void InstallBindings() {
			Container.BindInstance(defaultDamageType);
			Container.Bind<EnemyPositionIndex>().AsSingle();
			Container.Bind<TrapPositionIndex>().AsSingle();
			Container.BindInstance(damageTypeConfig);
			Container.BindInstance(enemiesConfig);
		}
	}
}
