/*
 * Destructible asset whose ToString returns the localized text for its locString key through an
 * injected localization service.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Destructibles/Basic Destructible")]
    public class BasicDestructible : ScriptableObject
    {
        public string locString;
        [Inject] private readonly LocalizationService _localization;

        public override string ToString()
        {
            return _localization.GetLocalizedText(locString);
        }
    }
}
