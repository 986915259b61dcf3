/*
 * Zenject installer that provides one shared NotificationService and the configured
 * NotificationConfig for injection.
 */
using UnityEngine;

namespace Zalvevex.Notifications
{
    [CreateAssetMenu(menuName = "Config/Notification Installer")]
    public class NotificationInstaller : Zenject.ScriptableObjectInstaller
    {
        public NotificationConfig config;

        public override void InstallBindings()
        {
            Container.Bind<NotificationService>().AsSingle();
            Container.BindInstance(config);
        }
    }
}
