/*
 * Declares a popup with a single parameterless Show call.
 */
using UnityEngine;

namespace Zalvevex.GameVersion
{
    public interface IForceUpdatePopup
    {
        void Show();
    }
}
