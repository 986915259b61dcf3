/*
 * Computes cycle timing for cycle traps. A trap's period is onCycles plus offCycles cycles; cycle
 * numbers up to onCycles are deadly and higher ones are safe. SetUpTrap picks a starting cycle
 * from the trap type and the tile's distance to the player. SetCycleTrapStartValues turns that
 * cycle into the isDeadly flag and a Timer lasting a whole number of cycles, where each cycle
 * takes CycleTime, the tile size divided by the player's speed.
 */
using Zalvevex.Board;
using UnityEngine;
using Zenject;

namespace Zalvevex.Traps
{
    public class CycleTrapService
    {
        [Inject]
        readonly BoardConfig _boardConfig;

        [Inject]
        readonly Contexts _contexts;

        [Inject]
        readonly PlayerConfig _playerConfig;

        public int GetCycles(TilesEntity entity)
        {
            CycleTrapTile instance = entity.cycleTrapTile.instance;
            return instance.offCycles + instance.onCycles;
        }

        public int GetDefaultTrapCycle(TilesEntity entity)
        {
            int cycles = GetCycles(entity);
            int distance = GetDistanceToPlayer(entity.position.value);
            // Example: a period of 5 at distance 7 gives cycle 2. A period of 0 makes the integer
            // modulo throw DivideByZeroException.
            return distance % cycles;
        }

        public void SetUpTrap(TilesEntity entity, bool additionalCycle = false)
        {
            var type = entity.cycleTrapType.type;
            // Types other than AlwaysDeadly and AlwaysSafe keep cycle 0, which is deadly when
            // onCycles is non-negative and maps to onCycles plus 1 cycles of timer.
            int correctedCycle = 0;

            if (type == CycleTrapTile.TrapType.AlwaysDeadly)
            {
                correctedCycle = SetUpAlwaysDeadlyCycle(entity);
            }
            else if (type == CycleTrapTile.TrapType.AlwaysSafe)
            {
                correctedCycle = SetUpAlwaysSafeCycle(entity);
            }

            SetCycleTrapStartValues(entity, correctedCycle, additionalCycle);
        }

        public void SetCycleTrapStartValues(TilesEntity entity, int correctedCycle, bool additionalCycle = false)
        {
            var cycleTrapTile = entity.cycleTrapTile.instance;
            bool isSafeCycle = IsSafeCycle(correctedCycle, cycleTrapTile);
            bool isDeadly = !isSafeCycle;

            int cycle = MapCycle2Timer(correctedCycle, isDeadly, cycleTrapTile);

            if (additionalCycle)
            {
                // This removes one cycle after the minimum of 1 has been applied, so a one-cycle
                // start becomes a timer of 0.
                cycle--;
            }

            float timer = cycle * CycleTime();
            entity.isDeadly = isDeadly;
            entity.AddTimer(timer);
        }

        public float CycleTime()
        {
            float speed = _contexts.core.playerEntity.speed.value;
            // A stationary player, or one with a non-positive speed, falls back to the configured
            // speed, which avoids dividing by zero. With tileSize 2 and speed 8, a cycle lasts
            // 0.25 s.
            if (speed <= 0)
            {
                speed = _playerConfig.parameters.speed;
            }

            return _boardConfig.tileSize / speed;
        }

        public int NextSafeCycle(int cycle, CycleTrapTile tile)
        {
            int maxCycle = tile.offCycles + tile.onCycles;

            if (IsSafeCycle(cycle, tile))
            {
                return cycle;
            }

            // Returns the first safe cycle counting up from 1, which is onCycles plus 1. When
            // offCycles is 0 no cycle qualifies and the fallback of 1 is returned.
            for (int i = 1; i <= maxCycle; i++)
            {
                if (IsSafeCycle(i, tile))
                {
                    return i;
                }
            }

            return 1;
        }

        int GetDistanceToPlayer(Vector3 position)
        {
            var tilePos = new Vector2Int(Mathf.RoundToInt(position.x), Mathf.RoundToInt(position.z));
            var playerPos = Contexts.sharedInstance.core.playerEntity.tileCoords;

            int distanceX = tilePos.x - playerPos.x;
            int distanceY = tilePos.y - playerPos.y;

            // This is the absolute value of the summed signed differences, so offsets can cancel:
            // dx 3 and dy -3 give 0.
            return Mathf.Abs(distanceX + distanceY);
        }

        bool IsSafeCycle(int cycle, CycleTrapTile tile)
        {
            return cycle > tile.onCycles;
        }

        int MapCycle2Timer(int cycle, bool isDeadly, CycleTrapTile tile)
        {
            int timer = 0;

            if (isDeadly)
            {
                // Returns the cycles left in the current phase, counting the current one. With
                // onCycles 3 and offCycles 2, deadly cycle 2 gives 2, and safe cycle 4 gives 5
                // plus 1 minus 4, also 2.
                timer = tile.onCycles + 1 - cycle;
            }
            else
            {
                timer = tile.onCycles + tile.offCycles + 1 - cycle;
            }

            return Mathf.Max(1, timer);
        }

        int SetUpAlwaysDeadlyCycle(TilesEntity e)
        {
            int maxCycle = GetCycles(e);
            int defaultCycle = GetDefaultTrapCycle(e);

            // Example with a period of 5: default cycle 2 gives -1, which wraps to 4; default
            // cycle 0 gives 1, which is kept.
            int newCycle = 1 - defaultCycle;
            if (newCycle < 1)
            {
                newCycle = maxCycle + newCycle;
            }

            return newCycle;
        }

        int SetUpAlwaysSafeCycle(TilesEntity e)
        {
            int maxCycle = GetCycles(e);
            int defaultCycle = GetDefaultTrapCycle(e);

            int nextCycle = NextSafeCycle(defaultCycle, e.cycleTrapTile.instance);
            // Example with onCycles 3 and offCycles 2: default 2 has next safe cycle 4, so the
            // result is 2. Default 4 is already safe, so the difference is 0 and the result
            // becomes the period, 5.
            int newCycle = nextCycle - defaultCycle;

            if (newCycle < 1)
            {
                newCycle = maxCycle;
            }

            return newCycle;
        }
    }
}
