/*
 * At initialization, creates the camera-target core entity from the scene object tagged
 * CameraTarget. The new entity copies the player's position and speed and uses linear movement
 * easing.
 */
using DG.Tweening;
using Entitas;
using UnityEngine;
using Zalvevex.Actor;

namespace Zalvevex.GameCamera {
	public class InitCameraTargetSystem : IInitializeSystem {
		readonly Contexts _contexts;
		
		public InitCameraTargetSystem(Contexts contexts) {
			_contexts = contexts;
		}

		public void Initialize() {
			GameObject cameraTarget = GameObject.FindGameObjectWithTag("CameraTarget");
			// The player entity must already exist with position and speed, and the tagged object
			// must exist; otherwise the following lines throw.
			CoreEntity playerEntity = _contexts.core.playerEntity;
			CoreEntity e = _contexts.core.CreateEntity();
			e.AddActor(cameraTarget.GetComponent<IActor>());
			e.ReplacePosition(playerEntity.position.value);
			e.ReplaceSpeed(playerEntity.speed.value);
			e.AddMovementEase(Ease.Linear);
			e.isCameraTarget = true;
		}
	}
}
