/*
 * Tutorial condition asset that holds once the tutorial service reports the milestone with
 * RequiredMilestoneId as finished; the id is set on the asset.
 */
using Zalvevex.Conditions;
using UnityEngine;
using Zenject;

namespace Zalvevex.Tutorial
{
    [CreateAssetMenu(menuName = "Tutorial/Previous Step Condition")]
    public class PreviousStepCondition : Condition
    {
        [Inject]
        private readonly TutorialService _tutService;
        
        public int RequiredMilestoneId;
        
        public override bool IsFulfilled()
        {
            return _tutService.IsMilestoneFinished(RequiredMilestoneId);
        }
    }
}
