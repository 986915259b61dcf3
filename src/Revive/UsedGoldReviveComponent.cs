/*
 * One gold revive's gold amount, logged and then destroyed by analytics.
 */
namespace Zalvevex.Revive
{
    using Entitas.CodeGeneration.Attributes;

    [Meta]
    public class UsedGoldReviveComponent : Entitas.IComponent
    {
        public float value;
    }
}
