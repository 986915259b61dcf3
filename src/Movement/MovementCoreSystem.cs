/*
 * Runs movement each frame in this order: accelerate, clamp to the maximum, move by velocity, then
 * turn toward the direction. This order means positions always use the capped speed.
 */
namespace Zalvevex.Movement {
    public class MovementCoreSystem : InjectableFeature {
        public MovementCoreSystem(Contexts contexts) {
            Add(new ApplyAccelerationSystem(contexts));
            Add(new LimitVelocitySystem(contexts));
            Add(new ApplyVelocitySystem(contexts));
            Add(new FaceVelocitySystem(contexts));
        }
    }
}
