/*
 * Opens the pause window when the application loses focus or resumes from pause. This happens only
 * during Gameplay, when the round is not already paused and a window is assigned.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex.Round
{
    public class PauseOnLostFocusBehaviour : MonoBehaviour
    {
        [Inject] readonly Contexts _contexts;
        public Window pauseWindow;


        void OnApplicationFocus(bool focus)
        {
            if (pauseWindow != null && !focus && !IsPaused() && IsGameplay()) pauseWindow.Open();
        }

        void OnApplicationPause(bool pause)
        {
            // The window opens on resume (pause is false), not at the moment the application is
            // paused.
            if (pauseWindow != null && !pause && !IsPaused() && IsGameplay()) pauseWindow.Open();
        }

        bool IsPaused()
        {
            return _contexts.core.isRoundPaused;
        }

        bool IsGameplay()
        {
            return _contexts.meta.gameState.current == GameState.Gameplay;
        }
    }
}
