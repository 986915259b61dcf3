using Entitas;
using Zalvevex.Common;

namespace Zalvevex
{
    /// <summary>
    /// An ad of this type has loaded; the entity is destroyed when an ad of the type starts.
    /// </summary>
    [Meta]
    public class AdReadyComponent : IComponent
    {
        public AdProvider.AdType adType;
    }
}
