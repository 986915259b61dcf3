/*
 * UI-context component linking an entity to a best-score listener callback.
 */
using Entitas;

namespace Zalvevex
{
    [Ui] public class BestScoreListenerComponent : IComponent
    {
        public IBestScoreListener listener;
    }
}
