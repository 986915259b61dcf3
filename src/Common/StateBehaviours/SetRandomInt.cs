/*
 * On each state entry, sets an integer animator parameter to a random value from min to max
 * inclusive. Optionally, the value just used is never chosen twice in a row.
 */
using UnityEngine;

namespace Zalvevex.Common.StateBehaviours
{
    public class SetRandomInt : StateMachineBehaviour
    {
        public int min;
        public int max = 1;
        public string propertyName;
        public bool dontRepeat = false;


        private int _propertyId;
        /// <summary>
        /// Starting at int.MinValue lets the first pick pass the repeat check unless min is
        /// int.MinValue.
        /// </summary>
        private int _currentVal = int.MinValue;

        private void OnEnable()
        {
            _propertyId = Animator.StringToHash(propertyName);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (dontRepeat == false)
            {
                // Integer Random.Range excludes its upper bound, so max + 1 makes max reachable:
                // min 0 and max 2 give 0, 1 or 2.
                animator.SetInteger(_propertyId, Random.Range(min, max + 1));
            }
            else
            {
                int newVal;
                do
                {
                    // Picks again until the value differs from the last one stored by this
                    // behaviour.
                    newVal = Random.Range(min, max + 1);
                } while(newVal == _currentVal);
                _currentVal = newVal;
                
                animator.SetInteger(_propertyId, _currentVal);
            }
        }
    }
}
