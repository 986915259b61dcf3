/*
 * Unique meta flag set when a free revive was used this round.
 */
namespace Zalvevex.Revive
{
    using Entitas.CodeGeneration.Attributes;

    [Meta]
    [Unique]
    public class UsedFreeReviveComponent : Entitas.IComponent
    {
        public bool value;
    }
}
