/*
 * Finds the tutorial image window once the UI scene loads. The constructor subscribes to
 * sceneLoaded; when a scene named UIScene arrives, the handler searches it, unsubscribes and
 * stores the result in ImageWindow, which stays null until then.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace Zalvevex.Tutorial
{
    public class TutorialImageWindowService
    {
        const string UI_SCENE_NAME = "UIScene";

        public TutorialImageWindow ImageWindow { get; private set; }

        public TutorialImageWindowService()
        {
            SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        }

        void SceneManager_sceneLoaded(Scene scene, LoadSceneMode arg1)
        {
            if (scene.name == UI_SCENE_NAME)
            {
                var imageWindow = FindImageWindow(scene);

                SceneManager.sceneLoaded -= SceneManager_sceneLoaded;

                ImageWindow = imageWindow;
            }

        }

        /// <summary>
        /// Roots are searched in order, inactive children included, and the first window found
        /// wins; if there is none the result is null, and because the handler has already
        /// unsubscribed, the scene is not searched again.
        /// </summary>
        TutorialImageWindow FindImageWindow(Scene uiScene)
        {
            GameObject[] roots = uiScene.GetRootGameObjects();
            TutorialImageWindow result = null;
            foreach (var root in roots)
            {
                result = root.GetComponentInChildren<TutorialImageWindow>(true);
                if (result != null)
                {
                    break;
                }
            }
            return result;
        }
    }
}
