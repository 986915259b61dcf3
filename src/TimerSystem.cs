using Zalvevex.Timer;

namespace Zalvevex
{
    /// <summary>
    /// Counts every Timer down in the core and tiles contexts and removes it when it runs out; the
    /// systems waiting on Timer.Removed() react to that removal.
    /// </summary>
    public class TimerSystem : InjectableFeature
    {
        public TimerSystem(Contexts contexts)
        {
            Add(new UpdateTimersSystem<CoreEntity>(contexts.core.GetGroup(CoreMatcher.Timer)));
            Add(new UpdateTimersSystem<TilesEntity>(contexts.tiles.GetGroup(TilesMatcher.Timer)));
        }
    }
}
