/*
 * On each state entry, sets a float animator parameter to a random value between min and max,
 * which default to 0 and 1.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetRandomFloat : StateMachineBehaviour
    {
        public float min;
        public float max = 1f;
        public string propertyName;

        private int _propertyId;

        private void OnEnable()
        {
            _propertyId = Animator.StringToHash(propertyName);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Unity's float Random.Range includes both ends.
            animator.SetFloat(_propertyId, Random.Range(min, max));
        }
    }
}
