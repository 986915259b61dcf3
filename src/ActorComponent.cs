/*
 * Holds an entity's IActor; the primary index allows lookup of the entity by actor.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core, Tiles]
    public class ActorComponent : IComponent
    {
        [PrimaryEntityIndex] public IActor instance;
    }
}
