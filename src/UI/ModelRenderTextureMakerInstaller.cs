/*
 * Binds the scene's ModelRenderTextureMaker instance in the Zenject container so other classes can
 * inject it.
 */
using Zenject;

namespace Zalvevex.UI
{
    public class ModelRenderTextureMakerInstaller : MonoInstaller
    {
        public ModelRenderTextureMaker modelRenderTextureMaker;

        public override void InstallBindings()
        {
            Container.BindInstance(modelRenderTextureMaker);
        }
    }
}
