/*
 * Falling flag; the Event attribute has Entitas generate listeners for any entity that gains it.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core, Event (EventTarget.Any)]
    public class FallingComponent : Entitas.IComponent
    {
    }
}
