/*
 * Core component that marks an entity as holding a frenzy-level listener to notify.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core]
    public class FrenzyLevelListenerComponent : IComponent
    {
        public IFrenzyLevelListener listener;
    }
}
