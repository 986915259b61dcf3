/*
 * Request component carrying an amount that is added to the player's speed modifier.
 */
using Entitas;
using Zalvevex.Inventory.Skins;

namespace Zalvevex.Effect.VelocityModifier
{
    [Requests]
    public class VelocityModifierRequestComponent : IComponent
    {
        public float value;
    }
}
