/*
 * Scales player speed with round time along a logarithmic curve whenever a meta Time component
 * changes. Execute multiplies the base speed plus any speed modifier by the curve value, then
 * clamps the result between the configured minimum and maximum.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Player
{
	public class UpdatePlayerSpeedSystem : ReactiveSystem<MetaEntity>
	{
		private Contexts _contexts;

		[Inject]
		private readonly PlayerConfig _playerConfig;

		private float _logOffsetY;
		private float _logOffsetX;
		private float _logMultiply;

		public UpdatePlayerSpeedSystem(Contexts contexts) : base(contexts.meta)
		{
			_contexts = contexts;
		}

		/// <summary>
		/// Runs after Zenject has filled _playerConfig, which these constants need.
		/// </summary>
		[Inject]
		private void Init()
		{
			_logOffsetY = _playerConfig.parameters.speedMultiplierFlatness;
			_logOffsetX = Mathf.Pow(Mathf.Exp(1), _logOffsetY);
			// Fixes the curve m(t) = (ln(t + e^f) − f)·k + 1, with f the flatness, so that m(0) =
			// 1 and m(X) = Y for the estimated X and Y. Example: f = 0, X = 99 and Y = 2 give k =
			// 1/ln 100 ≈ 0.217, and t = 9 then yields m ≈ 1.5.
			_logMultiply = (_playerConfig.parameters.estimatedSpeedMultiplierYValue - 1) /
			                (Mathf.Log(_playerConfig.parameters.estimatedSpeedMultiplierXValue + _logOffsetX) - _logOffsetY);
		}

		protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
		{
			return context.CreateCollector(MetaMatcher.Time);
		}

		protected override bool Filter(MetaEntity entity)
		{
			return entity.hasRound && entity.hasTime;
		}

		protected override void Execute(List<MetaEntity> entities)
		{
			var player = _contexts.core.playerEntity;
			var round = _contexts.meta.roundEntity;
			
			var speedModifier = player.hasSpeedModifier ? player.speedModifier.value : 0;

			// No change for a killed player, for a player without speed, or while the round time
			// is not yet above zero.
			if (player.hasKilled ||
			    !player.hasSpeed ||
			    !round.hasTime ||
			    round.time.value <= 0) return;

			var newSpeedMultiplier =
				(Mathf.Log(round.time.value + _logOffsetX) - _logOffsetY) * _logMultiply + 1;
			player.ReplaceSpeed(Mathf.Clamp(newSpeedMultiplier * (_playerConfig.parameters.speed + speedModifier),
				_playerConfig.parameters.minSpeedThreshold,
				_playerConfig.parameters.maxSpeedThreshold));
		}
	}
}
