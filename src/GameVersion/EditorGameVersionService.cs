/*
 * Compares the running version against 0.0.0 and passes a null force date, which fails parsing and
 * counts as past. Only a version failing that comparison forces an update.
 */
using UnityEngine;

namespace Zalvevex.GameVersion {
    public class EditorGameVersionService : GameVersionService {
        protected override bool IsCurrentVersionSupported() {
            string current  = Application.version;
            current         = "0.0.0";
            return IsCurrentVersionSupported(Application.version, current);
        }

        protected override bool IsForceUpdateDate() {
            string force = null;

            return IsAfterForceUpdateDate(force);
        }
    }
}
