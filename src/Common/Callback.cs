/*
 * Abstract asset type whose Invoke runs one action on demand.
 */
using Zenject;
using UnityEngine;
namespace Zalvevex.Common
{
    public abstract class Callback : ScriptableObject
    {
        public abstract void Invoke();
    }
}
