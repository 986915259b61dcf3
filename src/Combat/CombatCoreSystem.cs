/*
 * Bundles fifteen combat systems into one feature. Entitas executes child systems in the order
 * they are added, so moving a line changes which system sees an entity first within each
 * execution. For example, ApplyDamageSystem currently runs before PlayerEnemyCollisionSystem and
 * AddDamageSystem, and KillEnemySystem runs last.
 */
namespace Zalvevex.Combat {
	public class CombatCoreSystem : InjectableFeature {
		public CombatCoreSystem(Contexts contexts) : base() {
			Add(new CleanEnemiesOnGameOverSystem(contexts));
			Add(new CleanEnemiesOnStageCompleteSystem(contexts));
			Add(new CleanEnemiesOnReviveSystem(contexts));
			Add(new ChangeColorAlignmentSystem(contexts));
			Add(new SpawnEnemySystem(contexts));
			Add(new ModifyEnemyAnimationSystem(contexts));
			Add(new NotifyPlayerDamagedListenersSystem(contexts));
			Add(new VibrateDeviceOnPlayerDamagedSystem(contexts));
			Add(new ApplyDamageSystem(contexts));
			Add(new PlayerEnemyCollisionSystem(contexts));
			Add(new AddDamageSystem(contexts));
			Add(new IncrementEnemiesKilledCountSystem(contexts));
			Add(new NotifyEnemyKilledListenersSystem(contexts));
			Add(new NotifyPlayerKilledListenersSystem(contexts));
			Add(new KillEnemySystem(contexts));
		}
	}
}
