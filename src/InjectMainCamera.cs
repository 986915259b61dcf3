/*
 * Sets its canvas's world camera to the camera injected under the id main.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex {
	[RequireComponent(typeof(Canvas))]
	public class InjectMainCamera : MonoBehaviour {
		[Inject(Id="main")]
		readonly Camera _mainCamera;

		void Awake() {
			var canvas = GetComponent<Canvas>();
			canvas.worldCamera = _mainCamera;
		}
	}
}
