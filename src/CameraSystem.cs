/*
 * Groups the camera-target systems into one feature. They run in the order added, so creating and
 * resetting the target come before the speed and destination updates.
 */
using Zalvevex.GameCamera;

namespace Zalvevex {
	public class CameraSystem : InjectableFeature {
		public CameraSystem(Contexts contexts) : base() {
			Add(new InitCameraTargetSystem(contexts));
			Add(new ResetCameraTargetSystem(contexts));
			Add(new UpdateCameraTargetSpeedSystem(contexts));
			Add(new MoveCameraTargetSystem(contexts));
		}
	}
}
