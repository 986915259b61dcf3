/*
 * Pauses by setting Time.timeScale to 0, resumes with 1, and raises StatusChanged on every call,
 * even if the state did not change. The event starts with an empty handler, so raising it with no
 * subscribers is fine.
 */
using System;
using UnityEngine;

namespace Zalvevex.Common
{
	public class PauseManager : Manager<PauseManager>
	{
		public static event Action<bool> StatusChanged = ( isPaused ) =>
		{
		};
		public static bool IsPaused { get; protected set; }

		public static void SetPause( bool isPaused )
		{
			IsPaused = isPaused;
			Time.timeScale = ( isPaused ) ? 0f : 1f;
			StatusChanged( isPaused );
		}
	}
}
