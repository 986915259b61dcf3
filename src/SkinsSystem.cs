/*
 * Feature holding one system, MetaSkinSystem, built from the shared contexts.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class SkinsSystem : InjectableFeature
    {
        public SkinsSystem(Contexts contexts) : base("Skins System")
        {
            Add(new MetaSkinSystem(contexts));
        }
    }
}
