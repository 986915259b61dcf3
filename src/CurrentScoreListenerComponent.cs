/*
 * UI-context component holding a listener for current score changes.
 */
using Entitas;

namespace Zalvevex
{
    [Ui] public class CurrentScoreListenerComponent : IComponent
    {
        public ICurrentScoreListener listener;
    }
}
