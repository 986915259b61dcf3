/*
 * Component holding a list of child entities, in the Core and Tiles contexts.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Actor
{
    [Core, Tiles]
    public class ChildrenComponent : IComponent
    {
        public List<IEntity> list;
    }
}
