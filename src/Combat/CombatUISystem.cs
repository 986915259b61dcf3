/*
 * Feature grouping the combat UI systems, holding one child, NeutralizeDamageSystem.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Combat
{
    public class CombatUISystem : InjectableFeature
    {
        public CombatUISystem(Contexts contexts)
        {
            Add(new NeutralizeDamageSystem(contexts));
        }
    }
}
