/*
 * Declares a listener receiving the new frenzy level as an integer.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IFrenzyLevelListener
    {
        void LevelChanged(int newLevel);
    }
}
