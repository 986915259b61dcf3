/*
 * At startup, lets the platform manager set itself up and then starts user sign-in, calling
 * Initialize before Authenticate.
 */
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitGameCenterSystem : IInitializeSystem
    {
        [Inject]
        private readonly GameCenterManager _gameCenterManager;
        
        public InitGameCenterSystem(Contexts contexts)
        {
        }
        
        public void Initialize()
        {
            _gameCenterManager.Initialize();
            _gameCenterManager.Authenticate();
        }
    }
}
