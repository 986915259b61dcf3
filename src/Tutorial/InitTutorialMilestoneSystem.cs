using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Tutorial
{
    /// <summary>
    /// Sets the unique tutorial milestone from storage; a first run starts at milestone 0, not
    /// finished.
    /// </summary>
    public class InitTutorialMilestoneSystem : IInitializeSystem
    {
        [Inject] private readonly IStorageService _storageService;

        private readonly Contexts _contexts;

        public InitTutorialMilestoneSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            _contexts.meta.ReplaceTutorialMilestone(
                _storageService.GetInt(SaveTutorialMilestoneSystem.IdKey, 0),
                _storageService.GetString(SaveTutorialMilestoneSystem.NameKey, string.Empty),
                _storageService.GetBool(SaveTutorialMilestoneSystem.FinishedKey, false));
        }
    }
}
