/*
 * Declares a listener asked to change colors for a new level and its config.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IChangeColorsRequestListener
    {
        void ChangeColors(int newLevel, CurrentLevelConfig config);
    }
}
