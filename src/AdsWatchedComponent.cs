/*
 * Unique meta component holding the watched-ads count; Event(Any) generates the listener
 * interface.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [Unique]
    [Event(EventTarget.Any)]
    public class AdsWatchedComponent: IComponent
    {
        public int value;
    }
}
