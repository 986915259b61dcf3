/*
 * Meta component holding a listener told whether the round was won.
 */
using Entitas;

namespace Zalvevex.Round
{
    [Meta] public class RoundResultListenerComponent : IComponent
    {
        public IRoundResultListener instance;
    }
}
