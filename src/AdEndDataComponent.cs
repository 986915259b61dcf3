using Entitas;
using Zalvevex.Common;

namespace Zalvevex
{
    /// <summary>
    /// Outcome of one finished ad, recorded by AdFlowController.AdEnded. The next AdReady of the
    /// same type destroys it.
    /// </summary>
    [Meta]
    public class AdEndDataComponent : IComponent
    {
        public string id;
        public AdProvider.AdType type;
        public AdProvider.AdStatus status;
        public string placement;
        public float timeSinceLaunch;
    }
}
