/*
 * Unique meta component holding the current revive flow step.
 */
namespace Zalvevex.Revive
{
    using Entitas.CodeGeneration.Attributes;

    [Meta]
    [Unique]
    public class ReviveStateComponent : Entitas.IComponent
    {
        public ReviveState current;
    }
}
