/*
 * Reacts to tiles reaching the TilesetChildrenDone phase, advances each one to SafePathDone, and
 * forces a few of them safe. A tile is a candidate when it is alive, safe within its tileset (or
 * has no tileset), and has an accessible neighbour one unit toward -x or -z. Candidates nearest
 * the far corner are preferred.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
	public class EnsureAccessibleTilesSystem : ReactiveSystem<TilesEntity>
	{
		[Inject] private readonly TilePositionIndex _tileIndex;
		[Inject] private readonly BoardConfig _boardConfig;
		[Inject] private readonly TilesetAccessiblityCache _tilesetCache;

		private readonly List<TilesEntity> _candidates;

		public EnsureAccessibleTilesSystem(Contexts contexts) : base(contexts.tiles)
		{
			_candidates = new List<TilesEntity>();
		}

		protected override ICollector<TilesEntity> GetTrigger(IContext<TilesEntity> context)
		{
			return context.CreateCollector(TilesMatcher.AllOf(TilesMatcher.Tile, TilesMatcher.TileGenerationPhase));
		}

		protected override bool Filter(TilesEntity entity)
		{
			return entity.isTile && entity.hasTileGenerationPhase &&
				   entity.tileGenerationPhase.value == TileGenerationPhase.TilesetChildrenDone;
		}

		protected override void Execute(List<TilesEntity> entities)
		{
			MarkCandidates(entities);
			PickCandidates();
		}

		private void MarkCandidates(List<TilesEntity> entities)
		{
			_candidates.Clear();

			foreach (var tileEntity in entities)
			{
				CheckCandidate(tileEntity);
				// Every collected tile advances its phase, whether or not it became a candidate.
				MarkDone(tileEntity);
			}
		}

		private void PickCandidates()
		{
			// Sorting puts the largest x+z first.
			_candidates.Sort(Compare);

			for (var i = 0; i < _boardConfig.minSafeTileCount && _candidates.Count > 0; i++)
			{
				// Each pick is random among the first minSafeTileCount remaining candidates. With
				// minSafeTileCount 2 and sums 5, 4 and 3, the first pick is 5 or 4, and the second
				// comes from what remains of the top two.
				var index = UnityEngine.Random.Range(0, Mathf.Min(_boardConfig.minSafeTileCount, _candidates.Count));
				_candidates[index].isForcedSafe = true;
				_candidates.RemoveAt(index);
			}
		}

		private void CheckCandidate(TilesEntity entity)
		{
			if (!entity.isEnabled || entity.flagDestroy)
			{
				return;
			}

			if (!CheckSafeInTileset(entity))
			{
				return;
			}

			CheckNeighbours(entity);
		}

		private static void MarkDone(TilesEntity tileEntity)
		{
			tileEntity.ReplaceTileGenerationPhase(TileGenerationPhase.SafePathDone);
		}

		private bool CheckSafeInTileset(TilesEntity entity)
		{
			if (!entity.hasTilesetChild || !entity.tilesetChild.parent.hasTilesetInstance)
			{
				return true;
			}

			var tilesetInstanceComponent = entity.tilesetChild.parent.tilesetInstance;

			return _tilesetCache.IsSafe(tilesetInstanceComponent.tileset, entity.tilesetChild.localPos);
		}

		private void CheckNeighbours(TilesEntity entity)
		{
			var bottom = _tileIndex.Get(entity.position.value + Vector3.left);
			var right = _tileIndex.Get(entity.position.value + Vector3.back);

			if ((bottom != null && bottom.isAccesible) || (right != null && right.isAccesible))
			{
				_candidates.Add(entity);
			}
		}

		private int Compare(TilesEntity x, TilesEntity y)
		{
			var a = x.position.value;
			var b = y.position.value;

			return (b.x + b.z).CompareTo(a.x + a.z);
		}
	}
}
