/*
 * Pickup asset that carries the value sent as a velocity modifier when it is collected.
 */
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    [CreateAssetMenu(menuName = "Pickup/VelocityModifier")]
    public class VelocityModifierPickup : BasicPickup
    {
        public float ModifierValue;
    }
}
