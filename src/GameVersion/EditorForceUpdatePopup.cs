/*
 * Implements IForceUpdatePopup with a Show method that returns at once without opening any dialog.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameVersion {
    public class EditorForceUpdatePopup : IForceUpdatePopup {
        [Inject]
        private readonly LocalizationService _localizationService;

        public void Show() {
            
        }
    }
}
