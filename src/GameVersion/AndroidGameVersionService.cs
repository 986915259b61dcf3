/*
 * Android version rules, reading the required version and the force-update time from remote
 * settings.
 */
using UnityEngine;

namespace Zalvevex.GameVersion {
    public class AndroidGameVersionService : GameVersionService {
        protected override bool IsCurrentVersionSupported() {
            string current  = Application.version;
            // Defaulting to the running version means a missing key compares the version with
            // itself, which counts as supported.
            SetString(ref current, "requiredVersionAndroid");

            return IsCurrentVersionSupported(Application.version, current);
        }

        protected override bool IsForceUpdateDate() {
            string force = null;
            SetString(ref force, "forceUpdateTimeAndroid");

            return IsAfterForceUpdateDate(force);
        }
    }
}
