/*
 * Unique meta flag set when an ad revive was used this round.
 */
namespace Zalvevex.Revive
{
    using Entitas.CodeGeneration.Attributes;

    [Meta]
    [Unique]
    public class UsedAdReviveComponent : Entitas.IComponent
    {
        public bool value;
    }
}
