/*
 * Unique core flag, so the camera target is read as cameraTargetEntity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameCamera {
	[Core, Unique]
	public class CameraTargetComponent : Entitas.IComponent {
	}
}
