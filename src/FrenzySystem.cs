/*
 * Runs the frenzy systems in this order: reset, countdown, level up on kills, level reset on
 * timeout, then listener notification. Because notification comes last, a level change made
 * earlier in the frame reaches listeners in that same frame.
 */
using Entitas;
using Zalvevex.Frenzy;

namespace Zalvevex
{
    public class FrenzySystem : InjectableFeature
    {
        public FrenzySystem(Contexts contexts)
        {
            Add(new ResetFrenzySystem(contexts));
            Add(new FrenzyTimerSystem(contexts));
            Add(new IncreaseFrenzyLevelSystem(contexts));
            Add(new DecreaseFrenzyLevelSystem(contexts));
            Add(new NotifyFrenzyLevelListeners(contexts));
        }
    }
}
