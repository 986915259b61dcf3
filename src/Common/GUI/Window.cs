/*
 * Shows and hides a UI panel by switching its CanvasGroup's alpha, interactivity and raycast
 * blocking, optionally plays an open or close animation, and raises PreOpened, Opened and Closed
 * around each change. It also relays update callbacks: listeners subscribed to it are called from
 * UpdateCallback only while it is visible. Init runs from both Awake and Zenject injection, and
 * the flag turns the later call into a no-op, so whichever comes first does the setup.
 */
namespace Zalvevex.Common.GUI
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenject;

    [RequireComponent(typeof(CanvasGroup))]
    public sealed class Window : MonoBehaviour, IUpdateable
    {
        public BetterEvent PreOpened = new BetterEvent(10);
        public BetterEvent Opened = new BetterEvent(10);
        public BetterEvent Closed = new BetterEvent(10);

        public CanvasGroupAnimation openAnimation;
        public CanvasGroupAnimation closeAnimation;

        private CanvasGroup _canvasGroup;
        private GraphicRaycaster _raycaster;
        private List<IUpdateable> _updateListeners;
        [Inject]
        private UpdateManager _updateManager;
        private bool _initialized;

        private void Awake()
        {
            Init();
        }

        [Inject]
        private void Init()
        {
            if (_initialized) return;
            _canvasGroup = GetComponent<CanvasGroup>();
            // The raycaster is optional; SetActive checks it for null before toggling it.
            _raycaster = GetComponent<GraphicRaycaster>();

            if (openAnimation != null)
            {
                openAnimation.Initialize(_canvasGroup);
            }

            if (closeAnimation != null)
            {
                closeAnimation.Initialize(_canvasGroup);
            }
            _initialized = true;
        }

        /// <summary>
        /// Subscribes to the nearest Window above this one, or to the global UpdateManager if there
        /// is none. The search starts at the parent because GetComponentInParent also checks the
        /// object's own components and would otherwise find this window.
        /// </summary>
        private void FindParentUpdateManager()
        {
            Window parentUpdateManager = null;
            if (transform.parent != null) parentUpdateManager = transform.parent.GetComponentInParent<Window>();
            if (parentUpdateManager != null)
                parentUpdateManager.Subscribe(this);
            else
                _updateManager.Subscribe(this);
        }

        /// <summary>
        /// The visible state flips at once, and only then is the animation, if any, started on the
        /// same CanvasGroup.
        /// </summary>
        public void Open()
        {
            SetActive(true);
            if (openAnimation != null)
            {
                openAnimation.Animate(_canvasGroup);
            }
        }

        public void Close()
        {
            SetActive(false);
            if (closeAnimation != null)
            {
                closeAnimation.Animate(_canvasGroup);
            }
        }

        /// <summary>
        /// Visibility is judged by alpha alone, so anything that changes alpha, such as an
        /// animation, also changes this result.
        /// </summary>
        public bool IsActive => _canvasGroup.alpha > 0f;

        private void SetActive(bool isActive)
        {
            // PreOpened fires before any state changes, while Opened or Closed fires only after
            // the new state is in place.
            if (isActive) PreOpened.Invoke();
            _canvasGroup.interactable = isActive;
            _canvasGroup.blocksRaycasts = isActive;
            _canvasGroup.alpha = isActive ? 1f : 0f;
            if (_raycaster != null)
            {
                _raycaster.enabled = isActive;
            }
            (isActive ? Opened : Closed).Invoke();
        }

        public void UpdateCallback()
        {
            // A hidden window stops updates for all of its subscribed listeners, and so for any
            // windows nested under it.
            if (!IsActive || _updateListeners == null) return;
            foreach (var updateListener in _updateListeners)
            {
                updateListener.UpdateCallback();
            }
        }

        public void Subscribe(IUpdateable updateListener)
        {
            // The list is created on first use. Duplicates are not checked, so a listener added
            // twice is called twice per update.
            if (_updateListeners == null) _updateListeners = new List<IUpdateable>();
            _updateListeners.Add(updateListener);
        }

        public void Unsubscribe(IUpdateable updateListener)
        {
            if (_updateListeners == null) return;
            _updateListeners.Remove(updateListener);
        }
    }
}
