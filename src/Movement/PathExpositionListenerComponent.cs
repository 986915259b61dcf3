/*
 * Holds a listener that AlertBeforeExecutePathSystem calls when an exposition countdown runs out.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Movement
{
    [Core]
    public class PathExpositionListenerComponent : Entitas.IComponent
    {
        public IPathExpositionListener listener;
    }
}
