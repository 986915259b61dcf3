/*
 * ITrapBehaviour whose Alert, Enable and Disable calls all do nothing.
 */
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Traps {
	public class EmptyTrapBehaviour : MonoBehaviour, ITrapBehaviour {
		public void Alert() {
		}

		public void Disable() {
		}

		public void Enable() {
		}
	}
}
