/*
 * Core component that stores a DOTween Ease value for movement.
 */
using DG.Tweening;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement {
[Core]
public class MovementEaseComponent : IComponent {
    public Ease value;
}
}
