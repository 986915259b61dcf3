/*
 * iOS version rules, reading the iOS required version and force-update time keys from remote
 * settings.
 */
using UnityEngine;

namespace Zalvevex.GameVersion {
    public class iOSGameVersionService : GameVersionService {
        protected override bool IsCurrentVersionSupported() {
            string current = Application.version;
            SetString(ref current, "requiredVersionIOS");

            return IsCurrentVersionSupported(Application.version, current);
        }

        protected override bool IsForceUpdateDate() {
            // With no remote value, force stays null, which IsAfterForceUpdateDate treats as
            // already past.
            string force = null;
            SetString(ref force, "forceUpdateTimeIOS");

            return IsAfterForceUpdateDate(force);
        }
    }
}
