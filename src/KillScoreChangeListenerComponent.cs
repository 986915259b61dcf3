/*
 * Meta component holding a listener told of each kill score gain.
 */
using Entitas;

namespace Zalvevex
{
    [Meta] public class KillScoreChangeListenerComponent : IComponent
    {
        public IKillScoreChangeListener listener;
    }
}
