/*
 * Top-level sound feature; it contains only the effects feature.
 */
namespace Zalvevex
{
    public class SoundsSystem : InjectableFeature
    {
        public SoundsSystem(Contexts contexts)
        {
            Add(new SfxSystem(contexts));
        }
    }
}
