/*
 * Attaches the remote previous game version to the version entity, defaulting to 0.0.0 when remote
 * settings lack it.
 */
using Entitas;

namespace Zalvevex.GameVersion {
    public class InitPreviousVersionSystem : IInitializeSystem {
        private Contexts _contexts;

        public InitPreviousVersionSystem(Contexts contexts) {
            _contexts = contexts;
        }

        public void Initialize() {
            _contexts.meta.gameVersionEntity.AddPreviousVersion(
                UnityEngine.RemoteSettings.GetString("previousGameVersion", "0.0.0")
            );
        }
    }
}
