/*
 * Shows one tutorial image in a window and reports when the player dismisses it. Show records the
 * callback and image index, makes that image opaque and opens the window. The close button then
 * hides the image, optionally forwards the tap as a pointer-down to objects under other
 * raycasters, closes the window and calls the callback. Show must run before any close tap, since
 * the tap handler uses the stored index and callback.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Common.GUI;
using Zalvevex.GUI;
using Zalvevex.Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Tutorial
{
    [RequireComponent(typeof(Window))]
    public class TutorialImageWindow : MonoBehaviour
    {
        public AudioClip _openSound;

        public Button _closeWindowButton;
        public BlankControl _buttonGraphic;

        /// <summary>
        /// Indexed by the ID passed to Show; only the image being shown has alpha 1.
        /// </summary>
        public CanvasGroup[] images;
        Window _window;

        System.Action _callback;
        int _id;
        bool _passRaycast;
        /// <summary>
        /// Raycasters of the UI behind this window, queried only when a tap should pass through.
        /// </summary>
        public GraphicRaycaster[] _otherRaycasters;
        PointerEventData _pointerEventData;
        EventSystem _eventSystem;
        [Inject]
        readonly SfxService _sfxService;

        void Awake()
        {
            _window = GetComponent<Window>();
            // Starts closed so nothing shows until Show is called.
            _window.Close();

            _closeWindowButton.onClick.AddListener(UserTapped);

            // Moving to the last sibling draws the window above its siblings.
            SetAsLastElement();

            _eventSystem=FindObjectOfType<EventSystem>();
        }

        void UserTapped()
        {
            // Hides only the image recorded by the last Show.
            images[_id].alpha = 0;

            // The forwarded pointer-down lets the dismissing tap also press whatever it landed on
            // underneath, and it is sent before the window closes.
            if (_passRaycast)
            {
                SendRaycastDown();
            }
            
            _window.Close();
            _callback();
        }

        public void Show(int ID, System.Action callback, bool passRaycast = false)
        {
            _sfxService.PlayClip(_openSound);
            _callback = callback;
            images[ID].alpha = 1;
            _id = ID;
            _passRaycast = passRaycast;
            _window.Open();
            
            
        }


        /// <summary>
        /// Builds a synthetic pointer event at the current mouse position and calls OnPointerDown
        /// on the first IPointerDownHandler component of each hit object, going through the
        /// raycasters in array order.
        /// </summary>
        private void SendRaycastDown()
        {
            _pointerEventData = new PointerEventData(_eventSystem);
              // Set required parameters, in this case, mouse position
                _pointerEventData.position = Input.mousePosition;
               // Create list to receive all results
                List<RaycastResult> results = new List<RaycastResult>();
                foreach(var otherRaycaster in _otherRaycasters)
                {
                    // Results are appended, so the list is cleared first and each raycaster's
                    // hits are visited once.
                    results.Clear();
                    otherRaycaster.Raycast(_pointerEventData, results);

                    foreach(RaycastResult result in results)
                    {
                        IPointerDownHandler otherPointerDownHandler = result.gameObject.GetComponent<IPointerDownHandler>();
                        
                        if(otherPointerDownHandler != null)
                        {
                            otherPointerDownHandler.OnPointerDown(_pointerEventData);
                        }
                }
            }
        }

        void SetAsLastElement()
        {
            transform.SetAsLastSibling();
        }
    }
}
