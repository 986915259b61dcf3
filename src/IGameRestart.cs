/*
 * Declares a parameterless hook that runs when the game restarts.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IGameRestart
    {
        void OnGameRestart();
    }
}
