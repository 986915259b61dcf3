/*
 * Core component linking an entity to one immortality indicator view.
 */
using Entitas;

namespace Zalvevex.Effect.Immortality
{
    [Core]
    public class ImmortalityViewComponent:IComponent
    {
        public IIndicatorView instance;
    }
}
