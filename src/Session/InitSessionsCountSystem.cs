/*
 * Loads the saved session count from storage into the unique SessionsCount component at startup,
 * defaulting to 0 when nothing is stored; it must run before the increment system reads it.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Session
{
    public class InitSessionsCountSystem : IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;

        private Contexts _contexts;

        public InitSessionsCountSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceSessionsCount(_storageService.GetInt("tbs.sessionsCount", 0));
        }
    }
}
