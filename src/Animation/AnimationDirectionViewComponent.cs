using Entitas;

namespace Zalvevex.Animation
{
    /// <summary>
    /// Links a direction-animation view to a core entity.
    /// </summary>
    [Core]
    public class AnimationDirectionViewComponent : IComponent
    {
        public IAnimationDirectionView instance;
    }
}
