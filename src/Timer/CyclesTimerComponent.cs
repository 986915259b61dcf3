/*
 * Core and tiles component holding how many cycles remain.
 */
using Entitas;

namespace Zalvevex.Timer
{
    [Tiles, Core]
    public class CyclesTimerComponent : IComponent
    {
        public int cyclesLeft;
    }
}
