/*
 * Meta component holding a listener given current and required level distance.
 */
using Entitas;

namespace Zalvevex.Round
{
    [Meta] public class DistanceListenerComponent : IComponent
    {
        public IDistanceListener instance;
    }
}
