/*
 * Core and tiles component holding the remaining time as a float.
 */
using Entitas;

namespace Zalvevex.Timer
{
    [Core, Tiles]
    public class TimerComponent : IComponent
    {
        public float timeLeft;
    }
}
