/*
 * Flag component in the Tween context that carries no data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
[Tween]
public class MovementTweenComponent : IComponent { }
}
