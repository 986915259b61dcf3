using Zenject;

namespace Zalvevex.Tutorial
{
    /// <summary>
    /// Answers which tutorial milestones are done. Milestones are passed in id order and the meta
    /// context holds the one reached, so every lower id is finished, and the reached one once its
    /// finished flag is set.
    /// </summary>
    public class TutorialService
    {
        [Inject] private readonly Contexts _contexts;

        public bool IsMilestoneFinished(int milestoneId)
        {
            if (!_contexts.meta.hasTutorialMilestone)
            {
                return false;
            }

            var milestone = _contexts.meta.tutorialMilestone;
            return milestoneId < milestone.id || (milestoneId == milestone.id && milestone.finished);
        }
    }
}
