using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Tutorial
{
    /// <summary>
    /// The single tutorial step the player has reached, and whether it is finished.
    /// </summary>
    [Meta]
    [Unique]
    public class TutorialMilestoneComponent : IComponent
    {
        public int id;
        public string name;
        public bool finished;
    }
}
