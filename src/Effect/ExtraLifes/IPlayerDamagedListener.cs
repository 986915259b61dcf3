/*
 * Declares a listener notified, without details, when the player takes damage.
 */
using UnityEngine;

namespace Zalvevex.Effect.ExtraLifes
{
    public interface IPlayerDamagedListener
    {
        void OnPlayerDamaged();
    }
}
