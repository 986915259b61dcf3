using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Zalvevex.Common
{
	/// <summary>
	/// Back-key handling. Update collects the highest Priority among instances whose window is
	/// active. LateUpdate then fires only the instances holding that priority.
	/// </summary>
	public class HardwareButton : MonoBehaviour
	{	
		public static bool IsActive = true;

		public int Priority;

		/// <summary>
		/// Static and shared by all instances. It is reset to -1 when the winning instance fires.
		/// </summary>
		private static int CurrentWinningPriority = -1;
		
		private bool _pressed;

		[ SerializeField ] protected KeyCode _buttonKeycode = KeyCode.Escape;

		private bool _hasButton;
        private Window _window;

		protected virtual void Awake()
		{
			_window = GetComponentInParent<Window>();
			_hasButton = gameObject.GetComponent<Button>() != null;
			_pressed = false;
		}

		protected virtual void Update()
		{
			_pressed = IsActive && Input.GetKeyDown(_buttonKeycode);

			if (_pressed)
			{
				if (_window == null || _window.IsActive)
				{
					if(Priority > CurrentWinningPriority)
					{
						CurrentWinningPriority = Priority;
					}
				}
			}
		}

		protected virtual void LateUpdate()
		{
			if (_pressed)
			{
				if (_window == null || _window.IsActive)
				{
					if(Priority == CurrentWinningPriority)
					{
						// Resetting the shared priority lets only the first instance with the
						// winning priority fire this frame.
						_pressed = false;
						CurrentWinningPriority = -1;
						Clicked();		
					}
				}
			}
		}

		protected virtual void Clicked()
		{
			if (_hasButton)
			{
				PointerEventData eData = new PointerEventData(EventSystem.current);
				ExecuteEvents.Execute(gameObject, eData, ExecuteEvents.submitHandler);
			}
		}
	}
}
