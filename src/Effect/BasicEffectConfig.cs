/*
 * Lists the damage types an effect protects from; CheckExtraLifesSystem reads the extra-life
 * entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Zalvevex.Combat;

namespace Zalvevex.Effect
{
    [CreateAssetMenu(menuName = "Effect/BasicEffectConfig")]
    public class BasicEffectConfig : ScriptableObject
    {
        public List<DamageType> ProtectsFrom;
    }
}
