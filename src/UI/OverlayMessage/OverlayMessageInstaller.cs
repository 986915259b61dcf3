/*
 * Binds the scene's OverlayMessageManager instance in the Zenject container so other classes can
 * inject it.
 */
using Zenject;

namespace Zalvevex.UI.OverlayMessage
{
    public class OverlayMessageInstaller : MonoInstaller
    {
        public OverlayMessageManager overlayMessageManager;

        public override void InstallBindings()
        {
            Container.BindInstance(overlayMessageManager);
        }
    }
}
