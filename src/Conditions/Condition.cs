/*
 * Base asset type for conditions; subclasses implement IsFulfilled with the injected _contexts.
 */
using Entitas;
using UnityEngine;
using Zenject;

namespace Zalvevex.Conditions
{
    public abstract class Condition : ScriptableObject
    {
        [Inject] protected readonly Contexts _contexts;
        
        public abstract bool IsFulfilled();
    }
}
