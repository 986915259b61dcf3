using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Scene component behind IPirateChecker. The app counts as official only when the engine can
    /// check the build and vouches for it; where it cannot check, or before Awake has run, it does
    /// not.
    /// </summary>
    public class PirateCheckerService : MonoBehaviour, IPirateChecker
    {
        private bool _isOfficial;

        public bool IsCheckReady { get; private set; }

        private void Awake()
        {
            _isOfficial = Application.genuineCheckAvailable && Application.genuine;
            IsCheckReady = true;
        }

        public bool IsOfficialApp()
        {
            return _isOfficial;
        }
    }
}
