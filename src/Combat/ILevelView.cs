/*
 * Declares a view that shows a level number together with two killability flags.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public interface ILevelView
    {
        void SetLevel(int level, bool isKillable, bool setKillable);
    }
}
