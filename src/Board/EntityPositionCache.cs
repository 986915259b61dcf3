/*
 * Fixed square array that maps tile coordinates to entities. Coordinates wrap with a modulo, so
 * the window can move across the board without reallocating.
 */
using System;
using Entitas;
using UnityEngine;

namespace Zalvevex.Board
{
	public class EntityPositionCache<TEntity> where TEntity : class, IEntity
	{
		private TEntity[,] _cache;

		private Vector2Int _offset;
		private int _size;


		public EntityPositionCache(int frontRowCount, int backRowCount)
		{
			// With 10 front rows and 3 back rows, the array is 23 by 23 and coordinates shift by
			// 5. So (-3,4) lands in slot (2,9), and (20,0) wraps to slot (2,5).
			_size = frontRowCount * 2 + backRowCount;
			_cache = new TEntity[_size, _size];
			_offset = new Vector2Int(backRowCount + 2, backRowCount + 2);
		}

		public void Add(TEntity entity, Vector2Int position)
		{
			if (Get(position) == entity)
			{
				return;
			}

			var localPos = ToLocal(position);
			try
			{
				_cache[localPos.x, localPos.y] = entity;
			}
			catch (IndexOutOfRangeException)
			{
			}
		}

		public TEntity Get(Vector2Int position)
		{
			var localPos = ToLocal(position);
			// Coordinates below -offset leave a negative remainder in C#, so they count as empty.
			if (localPos.x < 0 || localPos.y < 0)
			{
				return null;
			}
			
			return _cache[localPos.x, localPos.y];
		}

		public TEntity Get(int x, int y)
		{
			return Get(new Vector2Int(x, y));
		}


		public void Release(TEntity entity, Vector2Int position)
		{
			var localPos = ToLocal(position);
			if (localPos.x < 0 || localPos.y < 0)
			{
				return;
			}
			var memeberEntity = _cache[localPos.x, localPos.y];

			if (memeberEntity != null && memeberEntity == entity)
			{
				_cache[localPos.x, localPos.y] = null;
			}
		}

		private Vector2Int ToLocal(Vector2Int position)
		{
			var x = position.x + _offset.x;
			var y = position.y + _offset.y;

			return new Vector2Int(x % _size, y % _size);
		}

		public void ClearCache(object owner)
		{
			for (var x = 0; x < _cache.GetLength(0); x++)
			{
				for (var y = 0; y < _cache.GetLength(1); y++)
				{
					var member = _cache[x, y];
					if (member != null)
					{
						member.Release(owner);
						_cache[x, y] = null;
					}
				}
			}
		}
	}
}
