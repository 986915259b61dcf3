/*
 * Creates and removes tile entities in the tiles context and answers position queries through
 * TilePositionIndex. New tiles get coordinates and a New generation phase for later systems to
 * advance. The fill methods skip any cell whose indexed tile is still alive.
 * PrepareBoardWithTileset reads the biome from the meta context, so the biome must be set first.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using Zalvevex.Combat;
using Zalvevex.Effect.Pickup;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	public class BoardService
	{
		[Inject] private readonly TilePositionIndex _tileIndex;
		[Inject] private readonly BoardConfig _boardConfig;
		[Inject] private readonly LevelsService _levelsService;
		[Inject] private readonly TilesetSpawnService _tilesetService;

		private readonly TileAnimationParams _tileAnimationParams;
		private readonly Contexts _contexts;
		private readonly IGroup<TilesEntity> _tileGroup;
		private readonly IGroup<TilesEntity> _godGroup;

		/// <summary>
		/// Stays null until GenerateEndingLine runs, so IsOnEndingLine must not be called before
		/// that.
		/// </summary>
		private List<Vector3> _predefinedEndingLine;

		public BoardService(TileAnimationParams tileAnimationParams, Contexts contexts)
		{
			_tileAnimationParams = tileAnimationParams;
			_contexts = contexts;
			_tileGroup = contexts.tiles.GetGroup(TilesMatcher.Tile);
			_godGroup = contexts.tiles.GetGroup(TilesMatcher.RayOfLight);
		}

		public void GenerateEndingLine(Vector3 startingPos)
		{
			_predefinedEndingLine = EndingLineUtil.GenerateEndingLine(startingPos,
				_levelsService.CurrentConfig.EndingLineLength,
				_levelsService.CurrentLevel);
			GenerateEndingLineTiles();
		}

		public bool IsOnEndingLine(Vector3 position)
		{
			return _predefinedEndingLine.Contains(position);
		}

		private void GenerateEndingLineTiles()
		{
			for (var i = 0; i < _predefinedEndingLine.Count; i++)
			{
				var position = _predefinedEndingLine[i];

				// Only the final point of the line is marked as the end of the level.
				CreateEmptySafeTile(position.x, position.z, i == _predefinedEndingLine.Count - 1);
			}
		}

		public void ClearBoard()
		{
			ClearRayOfLight();

			foreach (var tileEntity in _tileGroup)
			{
				tileEntity.flagDestroy = true;
			}
		}

		public void FallBoard()
		{
			ClearRayOfLight();

			foreach (var tileEntity in _tileGroup)
			{
				tileEntity.isFalling = true;
			}
		}

		private void ClearRayOfLight()
		{
			foreach (var tileEntity in _godGroup)
			{
				tileEntity.flagDestroy = true;
			}
		}

		public void RebuildBoard()
		{
			_contexts.core.CreateEntity().isRebuildBoard = true;

			var playerX = _contexts.core.playerEntity.tileCoords.x;
			var playerY = _contexts.core.playerEntity.tileCoords.y;


			// Refills a square around the player, from tileDestroyDistance behind to boardSize
			// ahead on both axes. With the player at (10,4), a distance of 3 and a size of 8, x
			// runs 7..17 and y runs 1..11.
			for (var x = playerX - _boardConfig.tileDestroyDistance; x < playerX + _boardConfig.boardSize; x++)
			{
				for (var y = playerY - _boardConfig.tileDestroyDistance; y < playerY + _boardConfig.boardSize; y++)
				{
					var tileEntity = _tileIndex.Get(x, y);
					// A cell is left alone only if its tile exists and is neither marked for
					// destruction nor falling. Otherwise a fresh tile is created over it.
					if (tileEntity != null && !tileEntity.flagDestroy && !tileEntity.isFalling)
					{
						continue;
					}

					CreateEmptyTile(x, y);
				}
			}
		}

		public TilesEntity CreateEmptySafeTile(float x, float z, bool isLevelEnd = false)
		{
			TilesEntity tileEntity = CreateEmptyTile(x, z, isLevelEnd);
			tileEntity.flagDontSpawn = true;
			tileEntity.isForcedSafe = true;

			return tileEntity;
		}

		public TilesEntity CreateEmptyTile(float x, float z, bool isLevelEnd = false, bool isWavePattern = false)
		{
			var tileEntity = _contexts.tiles.CreateEntity();
			tileEntity.isTile = true;
			tileEntity.AddScale(Vector3.one);
			// The tile starts at the appear height from the animation params. x and z are
			// truncated to int for its coordinates, so 2.7 becomes coordinate 2.
			tileEntity.AddPosition(new Vector3(x, _tileAnimationParams.appearY, z));
			tileEntity.AddTileCoords((int)x, (int)z);
			tileEntity.AddTileGenerationPhase(TileGenerationPhase.New);
			tileEntity.isEndOfLevel = isLevelEnd;
			tileEntity.isWaveApperancePattern = isWavePattern;
			return tileEntity;
		}
		
		public void CreateEmptyTiles(int sizeX, int sizeY, bool isWavePattern = false)
		{
			// Fills cells from -tileDestroyDistance up to sizeX-1 and sizeY-1, using the same
			// liveness check as RebuildBoard.
			for (var x = -_boardConfig.tileDestroyDistance; x < sizeX; x++)
			{
				for (var y = -_boardConfig.tileDestroyDistance; y < sizeY; y++)
				{
					var tileEntity = _tileIndex.Get(x, y);
					if (tileEntity != null && !tileEntity.flagDestroy && !tileEntity.isFalling)
					{
						continue;
					}

					CreateEmptyTile(x, y, false, isWavePattern);
				}
			}
		}

		public Vector3 Get2DVectorBetweenTilesOnPositions(Vector3 fromTilePositon, Vector3 toTilePosition)
		{
			var from = _tileIndex.Get(fromTilePositon);
			var to = _tileIndex.Get(toTilePosition);

			if (from == null || to == null)
			{
				// A missing tile at either end gives a zero vector rather than an error.
				return Vector3.zero;
			}

			var vector = to.position.value - from.position.value;
			return new Vector3(vector.x, 0, vector.z);
		}

		public Vector2Int GetTileCoords(Vector3 position)
		{
			// Rounds to the nearest tile: with tileSize 2, x = 3.1 gives 1.55 and coordinate 2.
			return new Vector2Int(Mathf.RoundToInt(position.x / _boardConfig.tileSize),
				Mathf.RoundToInt(position.z / _boardConfig.tileSize));
		}

		public Vector3 GetAdjentTilePosition(Vector3 currentPosition, Vector3 direction)
		{
			var tilePosition = _tileIndex.Get(currentPosition + direction * _boardConfig.tileSize);
			if (tilePosition != null)
			{
				return _tileIndex
					.Get(currentPosition + direction * _boardConfig.tileSize).position.value;
			}

			var tileCoords = GetTileCoords(currentPosition);
			// When no tile is there, the result is one step along direction added to the current
			// rounded tile coordinates.
			return direction * _boardConfig.tileSize + new Vector3(tileCoords.x, 0, tileCoords.y);
		}

		public TilesEntity GetAdjentTile(TilesEntity tile, Vector3 direction)
		{
			var position = tile.position.value + direction * _boardConfig.tileSize;
			return _tileIndex.Get(position);
		}

		public void PrepareBoardWithTileset(bool isFullBoard)
		{
			var biome = _contexts.meta.biome.value;
			var spawnPos = new Vector3(-1, 0, -1);
			var bonfireTileset = biome.tilesets.Find(b => b.isBonfire);

			if (bonfireTileset != null)
			{
				_tilesetService.SpawnTilesetInstance(spawnPos, bonfireTileset);
				var sizeX = 0;
				var sizeY = 0;
				// A full board fills boardSize cells on each axis. Otherwise only the bonfire
				// preview area minus one per axis is filled, so a 5x4 preview fills x up to 3 and
				// y up to 2.
				if (isFullBoard)
				{
					sizeX = sizeY = _boardConfig.boardSize;
				}
				else
				{
					var bonfireTilesetSize = bonfireTileset.GetPreviewSize();
					sizeX = bonfireTilesetSize.x - 1;
					sizeY = bonfireTilesetSize.y - 1;
				}

				CreateEmptyTiles(sizeX, sizeY);
			}
			else
			{
				// Biomes without a bonfire tileset get a full board with the wave appearance flag
				// set.
				CreateEmptyTiles(_boardConfig.boardSize, _boardConfig.boardSize, true);
			}
		}
		
		public void SpawnPickupOnTile(TilesEntity tileEntity, Pickup pickup)
		{
			var pickupEntity = _contexts.core.CreateEntity();
			pickup.Create(pickupEntity, tileEntity.position.value);

			tileEntity.flagDontSpawn = true;
		}
	}
}
