/*
 * Pickup asset type for immortality, with no fields beyond those it inherits.
 */
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{
    [CreateAssetMenu(menuName = "Pickup/Immortality")]
    public class ImmortalityPickup : BasicPickup
    {
    }
}
