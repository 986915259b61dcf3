using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// Hands the engine's pause and quit messages on to the services (AutoSaveSystem saves on
    /// them). Lives on its own GameObject that survives scene loads.
    /// </summary>
    public class ApplicationEventService : MonoBehaviour, IApplicationEventService
    {
        private static ApplicationEventService _current;

        public BetterEvent ApplicationQuit { get; } = new BetterEvent(4);
        public BetterEvent<bool> ApplicationPause { get; } = new BetterEvent<bool>(4);

        /// <summary>
        /// Each install (a restart installs again) gets a new object; the previous one is destroyed
        /// with the handlers of the services of the old world, so an old storage never writes over
        /// the new one.
        /// </summary>
        public static ApplicationEventService Create()
        {
            if (_current != null)
            {
                Destroy(_current.gameObject);
            }
            _current = new GameObject("ApplicationEventService").AddComponent<ApplicationEventService>();
            DontDestroyOnLoad(_current.gameObject);
            return _current;
        }

        private void OnApplicationPause(bool isPaused)
        {
            ApplicationPause.Invoke(isPaused);
        }

        private void OnApplicationQuit()
        {
            ApplicationQuit.Invoke();
        }
    }
}
