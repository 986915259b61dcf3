/*
 * Exposes a static flag, true by default, that Awake sets from Unity's genuine check when the
 * platform supports one.
 */
using UnityEngine;

namespace Zalvevex.Common
{
    public class GenuineChecker : MonoBehaviour
    {
        public static bool IsGenuine { get { return _isGenuine; } set { _isGenuine = value; } }

        private static bool _isGenuine = true;

        private void Awake()
        {
            _isGenuine = Application.genuineCheckAvailable ? Application.genuine : true;
        }
    }
}
