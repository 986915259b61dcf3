using Entitas;
using Zalvevex.Combat;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// During Gameplay, a player standing (no destination) where there is no tile, or on a falling
	/// tile, takes fall damage: DamageTypeConfig's first fall damage type, or its first falling
	/// tile type for a falling tile. The damage is dealt once per cause while the player stands, so
	/// a damage an effect neutralizes is not dealt again every frame, and again when immortality
	/// ends, so the player falls once the protection is spent.
	/// </summary>
	public class KillPlayerOnMissingTileSystem : IExecuteSystem
	{
		[Inject] private readonly TilePositionIndex _tileIndex;
		[Inject] private readonly DamageTypeConfig _damageTypeConfig;

		private readonly Contexts _contexts;
		private int _lastCause;
		private bool _immortal;

		public KillPlayerOnMissingTileSystem(Contexts contexts)
		{
			_contexts = contexts;
		}

		public void Execute()
		{
			var player = _contexts.core.playerEntity;
			if (_contexts.meta.gameState.current != GameState.Gameplay || player.hasMovementDestination)
			{
				_lastCause = 0;
				return;
			}

			var tile = _tileIndex.Get(player.position.value);
			var cause = tile == null ? 1 : tile.isFalling ? 2 : 0;
			var immortalityEnded = _immortal && !_contexts.core.isImmortalityActive;
			_immortal = _contexts.core.isImmortalityActive;
			if (cause == 0 || cause == _lastCause && !immortalityEnded)
			{
				_lastCause = cause;
				return;
			}

			_lastCause = cause;

			var damageType = cause == 2 ? First(_damageTypeConfig.fallingTileDamage) ?? First(_damageTypeConfig.fallDamage)
				: First(_damageTypeConfig.fallDamage);
			var damage = _contexts.core.CreateEntity();
			damage.AddDamage(tile, player);
			if (damageType != null)
			{
				damage.AddDamageType(damageType);
			}
		}

		private static DamageType First(DamageType[] types)
		{
			return types != null && types.Length > 0 ? types[0] : null;
		}
	}
}
