/*
 * Pickup asset type for extra lives, with no fields beyond those it inherits.
 */
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    [CreateAssetMenu(menuName = "Pickup/Extra Life")]
    public class ExtraLifePickup : BasicPickup
    {
    }
}
