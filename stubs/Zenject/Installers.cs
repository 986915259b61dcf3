// Replacement for Zenject's installer base classes (plain, MonoBehaviour and ScriptableObject), written from how this game's installers use them.
using UnityEngine;

namespace Zenject
{
    public abstract class Installer<TDerived> where TDerived : Installer<TDerived>, new()
    {
        public DiContainer Container { get; internal set; }

        public virtual void InstallBindings() { }

        public static void Install(DiContainer container)
        {
            // Made with new and then given the container, whereas Zenject has the container make
            // the installer, so its [Inject] members stay unset here.
            var installer = new TDerived();
            installer.Container = container;
            installer.InstallBindings();
        }
    }

    public abstract class MonoInstaller : MonoBehaviour
    {
        public DiContainer Container { get; internal set; }

        public virtual void InstallBindings() { }
    }

    public abstract class ScriptableObjectInstaller : ScriptableObject
    {
        public DiContainer Container { get; internal set; }

        public virtual void InstallBindings() { }
    }

    public abstract class ScriptableObjectInstaller<TDerived> : ScriptableObjectInstaller where TDerived : ScriptableObjectInstaller<TDerived>
    {
    }
}
