/*
 * Binds a single LiveTuneService, created as a component on a new GameObject, and creates it
 * eagerly at install time.
 */
using UnityEngine;
using Zenject;

[CreateAssetMenu(menuName = "LiveTune/Installer")]
public class LiveTuneInstaller : ScriptableObjectInstaller {
    public override void InstallBindings() {
        Container.Bind<LiveTuneService>().FromNewComponentOnNewGameObject().AsSingle().NonLazy();
    }
}
