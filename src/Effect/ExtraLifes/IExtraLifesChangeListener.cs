/*
 * Declares a listener given the new extra life count after a change.
 */
using UnityEngine;

namespace Zalvevex.Effect.ExtraLifes
{
    public interface IExtraLifesChangeListener
    {
        void OnExtraLifesChanged(int newCount);
    }
}
