/*
 * At startup gives each revive-related unique meta component a starting value: no revive state, no
 * ad or free revive used and all three revive counters at zero, so later systems can read their
 * values directly.
 */
namespace Zalvevex.Revive
{
    using Entitas;

    public class InitReviveSystem : IInitializeSystem
    {
        private Contexts _contexts;

        public InitReviveSystem(Contexts contexts)
        {
            this._contexts = contexts;
        }

        public void Initialize()
        {
            this._contexts.meta.ReplaceReviveState(ReviveState.None);
            this._contexts.meta.ReplaceUsedAdRevive(false);
            this._contexts.meta.ReplaceUsedFreeRevive(false);
            this._contexts.meta.ReplaceRevivesForCurrencyCount(0);
            this._contexts.meta.ReplaceRevivesForAdCount(0);
            this._contexts.meta.ReplaceRevivesCount(0);
        }
    }
}
