/*
 * Asset-based Zenject installer that registers one shared ModalService and exposes the assigned
 * ModalConfig asset to anything that injects it.
 */
namespace Zalvevex.Common.GUI
{
    using UnityEngine;
    using Zenject;

    [CreateAssetMenu(menuName = "Config/Modal Installer")]
    public class ModalInstaller : ScriptableObjectInstaller
    {
        public ModalConfig modalConfig;

        public override void InstallBindings()
        {
            Container.Bind<ModalService>().AsSingle();
            Container.BindInstance(modalConfig);
        }
    }
}
