using Zalvevex.Tutorial;

namespace Zalvevex
{
    /// <summary>
    /// Loads the tutorial milestone before anything asks about it, then saves every change.
    /// </summary>
    public class TutorialSystem : InjectableFeature
    {
        public TutorialSystem(Contexts contexts)
        {
            Add(new InitTutorialMilestoneSystem(contexts));
            Add(new SaveTutorialMilestoneSystem(contexts));
        }
    }
}
