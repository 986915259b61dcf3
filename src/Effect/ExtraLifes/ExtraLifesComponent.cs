/*
 * Extra lives an entity has; an absent component counts as zero.
 */
using Entitas;

namespace Zalvevex.Effect.ExtraLifes
{
    [Core]
    public class ExtraLifesComponent : IComponent
    {
        public int amount;
    }
}
