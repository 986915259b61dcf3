/*
 * Core component linking an entity to one velocity modifier view.
 */
using Entitas;

namespace Zalvevex.Effect.VelocityModifier
{
    [Core]
    public class VelocityModifierViewComponent:IComponent
    {
        public IVelocityModifierView instance;
    }
}
