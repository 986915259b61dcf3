/*
 * Core component holding a view that receives new extra-life counts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Effect.ExtraLifes
{
    [Core]
    public class ExtraLifesChangeListenerComponent : IComponent
    {
        public IExtraLifesChangeListener instance;
    }
}
