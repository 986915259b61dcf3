/*
 * Runs the pickup systems in order: spawn, mark collisions as Picked, destroy picked pickups, then
 * clear all pickups at GameOver.
 */
namespace Zalvevex.Effect.Pickup
{
    public class PickupCoreSystem:InjectableFeature
    {
        public PickupCoreSystem(Contexts contexts)
        {
            Add(new SpawnPickupSystem(contexts));
            Add(new PickupCollisionSystem(contexts));
            Add(new PickPickupSystem(contexts));
            Add(new ClearRoundPickupsSystem(contexts));
        }
    }
}
