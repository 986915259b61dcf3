/*
 * Meta flag for an unlocked skin; generated listeners fire only when it is added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Meta]
    [Event(EventTarget.Any, EventType.Added)]
    public class UnlockedComponent : IComponent
    {
    }
}
