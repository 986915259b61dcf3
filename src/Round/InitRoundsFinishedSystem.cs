/*
 * At startup, loads the finished-rounds count from storage, defaulting to 0, into the unique
 * RoundsFinished component so later increments build on it.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Round
{
    public class InitRoundsFinishedSystem : IInitializeSystem
    {
        [Inject]
        readonly IStorageService _storageService;

        Contexts _contexts;

        public InitRoundsFinishedSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceRoundsFinished(_storageService.GetInt("tbs.meta.roundsFinished", 0));
        }
    }
}
