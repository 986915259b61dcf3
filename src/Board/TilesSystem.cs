using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	/// <summary>
	/// The board: prepared in the menu, filled ahead of the player, falling behind at the level's
	/// speed, closed by the ending line, rebuilt on revive and cleared on game over. The order
	/// matters: coords first, then the board changes of the frame, then each new tile is typed,
	/// built and animated, then objects follow their tiles.
	/// </summary>
	public class TilesSystem : InjectableFeature
	{
		public TilesSystem(Contexts contexts)
		{
			Add(new UpdateTileCoordsSystem(contexts));
			Add(new PrepareBoardSystem(contexts));
			Add(new StartBoardSystem(contexts));
			Add(new ClearBoardOnGameOverSystem(contexts));
			Add(new FallBoardOnStageCompletedSystem(contexts));
			Add(new RebuildBoardOnRequestSystem(contexts));
			Add(new GenerateTilesAheadSystem(contexts));
			Add(new EndingLineSystem(contexts));
			Add(new FallRowsSystem(contexts));
			Add(new GenerateTileTypeSystem(contexts));
			Add(new SpawnTileSystem(contexts));
			Add(new ValidateMinTileRowIndex(contexts));
			Add(new AddAppearAnimationSystem(contexts));
			Add(new AddWaveAppearAnimationSystem(contexts));
			Add(new AddTileFallAnimationSystem(contexts));
			Add(new WaveAnimationSystem(contexts));
			Add(new GroundObjectsSystem(contexts));
			Add(new ScaleToTileSystem(contexts));
			Add(new KillPlayerOnMissingTileSystem(contexts));
			Add(new CleanObjectsOnDestroyedTileSystem(contexts));
		}
	}

	/// <summary>
	/// Rows are the board's diagonals, x + y in tile coords; each hop takes the player one row on,
	/// so the player's row equals the round distance.
	/// </summary>
	public static class BoardRows
	{
		public static int PlayerRow(Contexts contexts, BoardService boardService)
		{
			var coords = boardService.GetTileCoords(contexts.core.playerEntity.position.value);
			return coords.x + coords.y;
		}

		/// <summary>
		/// The row the ending line starts from: the level's distance, pushed out by a revive,
		/// less the line's own length. The board is never built past it.
		/// </summary>
		public static int EndingLineStart(Contexts contexts, LevelsService levelsService)
		{
			var config = levelsService.CurrentConfig;
			var modificator = contexts.tiles.hasEndingLineDistanceModificator
				? contexts.tiles.endingLineDistanceModificator.value
				: 0;
			return Mathf.FloorToInt(config.RequiredDistance) + modificator - config.EndingLineLength;
		}
	}

	/// <summary>
	/// In the menu the old board goes and the bonfire board is laid around the start.
	/// </summary>
	public class PrepareBoardSystem : EnterGameStateSystem
	{
		[Inject] private readonly BoardService _boardService;
		[Inject] private readonly BiomeService _biomeService;

		public PrepareBoardSystem(Contexts contexts) : base(contexts, GameState.PreGameplay)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			_boardService.ClearBoard();
			if (_contexts.tiles.hasEndingLinePhase)
			{
				_contexts.tiles.RemoveEndingLinePhase();
			}

			// PrepareBoardWithTileset reads the meta biome, which Get sets on first use.
			_biomeService.Get();
			_boardService.PrepareBoardWithTileset(false);
		}
	}

	/// <summary>
	/// When a round starts, the board is filled to full size and the falling rows start
	/// boardSize rows behind the player, as RebuildBoardSystem does after a revive.
	/// </summary>
	public class StartBoardSystem : EnterGameStateSystem
	{
		private BoardService _boardService;
		private BoardConfig _boardConfig;
		private TilesFiller _filler;

		public StartBoardSystem(Contexts contexts) : base(contexts, GameState.Gameplay)
		{
		}

		[Inject]
		protected void Init(BoardService boardService, TilePositionIndex tileIndex, BoardConfig boardConfig,
			LevelsService levelsService)
		{
			_boardService = boardService;
			_boardConfig = boardConfig;
			_filler = new TilesFiller(_contexts, boardService, tileIndex, boardConfig, levelsService);
		}

		protected override void OnEnter(GameState previous)
		{
			if (previous != GameState.PreGameplay)
			{
				return;
			}

			_contexts.tiles.ReplaceLastFallingRow(BoardRows.PlayerRow(_contexts, _boardService) - _boardConfig.boardSize);
			_contexts.tiles.ReplaceTimeSinceLastFallenRow(0);
			_filler.FillAroundPlayer();
		}
	}

	public class ClearBoardOnGameOverSystem : EnterGameStateSystem
	{
		[Inject] private readonly BoardService _boardService;

		public ClearBoardOnGameOverSystem(Contexts contexts) : base(contexts, GameState.GameOver)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			_boardService.ClearBoard();
		}
	}

	/// <summary>
	/// A finished stage drops the whole board away under the player.
	/// </summary>
	public class FallBoardOnStageCompletedSystem : EnterGameStateSystem
	{
		[Inject] private readonly BoardService _boardService;

		public FallBoardOnStageCompletedSystem(Contexts contexts) : base(contexts, GameState.StageCompleted)
		{
		}

		protected override void OnEnter(GameState previous)
		{
			_boardService.FallBoard();
		}
	}

	/// <summary>
	/// Consumes the request RebuildBoardSystem makes on a confirmed revive.
	/// </summary>
	public class RebuildBoardOnRequestSystem : ReactiveSystem<RequestsEntity>
	{
		[Inject] private readonly BoardService _boardService;

		public RebuildBoardOnRequestSystem(Contexts contexts) : base(contexts.requests)
		{
		}

		protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
		{
			return context.CreateCollector(RequestsMatcher.RebuildBoardRequest);
		}

		protected override bool Filter(RequestsEntity entity)
		{
			return entity.isRebuildBoardRequest && !entity.flagDestroy;
		}

		protected override void Execute(List<RequestsEntity> entities)
		{
			_boardService.RebuildBoard();
			foreach (var entity in entities)
			{
				entity.flagDestroy = true;
			}
		}
	}

	/// <summary>
	/// Each time the player enters a new tile during Gameplay, the board is built on ahead of it.
	/// </summary>
	public class GenerateTilesAheadSystem : ReactiveSystem<CoreEntity>
	{
		private readonly Contexts _contexts;
		private TilesFiller _filler;

		public GenerateTilesAheadSystem(Contexts contexts) : base(contexts.core)
		{
			_contexts = contexts;
		}

		[Inject]
		protected void Init(BoardService boardService, TilePositionIndex tileIndex, BoardConfig boardConfig,
			LevelsService levelsService)
		{
			_filler = new TilesFiller(_contexts, boardService, tileIndex, boardConfig, levelsService);
		}

		protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
		{
			return context.CreateCollector(CoreMatcher.AllOf(CoreMatcher.Player, CoreMatcher.TileCoords));
		}

		protected override bool Filter(CoreEntity entity)
		{
			return entity.isPlayer && entity.hasPosition;
		}

		protected override void Execute(List<CoreEntity> entities)
		{
			if (_contexts.meta.gameState.current == GameState.Gameplay)
			{
				_filler.FillAroundPlayer();
			}
		}
	}
}
