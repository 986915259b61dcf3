/*
 * Additively loads a core scene and a list of extra scenes, reporting combined progress to
 * OnProgressChanged subscribers each frame. When every load finishes, it makes the core scene
 * active, raises the static BootDone event and fades out the child CanvasGroup. It then sets
 * IsDone and destroys its own GameObject, so this object exists only for one boot.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Zalvevex
{
    public class BootStrapper : MonoBehaviour
    {
        public string coreScene;
        public string[] additionalScenes;
        private float loadingStartTime;
        public event Action<float> OnProgressChanged = _ => { };
        public static event Action BootDone = () => { };
        public static bool IsDone { get; protected set; }
        void Start()
        {
            StartCoroutine(LoadRoutine());
        }

        IEnumerator LoadRoutine()
        {
            OnProgressChanged(0);
            // The short delay comes before timing and loading begin.
            yield return new WaitForSeconds(.1f);

            loadingStartTime = Time.time;

            // Scenes that are already loaded get no operation; if none are left, the loop below
            // ends at once with progress 1.
            var asyncOps = LoadScenes();
            while (true)
            {
                var done = true;
                var progress = 1f;

                foreach (var op in asyncOps)
                {
                    done &= op.isDone;
                    // Reported progress is the slowest operation's value: with ops at 0.9 and 0.5
                    // the bar shows 0.5.
                    progress = Mathf.Min(progress, op.progress);
                }
                OnProgressChanged(progress);

                if (done)
                    break;
                yield return null;
            }

            // Runs only after all loads finish, since GetSceneByName finds the core scene only
            // once it is loaded.
            SetCoreSceneActive();

            var canvas = GetComponentInChildren<CanvasGroup>();
            
            OnProgressChanged(1f);
            BootDone();
            // SetUpdate(true) makes the fade ignore Time.timeScale. Nothing after this line runs
            // until the tween completes.
            yield return canvas.DOFade(0f, 0.4f).SetUpdate(true).WaitForCompletion();
            
            yield return new WaitForEndOfFrame();

            IsDone = true;

            Destroy(gameObject);
        }

        List<AsyncOperation> LoadScenes()
        {
            var ops = new List<AsyncOperation>();
            LoadScene(ops, coreScene);
            foreach (var scene in additionalScenes)
            {
                LoadScene(ops, scene);
            }
            return ops;
        }

        void SetCoreSceneActive()
        {
            var coreSceneObj = SceneManager.GetSceneByName(coreScene);
            SceneManager.SetActiveScene(coreSceneObj);
        }

        static void LoadScene(List<AsyncOperation> ops, string sceneName)
        {
            if (!SceneManager.GetSceneByName(sceneName).isLoaded)
            {
                ops.Add(SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive));
            }
        }
    }

}
