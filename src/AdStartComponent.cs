using Entitas;
using Zalvevex.Common;

namespace Zalvevex
{
    /// <summary>
    /// An ad of this type is showing; the entity is destroyed when an ad of the type ends.
    /// </summary>
    [Meta]
    public class AdStartComponent : IComponent
    {
        public AdProvider.AdType adType;
    }
}
