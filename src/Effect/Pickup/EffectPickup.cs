/*
 * Effect pickup asset that also lists the damage types its effect applies to.
 */
using System.Collections.Generic;
using Zalvevex.Board;
using Zalvevex.Combat;
using UnityEngine;

namespace Zalvevex.Effect.Pickup
{

    [CreateAssetMenu(menuName = "Pickup/Effect")]
    public class EffectPickup : BasicPickup
    {
        public List<DamageType> AppliesTo;
    }

}
