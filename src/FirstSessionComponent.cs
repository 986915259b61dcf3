/*
 * Unique meta flag that is set when storage holds no user id.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex {
    
    [Meta]
    [Unique]
    public class FirstSessionComponent : IComponent { }
}
