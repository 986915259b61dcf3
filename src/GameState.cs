/*
 * Game states with explicit values that skip 1, so casting 1 to GameState gives an unnamed value;
 * None is the zero default.
 */
using UnityEngine;

namespace Zalvevex
{
    public enum GameState
    {
        None = 0,

        Gameplay = 2,
        GameOver = 3,
        Revive = 4,
        PreGameplay = 5,
        StageCompleted = 6,
    }
}
