/*
 * Pickup asset type for invincibility, with no fields beyond those it inherits.
 */
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    [CreateAssetMenu(menuName = "Pickup/Invincibility")]
    public class InvincibilityPickup : BasicPickup
    {
    }
}
