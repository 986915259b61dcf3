/*
 * Event data: points gained from kills and the frenzy level then.
 */
using Entitas;

namespace Zalvevex
{
    [Meta] public class KillScoreChangeComponent : IComponent
    {
        public int value;
        public int frenzyLevel;
    }
}
