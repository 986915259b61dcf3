/*
 * Binds the four scene cameras into the Zenject container under string ids. Consumers such as
 * InjectMainCamera request one with a matching Inject Id, so renaming an id breaks those
 * injections.
 */
using Cinemachine;
using UnityEngine;
using Zenject;

namespace Zalvevex {
	public class CameraInstaller : MonoInstaller {
		public CinemachineVirtualCamera gameplayCamera;
		public CinemachineVirtualCamera skinsCamera;
		public CinemachineVirtualCamera optionsCamera;
		public Camera mainCamera;

		public override void InstallBindings() {
			Container.BindInstance(gameplayCamera).WithId("gameplay");
			Container.BindInstance(skinsCamera).WithId("skins");
			Container.BindInstance(optionsCamera).WithId("options");
			Container.BindInstance(mainCamera).WithId("main");
		}
	}
}
