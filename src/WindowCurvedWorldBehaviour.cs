/*
 * Turns the curved-world bend off when the window on this GameObject opens and back on when it
 * closes. With isDelayed set, the change waits 0.1 seconds in a coroutine.
 */
using System.Collections;
using Zalvevex.Common.GUI;
using UnityEngine;
using VacuumShaders.CurvedWorld;

namespace Zalvevex
{
	[RequireComponent(typeof(Window))]
	public class WindowCurvedWorldBehaviour : MonoBehaviour
	{
		public bool isDelayed;
		
		private Window _window;

		private void Awake()
		{
			_window = GetComponent<Window>();
			_window.Closed.Add(Close);
			_window.Opened.Add(Open);
		}

		private void Open()
		{
			ChangeState(false);
		}
		
		public void Close()
		{
			ChangeState(true);
		}

		private void ChangeState(bool newState)
		{
			if (isDelayed)
				StartCoroutine(DelayedSetEnable(newState));
			else
				SetEnable(newState);
		}

		private IEnumerator DelayedSetEnable(bool enable)
		{
			yield return new WaitForSeconds(.1f);
			
			SetEnable(enable);
		}

		private void SetEnable(bool enable)
		{
			// With no controller instance there is nothing to bend, so the call is skipped.
			if(CurvedWorld_Controller.get != null)
			{
				if(enable)
					CurvedWorld_Controller.get.EnableBend();
				else
					CurvedWorld_Controller.get.DisableBend();
			}
		}
	}
}
