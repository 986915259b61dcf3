/*
 * Entity the tween animates; EntityIndex lets tweens be looked up by their target.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Zalvevex.Tween
{
    [Tween]
    public class TweenTargetComponent : IComponent
    {
        [EntityIndex]
        public IEntity target;
    }
}
