/*
 * Declares a listener given both the previous and the current game state.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IGameStateListener
    {
        void StateChanged(GameState prev, GameState current);
    }
}
