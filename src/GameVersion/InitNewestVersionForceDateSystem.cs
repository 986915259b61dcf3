/*
 * Attaches the remote newest-version force date to the version entity.
 */
using Entitas;

namespace Zalvevex.GameVersion {
    public class InitNewestVersionForceDateSystem : IInitializeSystem {
        private Contexts _contexts;

        public InitNewestVersionForceDateSystem(Contexts contexts) {
            _contexts = contexts;
        }

        public void Initialize() {
            _contexts.meta.gameVersionEntity.AddNewestVersionForceDate(GetForceDateTime());
        }

        private static System.DateTime GetForceDateTime() {
            string txtDate   = UnityEngine.RemoteSettings.GetString("newestVersionForceDate", null);
            // Without the remote key the date is DateTime.MaxValue, which lies after any real
            // date. Text that DateTime.Parse rejects throws out of Initialize.
            return (txtDate != null) ? System.DateTime.Parse(txtDate) : System.DateTime.MaxValue;
        }
    }
}
