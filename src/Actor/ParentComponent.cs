/*
 * Stores a parent entity and a ParentDestroyedStrategy value, in Core and Tiles contexts.
 */
using Entitas;

namespace Zalvevex.Actor
{
    [Tiles, Core]
    public class ParentComponent : IComponent
    {
        public IEntity entity;
        public ParentDestroyedStrategy parentDestroyedStrategy;
    }
}
