/*
 * Declares a listener receiving the new level number and its level config.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface ILevelChangedListener
    {
        void LevelChanged(int newLevel, CurrentLevelConfig config);
    }
}
