/*
 * Notifies every IGameRestart component of a restart. It asks Unity for all loaded GameObjects,
 * inactive ones included, then calls OnGameRestart on each component that implements the interface
 * and skips null entries.
 */
using UnityEngine;

namespace Zalvevex
{
    public class GameRestartService : IGameRestartService
    {
        public void RestartNow()
        {
            var objectsInScene = Resources.FindObjectsOfTypeAll<GameObject>();
            foreach (var go in objectsInScene)
            {
                var objs = go.GetComponents<IGameRestart>();
                if (objs != null)
                {
                    foreach (var obj in objs)
                    {
                        if (obj != null)
                        {
                            obj.OnGameRestart();
                        }
                    }
                }
            }
        }
    }
}
