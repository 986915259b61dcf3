/*
 * Core flag component with no data that marks an entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
[Core]
public class ForcedMovementComponent : IComponent { }
}
