/*
 * Unique meta flag set by AdFlowController when the first banner is requested.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta, Unique]
    public class FirstBannerShawnComponent : IComponent
    {
    }
}
