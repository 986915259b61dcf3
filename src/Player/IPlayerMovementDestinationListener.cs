/*
 * Declares a listener given the player's new movement destination position.
 */
using UnityEngine;

namespace Zalvevex.Player
{
    public interface IPlayerMovementDestinationListener
    {
        void OnPlayerMovementDestinationChanged(Vector3 destination);
    }
}
