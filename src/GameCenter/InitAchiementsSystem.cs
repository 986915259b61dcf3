/*
 * At startup, initialises the achievement config and then the reporting service. The service
 * subscribes to the triggers in that config's map, so the config is prepared first.
 */
using Entitas;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitAchiementsSystem : IInitializeSystem
    {
        [Inject]
        private readonly AchievementConfig _achievementConfig;
        [Inject]
        private readonly ReportAchievementService _achievementService;
        public InitAchiementsSystem(Contexts contexts)
        {
        }
        public void Initialize()
        {
            _achievementConfig.Init();

            _achievementService.Init();
        }
    }
}
