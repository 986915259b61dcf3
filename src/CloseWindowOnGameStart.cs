/*
 * Shuts its Window when the scene starts, activating the object first so the close still runs if
 * it began disabled.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    /* Closes the window on game start. */
    [RequireComponent(typeof(Window))]
    public class CloseWindowOnGameStart : MonoBehaviour
    {
        private bool _hasClosed;

        [Inject]
        private void Start()
        {
            // Start is both an inject method and a Unity message, so it can run twice; the flag
            // keeps the close to one run.
            if (_hasClosed)
                return;
            _hasClosed = true;
            gameObject.SetActive(true);
            GetComponent<Window>().Close();
        }
    }
}
