/*
 * Stores the running application version in the unique meta GameVersion component, creating the
 * entity that later version systems extend.
 */
using Entitas;

namespace Zalvevex.GameVersion {
    public class InitGameVersionSystem : IInitializeSystem {
        private Contexts _contexts;

        public InitGameVersionSystem(Contexts contexts) {
            _contexts = contexts;
        }

        public void Initialize() {
            _contexts.meta.ReplaceGameVersion(UnityEngine.Application.version);
        }
    }
}
