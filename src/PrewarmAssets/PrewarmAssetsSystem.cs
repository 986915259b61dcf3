/*
 * Groups the two prewarm systems, adding the one that raises the request ahead of the one that
 * handles it.
 */
namespace Zalvevex.PrewarmAssets {
    using Entitas;

    public class PrewarmAssetsSystem : InjectableFeature
    {
        public PrewarmAssetsSystem(Contexts contexts)
        {
            Add(new RequestPrewarmAssetsSystem(contexts));
            Add(new Common.PrewarmAssets.HandlePrewarmAssetsSystem(contexts));
        }
    }
}
