/*
 * Meta flag for an unlocked skin that has not been viewed yet; generated listeners fire when it is
 * added and when it is removed.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Meta]
    [Event(EventTarget.Any, EventType.Added)]
    [Event(EventTarget.Any, EventType.Removed)]
    public class NotSeenComponent : IComponent
    {
    }
}
