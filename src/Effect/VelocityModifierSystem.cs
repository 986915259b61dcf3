/*
 * Runs the view update before the request consumer, followed by the GameOver reset of the speed
 * modifier.
 */
namespace Zalvevex.Effect
{
    public class VelocityModifierSystem : InjectableFeature
    {
        public VelocityModifierSystem(Contexts contexts)
        {
            Add(new VelocityModifier.UpdateVelocityModifierViewSystem(contexts));
            Add(new VelocityModifier.ConsumeVelocityModifierSystem(contexts));
            
            Add(new RemoveVelocityModifierSystem(contexts));
        }
    }
}
