/*
 * Keeps an EntityPositionCache in step with an entity group. Entities are stored by tile
 * coordinates when they join the group and released when they leave, and the index retains each
 * one while it is stored. Lookups accept world positions, integers or TileCoords values. Each
 * lookup confirms that the cached entity really sits at the requested cell, because the cache
 * wraps and one slot serves several coordinates.
 */
using System;
using System.Linq;
using Entitas;
using UnityEngine;

namespace Zalvevex.Board
{
	public class PositionIndex<TEntity> where TEntity : class, IEntity, IPositionEntity
	{
		private readonly EntityPositionCache<TEntity> _cache;
		private readonly BoardConfig _boardConfig;

		public PositionIndex(BoardConfig boardConfig, IGroup<TEntity> group)
		{
			_cache = new EntityPositionCache<TEntity>(boardConfig.boardSize, boardConfig.tileDestroyDistance);

			_boardConfig = boardConfig;
			group.OnEntityAdded += OnEntityAdded;
			group.OnEntityRemoved += OnEntityRemoved;
		}

		private void OnEntityAdded(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
		{
			var pos = GetNormalizedPosition(entity, component);
			_cache.Add(entity, pos);

			Retain(entity);
		}

		private void OnEntityRemoved(IGroup<TEntity> group, TEntity entity, int index, IComponent component)
		{
			// When TileCoords itself is removed, the event's component carries the old
			// coordinates, so the right slot is still found.
			var pos = GetNormalizedPosition(entity, component);

			_cache.Release(entity, pos);

			Release(entity);
		}

		private Vector2Int GetNormalizedPosition(TEntity entity, IComponent component)
		{
			var positionComponent = GetTileCoordsComponent(entity, component);
			if (positionComponent == null)
			{
				throw new Exception($" Entity {entity} has no position component");
			}

			return new Vector2Int(positionComponent.x, positionComponent.y);
		}

		private void Release(TEntity entity)
		{
			// Checking the owner set keeps this index from retaining or releasing the same entity
			// twice under SafeAERC.
			if (entity.aerc is SafeAERC aerc)
			{
				if (aerc.owners.Contains(this))
				{
					entity.Release(this);
				}
			}
			else
			{
				entity.Release(this);
			}
		}

		private void Retain(TEntity entity)
		{
			if (entity.aerc is SafeAERC aerc)
			{
				if (!aerc.owners.Contains(this))
				{
					entity.Retain(this);
				}
			}
			else
			{
				entity.Retain(this);
			}
		}

		private TileCoordsComponent GetTileCoordsComponent(TEntity entity, IComponent component)
		{
			if (component is TileCoordsComponent tileCoordsComponent)
			{
				return tileCoordsComponent;
			}

			if (entity is ITileCoordsEntity tileCoordsEntity && tileCoordsEntity.hasTileCoords)
			{
				return tileCoordsEntity.tileCoords;
			}

			return null;
		}

		private Vector2Int NormalizePosition(Vector3 position)
		{
			return new Vector2Int(Mathf.RoundToInt(position.x / _boardConfig.tileSize),
				Mathf.RoundToInt(position.z / _boardConfig.tileSize));
		}

		public TEntity Get(TileCoordsComponent tileCoordsComponent)
		{
			return Get(new Vector2Int(tileCoordsComponent.x, tileCoordsComponent.y));
		}

		public TEntity Get(Vector3 position)
		{
			return Get(NormalizePosition(position));
		}

		public TEntity Get(int x, int y)
		{
			return Get(new Vector2Int(x, y));
		}


		public TEntity Get(Vector2Int position)
		{
			var entity = _cache.Get(position);
			if (!IsPositionValid(entity, position))
			{
				return null;
			}

			return entity;
		}

		public bool Contains(Vector3 position)
		{
			return Get(position) != null;
		}

		public void ClearCache()
		{
			// Releases every stored entity with this index as owner and empties all slots.
			_cache.ClearCache(this);
		}

		private bool IsPositionValid(TEntity entity, Vector2Int pos)
		{
			if (entity == null || !entity.hasPosition)
			{
				return false;
			}

			var entityPos = entity.position.value;

			// A cached entity counts only within half a tile of the cell's world centre. With
			// tileSize 1, an entity at x 2.3 matches cell 2 but not cell 25, which shares its
			// slot.
			return Mathf.Abs(entityPos.x - (pos.x * _boardConfig.tileSize)) <= 0.5f * _boardConfig.tileSize &&
			       Mathf.Abs(entityPos.z - pos.y * _boardConfig.tileSize) <= 0.5f * _boardConfig.tileSize;
		}
	}
}
