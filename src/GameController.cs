/*
 * Builds and runs the game's root system tree. On Start it registers itself on a meta entity as a
 * storage reload listener, fixes the random seed, adds every system to one InjectableFeature,
 * injects that tree from the Zenject container and initializes it. Each frame Update runs Execute
 * then Cleanup on the whole tree. When storage is reloaded, a coroutine tears the systems down,
 * resets all contexts, replaces the container and reloads MainScene from scratch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Common;
using Zalvevex.GameCenter;
using Zalvevex.Session;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class GameController : MonoBehaviour, IStorageReloadListener
    {
        private InjectableFeature _systems;
        [Inject] private Contexts   _contexts;
        [Inject] private DiContainer _container;

        void Start()
        {
            // Registering this component is what lets StorageReloaded be called later.
            _contexts.meta.CreateEntity().AddStoregeReloadListener(this);
            
            // A fixed seed makes UnityEngine.Random give the same sequence on every launch.
            UnityEngine.Random.InitState(44);

            _systems = new InjectableFeature("Root system");
            CreateSystems(_contexts);
            InitializeSystems();
        }

        /// <summary>
        /// Event systems, request cleanup and DestroySystem are added after all gameplay systems,
        /// so they come last in the tree.
        /// </summary>
        private void CreateSystems(Contexts contexts)
        {
            _systems.Add(new RemoteSettings.RemoteSettingsSystem(contexts));
            _systems.Add(new Migration.MigrationSystem(contexts));
            _systems.Add(new GameVersion.GameVersionSystem(contexts));
            _systems.Add(new SessionSystem(contexts));
            _systems.Add(new InAppSystem(contexts));
            _systems.Add(new UserSystem(contexts));
            _systems.Add(new LevelsSystem(contexts));
            _systems.Add(new QualitySystem(contexts));
            _systems.Add(new GameStateSystem(contexts));
            _systems.Add(new TutorialSystem(contexts));
            _systems.Add(new InputSystem(contexts));
            _systems.Add(new InitialOfferSystem(contexts));
            _systems.Add(new PlayerSystem(contexts));
            _systems.Add(new AnimationSystem(contexts));
            _systems.Add(new BoardSystem(contexts));
            _systems.Add(new PrewarmAssets.PrewarmAssetsSystem(contexts));
            _systems.Add(new EffectSystem(contexts));
            _systems.Add(new CombatSystem(contexts));
            _systems.Add(new FrenzySystem(contexts));
            _systems.Add(new CameraSystem(contexts));
            _systems.Add(new MovementSystem(contexts));
            _systems.Add(new Revive.ReviveSystem(contexts));
            _systems.Add(new InAppPurchasesSystem(contexts));
            _systems.Add(new CurrenciesSystem(contexts));
            _systems.Add(new TweenSystem(contexts));
            _systems.Add(new ActorSystem(contexts));
            _systems.Add(new TimerSystem(contexts));
            _systems.Add(new RoundSystem(contexts));
            _systems.Add(new Zalvevex.Ads.AdsSystem(contexts));
            _systems.Add(new SkinsSystem(contexts));
            _systems.Add(new GameCenterSystem(contexts));
            _systems.Add(new SaveSystem(contexts));
            _systems.Add(new SoundsSystem(contexts));
            _systems.Add(new MusicSystem(contexts));
            _systems.Add(new Notifications.NotificationSystem(contexts));
            _systems.Add(new RateUs.RateUsSystem(contexts));
            _systems.Add(new StatsSystem(contexts));

            // Event systems
            _systems.Add(new CoreEventSystems(contexts));
            _systems.Add(new MetaEventSystems(contexts));
            _systems.Add(new RequestsEventSystems(contexts));
            _systems.Add(new RequestsCleanupSystems(contexts));
		
            // Destroy systems
            _systems.Add(new DestroySystem(contexts));
        }

        private void InitializeSystems()
        {
            // Injection happens before Initialize, so systems can use injected services in their
            // own setup.
            _systems.IncjectSelfAndChildren(_container);
            _systems.Initialize();
        }

        void Update()
        {
            _systems.Execute();
            _systems.Cleanup();
        }

        public void StorageReloaded()
        {
            // StartCoroutine cannot run on an inactive GameObject, so a reload while inactive is
            // ignored.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(RestartGameCoroutine());
            }
        }

        private System.Collections.IEnumerator RestartGameCoroutine()
        {
            // Waiting one frame lets the reload callback return before the systems it came from
            // are torn down.
            yield return null;
            // Disabling stops Update from executing systems while they are cleared, deactivated
            // and torn down.
            enabled = false;
            _systems.ClearReactiveSystems();
            _systems.DeactivateReactiveSystems();
            _systems.TearDown();
            _contexts.Reset();
            // The new feature is empty, so the frames between re-enabling and the scene load
            // execute nothing.
            _systems = new InjectableFeature();
            // Unbinding clears the old container before the field is given a fresh, empty one.
            _container.UnbindAll();
            _container = new DiContainer();
            enabled = true;
            yield return null;

            // Single mode unloads every open scene, so the game restarts from a clean MainScene.
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
        }
    }
}
