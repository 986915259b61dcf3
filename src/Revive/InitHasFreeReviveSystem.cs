/*
 * At startup sets the meta has-free-revive flag to false, which hides the free option in
 * ShowReviveModalSystem until set otherwise.
 */
namespace Zalvevex.Revive
{
    using Entitas;

    public class InitHasFreeReviveSystem : IInitializeSystem
    {
        private readonly Contexts _contexts;

        public InitHasFreeReviveSystem(Contexts contexts)
        {
            this._contexts = contexts;
        }

        public void Initialize()
        {
            this._contexts.meta.ReplaceHasFreeRevive(false);
        }
    }
}
