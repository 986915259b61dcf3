/*
 * At initialization, asks the injected version service whether an update must be forced, and if so
 * shows the injected force-update popup.
 */
using Entitas;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameVersion {
    public class InitIsVersionSupportedSystem : IInitializeSystem {
        [Inject]
        private readonly GameVersionService _service;
        [Inject]
        private readonly IForceUpdatePopup  _popup;
        
        public InitIsVersionSupportedSystem(Contexts contexts) {
        }

        public void Initialize() {
            CheckIfVersionOutdated();
        }

        private void CheckIfVersionOutdated() {
            if(_service.ShouldForceUpdate()) {
                _popup.Show();
            }
        }
    }
}
