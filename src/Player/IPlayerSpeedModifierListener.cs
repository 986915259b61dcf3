/*
 * Declares a listener receiving the player's changed speed modifier as a float.
 */
using UnityEngine;

namespace Zalvevex.Player
{
    public interface IPlayerSpeedModifierListener
    {
        void OnPlayerSpeedModifierChanged(float val);
    }
}
