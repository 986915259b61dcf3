/*
 * Declares core-context components. One holds an enemy-focused listener, one links a level view to
 * its level entity, and one is a fieldless flag marking a level view as disabled.
 */
using Zalvevex.Board;

namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class EnemyFocusedListenerComponent : Entitas.IComponent
    {
        public IEnemyFocusedListener instance;
    }
}

namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class LevelViewComponent : Entitas.IComponent
    {
        /// <summary>
        /// Primary entity index. Generated code can look up the one entity for a given level
        /// entity, and Entitas throws if two entities share one.
        /// </summary>
        [Entitas.CodeGeneration.Attributes.PrimaryEntityIndexAttribute]
        public CoreEntity levelEntity;
        public ILevelView instance;
    }
}

namespace Zalvevex.Combat
{
    [CoreAttribute]
    public class LevelViewDisabledComponent : Entitas.IComponent
    {
    }
}
