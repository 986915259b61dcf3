// Replacement for Zenject's SceneContext: a MonoBehaviour that, before any other Awake of its scene (the host creates it first), installs its installers into a new container, injects the queued objects and then the scene's MonoBehaviours, then makes the NonLazy bindings.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenject
{
    public class SceneContext : MonoBehaviour
    {
        // Run in list order: the ScriptableObject installers first, then the MonoInstallers.
        public List<ScriptableObjectInstaller> scriptableObjectInstallers = new List<ScriptableObjectInstaller>();
        // When empty, every MonoInstaller of the scene is run, in hierarchy order.
        public List<MonoInstaller> monoInstallers = new List<MonoInstaller>();

        public DiContainer Container { get; private set; }

        void Awake()
        {
            var scene = gameObject.scene;
            Container = new DiContainer { Scene = scene };
            var roots = scene.GetRootGameObjects();

            foreach (var installer in scriptableObjectInstallers)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }
            var monos = monoInstallers.Count > 0
                ? monoInstallers
                : roots.SelectMany(r => r.GetComponentsInChildren<MonoInstaller>(true)).ToList();
            foreach (var installer in monos)
            {
                installer.Container = Container;
                installer.InstallBindings();
            }

            // The queued instances first, as Zenject does, so the scene's [Inject] methods find them ready.
            Container.FlushQueue();
            foreach (var behaviour in roots.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true)).ToList())
            {
                Container.EnsureInjected(behaviour);
            }
            Container.CreateNonLazy();
        }
    }
}
