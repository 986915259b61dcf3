/*
 * Attaches the remote newest game version to the version entity, defaulting to 0.0.0 when the key
 * is absent.
 */
using Entitas;

namespace Zalvevex.GameVersion {
    public class InitNewestVersionSystem : IInitializeSystem {
        private Contexts _contexts;

        public InitNewestVersionSystem(Contexts contexts) {
            _contexts = contexts;
        }

        public void Initialize() {
            _contexts.meta.gameVersionEntity.AddNewestVersion(
                UnityEngine.RemoteSettings.GetString("newestGameVersion", "0.0.0")
            );
        }
    }
}
