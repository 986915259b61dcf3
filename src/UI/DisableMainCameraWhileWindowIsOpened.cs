/*
 * Turns the scene's main camera object off while the attached Window is open and back on when it
 * closes, using the window's Opened and Closed events.
 */
using Zalvevex.Common.GUI;
using UnityEngine;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Window))]
    public class DisableMainCameraWhileWindowIsOpened : MonoBehaviour
    {
        private Window _window;
        private Camera _mainCamera;

        private void Awake()
        {
            _window = GetComponent<Window>();
            _window.Opened.Add(OnWindowOpened);
            _window.Closed.Add(OnWindowClosed);
            // The camera is looked up once by the MainCamera tag, and the lookup finds only active
            // objects, so the camera must be active when this wakes.
            _mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        }

        private void OnWindowClosed()
        {
            _mainCamera.gameObject.SetActive(true);
        }

        private void OnWindowOpened()
        {
            _mainCamera.gameObject.SetActive(false);
        }
    }
}
