/*
 * Tiles-context component linking an entity to a parent tile entity.
 */
using Entitas;

namespace Zalvevex
{
    [Tiles]
    public class RayOfLightComponent : IComponent
    {
        public TilesEntity parent;
    }
}
