/*
 * Flags the version entity as newest when the running version string exactly equals the remote
 * newest one, so both must already be set.
 */
using Entitas;

namespace Zalvevex.GameVersion {
    public class InitIsNewestVersionSystem : IInitializeSystem {
        private Contexts _contexts;

        public InitIsNewestVersionSystem(Contexts contexts) {
            _contexts = contexts;
        }

        public void Initialize() {
            MetaEntity gameVersion = _contexts.meta.gameVersionEntity;
            gameVersion.AddIsNewestVersion(gameVersion.gameVersion.value == gameVersion.newestVersion.value);
        }
    }
}
