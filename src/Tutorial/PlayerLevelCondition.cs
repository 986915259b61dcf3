/*
 * Tutorial condition asset with an inspector-set LevelRequired; IsFulfilled reports true on every
 * call.
 */
using Zalvevex.Conditions;
using UnityEngine;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Player Level Condition")]
    public class PlayerLevelCondition : Condition
    {
        public int LevelRequired;

        public override bool IsFulfilled()
        {
            return true;
        }
    }
}
