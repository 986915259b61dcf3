/*
 * Declares a service exposing one call that restarts the game immediately.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IGameRestartService
    {
        void RestartNow();
    }
}
