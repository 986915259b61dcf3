using Zalvevex.Animation;
using Zalvevex.Movement;

namespace Zalvevex
{
    /// <summary>
    /// Turning and direction animations: rotations ease toward their targets, then the direction
    /// views are told which way their entity now moves.
    /// </summary>
    public class AnimationSystem : InjectableFeature
    {
        public AnimationSystem(Contexts contexts)
        {
            Add(new RotationSystem(contexts));
            Add(new FaceDestinationSystem(contexts));
            Add(new UpdateAnimationDirectionSystem(contexts));
        }
    }
}
