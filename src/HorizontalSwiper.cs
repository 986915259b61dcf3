/*
 * Lays out a row of pooled carousel elements spaced by positionDifference and scrolls them
 * sideways from keyboard, touch or scripted calls, snapping the nearest element to the centre.
 * PopulateContainer creates and places the elements and records a target slot for each one. Each
 * frame Update either runs a scripted glide toward a chosen element, or reads input, moves
 * everything, damps the speed and, once input stops, lerps elements into their slots. Target slots
 * are recomputed after every move, and whichever element's slot is the origin becomes the
 * selection. GameObjectSelected and SwiperMoved notify listeners.
 */
using System;
using System.Collections.Generic;
using Zalvevex.Common;
using Zalvevex.UI.Carousel;
using UnityEngine;
using Zenject;
using Random = System.Random;

namespace Zalvevex
{
    public class HorizontalSwiper : MonoBehaviour
    {
        public BetterEvent<GameObject> GameObjectSelected = new BetterEvent<GameObject>(10);
        public BetterEvent SwiperMoved = new BetterEvent(10);
        public CarouselElement element;
        public int prewarmElementsCount;
        public GameObject currentlySelectedGameObject;
        /// <summary>
        /// Scales keyboard, touch and scripted movement alike.
        /// </summary>
        [Range(0, 10)] public float scrollSpeed = 2f;
        public bool interactable = true;

        [Header("Swiper Options"), Tooltip("Makes Swiper decelerate over time.")]
        public bool keepVelocity = true;

        [Tooltip("The more sustain there it, the slower the deceleration will be."), Range(0.1f, 0.9f)]
        public float veclocitySustainRate = 0.7f;

        [Header("Swiper Variables"), Tooltip("Defines the difference between objects in swiper.")]
        public Vector3 positionDifference;

        public Camera assosiatedCamera;

        [Header("Render Texture")] public bool useRenderTexture;
        public RenderTexture SwiperRenderTexture;

        [Header("Swiper Controls")] public bool allowKeyboard = true;
        public KeyCode keyboardLeftKey = KeyCode.LeftArrow;
        public KeyCode keyboardRightKey = KeyCode.RightArrow;

        public bool allowMouse = true;

        public bool allowTouch = true;

        [Header("Small Swipe")] public bool useSmallSwipeChange;

        /// <summary>
        /// The fraction of one spacing a drag must cover before a short drag rounds toward the
        /// neighbouring slot instead of the nearest one.
        /// </summary>
        [Range(0, 1)] public float smallSwipeMinChange = 0.2f;

        protected bool correctTap;
        protected List<GameObject> _container;
        /// <summary>
        /// Kept parallel to _container by index: entry i is the slot element i snaps to.
        /// </summary>
        protected List<Vector3> _targetPositionsForObjects;

        protected float _snapTimer;
        protected float _previousInputPosition;
        protected float _inputPositionCurrent;
        protected float _inputVelocity;
        protected bool _scolledWheel;
        protected float _currentScrollSpeed;
        protected bool _eventSent;
        protected bool _allowedToMove = false;
        protected bool _isMovingAutomatically;
        protected bool _isInstantMove;
        protected float _targetDiastnce;

        protected static RenderTexture _renderTexture;
        private bool _isDragging;
        private float _firstElementDragStartPosition;
        protected ObjectPoolService _poolService;

        /// <summary>
        /// Moving right selects the element before the current one, so the selection's index must
        /// be above zero.
        /// </summary>
        protected bool CanSwipeRight => (_container.IndexOf(currentlySelectedGameObject) > 0);
        protected bool CanSwipeLeft => (_container.IndexOf(currentlySelectedGameObject) < (_container.Count - 1));

        [Inject]
        public void Inject(ObjectPoolService poolService)
        {
            _poolService = poolService;
        }

        /// <summary>
        /// The lists are created lazily so this can run before anything else sets them up. Old
        /// elements are destroyed, then one pooled copy is created per data item and given its item
        /// and this transform. At least one item is expected, since SettleObjectsInContainer
        /// selects the first element.
        /// </summary>
        public void PopulateContainer(List<ScriptableObject> elementsForContainer)
        {
            if (element == null)
            {
                element = GetComponentInChildren<CarouselElement>();
            }

            if (_container == null)
            {
                _container = new List<GameObject>();
            }

            if (_targetPositionsForObjects == null)
            {
                _targetPositionsForObjects = new List<Vector3>();
            }

            EraseContainer();

            foreach (var ele in elementsForContainer)
            {
                var newElement = _poolService.Create(element.gameObject);
                newElement.GetComponent<CarouselElement>().SetData(ele, transform);
                _container.Add(newElement.gameObject);
            }

            SettleObjectsInContainer();
        }

        protected void EraseContainer()
        {
            for (int a = 0; a < _container.Count; a++)
            {
                Destroy(_container[a]);
            }

            _container.Clear();
            _targetPositionsForObjects.Clear();
        }

        protected void SettleObjectsInContainer()
        {
            for (int a = 0; a < _container.Count; a++)
            {
                // Element a is parented here and placed at a times the spacing; with x spacing 3,
                // element 2 sits at x = 6, and that same slot is stored as its target.
                _container[a].transform.parent = gameObject.transform;
                _container[a].transform.localPosition = (positionDifference * a);
                _targetPositionsForObjects.Add(GetTargetPointForObject(_container[a].transform.localPosition));
            }

            // The first element starts selected because it sits at the origin.
            currentlySelectedGameObject = _container[0];
        }

        /// <summary>
        /// Converts a local x into a count of spacings, rounds it to a whole slot and scales back,
        /// with z forced positive. With spacing (3,0,1) and x = -4.2 the count is -1.4, it rounds
        /// to -1, and the target is (-3,0,1).
        /// </summary>
        private Vector3 GetTargetPointForObject(Vector3 objectPosition, bool isInSmallSwipe = false,
            float firstElementDragPositionDifference = 0f)
        {
            if (Math.Abs(positionDifference.x) <= 0f)
            {
                return new Vector3(0, 0, 0);
            }

            var positionOffset = objectPosition.x / positionDifference.x;
            var positionOffsetRounded = GetRoundedPositionOffset(positionOffset, isInSmallSwipe,
                firstElementDragPositionDifference);
            var targetPoint = positionDifference * positionOffsetRounded;
            targetPoint = new Vector3(targetPoint.x, targetPoint.y, Mathf.Abs(targetPoint.z));
            return targetPoint;
        }

        /// <summary>
        /// During a small swipe the count rounds toward the drag direction: up when the first
        /// element moved right or not at all, down when it moved left. An offset of 0.3 after a
        /// rightward drag becomes 1 instead of 0. Otherwise Math.Round sends halves to the even
        /// value, so 0.5 gives 0 and 1.5 gives 2.
        /// </summary>
        private int GetRoundedPositionOffset(float positionOffset, bool isInSmallSwipe,
            float firstElementDragPositionDifference)
        {
            if (useSmallSwipeChange && isInSmallSwipe)
            {
                if (firstElementDragPositionDifference >= 0)
                {
                    return (int)Math.Ceiling(positionOffset);
                }

                return (int)Math.Floor(positionOffset);
            }
            return (int)Math.Round(positionOffset, 0);
        }

        private void UpdateTargetPositions()
        {
            // Measures the drag as the first element's world x minus where it was when the touch
            // began, in the same units as the x spacing.
            var firstElementDragPositionDifference = _container[0].transform.position.x - _firstElementDragStartPosition;
            var firstElementPositionIsMax = (_container[0].transform.localPosition.x > 0
                                            || _container[_container.Count - 1].transform.localPosition.x < 0);
            // A small swipe covers at least smallSwipeMinChange of a spacing but less than a full
            // one, and only counts while the row is not past either end. With spacing 3 and
            // minimum 0.2, a drag of 0.9 gives 0.3, which counts.
            var isInSmallSwipe = (Mathf.Abs(firstElementDragPositionDifference) / positionDifference.x
                                 >= smallSwipeMinChange) && (Mathf.Abs(firstElementDragPositionDifference)
                                                             < positionDifference.x) && !firstElementPositionIsMax;
            for (int i = 0; i < _container.Count; i++)
            {
                _targetPositionsForObjects[i] =
                    GetTargetPointForObject(_container[i].transform.localPosition, isInSmallSwipe, firstElementDragPositionDifference);
                // The element whose slot is the origin will end up centred; the event fires only
                // when that element changes.
                if (_targetPositionsForObjects[i] == Vector3.zero && currentlySelectedGameObject != _container[i])
                {
                    currentlySelectedGameObject = _container[i];
                    GameObjectSelected.Invoke(currentlySelectedGameObject);
                }
            }
        }

        private void Awake()
        {
            // The child template is found and the pool is prewarmed with copies; then the template
            // is hidden so only the copies show.
            element = GetComponentInChildren<CarouselElement>();
            _poolService.Prewarm(element.gameObject, prewarmElementsCount);
            element.gameObject.SetActive(false);
            if (useRenderTexture && SwiperRenderTexture == null)
            {
                // Only when no texture was assigned: a 1024 square texture with 24-bit depth and
                // 4x antialiasing is created and given to assosiatedCamera.
                SwiperRenderTexture = new RenderTexture(1024, 1024, 24, RenderTextureFormat.ARGB32)
                {
                    antiAliasing = 4,
                };
                assosiatedCamera.targetTexture = SwiperRenderTexture;
            }
        }

        void Update()
        {
            // When not interactable nothing moves, including scripted glides.
            if (!interactable)
            {
                return;
            }

            // While a scripted move runs, user input is not read.
            if (_isMovingAutomatically)
            {
                UpdatePositionsOverTime();
            }
            else
            {
                HandleMovement();
            }
        }

        void HandleMovement()
        {
            if (allowKeyboard)
            {
                if (Input.GetKey(keyboardLeftKey))
                {
                    // A held key sets the speed to scrollSpeed times frame time; the left key
                    // gives a negative speed, which moves elements toward negative x.
                    _currentScrollSpeed = -(scrollSpeed * Time.deltaTime);
                }

                if (Input.GetKey(keyboardRightKey))
                {
                    _currentScrollSpeed = +(scrollSpeed * Time.deltaTime);
                }

                if (Input.GetKeyUp(keyboardLeftKey) || Input.GetKeyUp(keyboardRightKey))
                {
                    // Releasing either key restarts the snap timer and rearms the one-shot
                    // SwiperMoved check.
                    _snapTimer = 0;
                    _eventSent = false;
                }
            }

            if (allowTouch)
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        /* Commands below are use to make sure, that the users taps inside the active swiper field. */
                        if (Input.GetTouch(0).position.x <= (Screen.width * 0.25f))
                        {
                            return;
                        }

                        if (Input.GetTouch(0).position.x >= (Screen.width * 0.75f))
                        {
                            return;
                        }

                        if (Input.GetTouch(0).position.y <= (Screen.height * 0.20f))
                        {
                            return;
                        }

                        if (Input.GetTouch(0).position.y >= (Screen.height * 0.80f))
                        {
                            return;
                        }

                        // Only a touch that begins between 25% and 75% of screen width and between
                        // 20% and 80% of screen height sets correctTap. Any other touch leaves it
                        // false, so its move and end phases are ignored.
                        correctTap = true;
                        _previousInputPosition = Input.GetTouch(0).position.x;
                        _inputVelocity = 0;
                        _isDragging = true;
                        // Records the first element's world x so UpdateTargetPositions can measure
                        // how far this drag has moved the row.
                        _firstElementDragStartPosition = _container[0].transform.position.x;
                    }

                    if (Input.GetTouch(0).phase == TouchPhase.Moved && correctTap)
                    {
                        _inputPositionCurrent = Input.mousePosition.x;
                        // The speed is the pixel delta times scrollSpeed times frame time, divided
                        // by screen width, times 100. A 20 px move on a 1000 px screen at speed 2
                        // and 0.016 s gives 0.064. The velocity blends 80% toward the latest
                        // delta.
                        _currentScrollSpeed = ((_inputPositionCurrent - _previousInputPosition) *
                                               scrollSpeed) * Time.deltaTime / Screen.width * 100;
                        _inputVelocity = Mathf.Lerp(_inputVelocity, (_inputPositionCurrent - _previousInputPosition),
                                                  0.8f);
                        _previousInputPosition = _inputPositionCurrent;
                    }

                    if (Input.GetTouch(0).phase == TouchPhase.Ended && correctTap)
                    {
                        // On release, a fling is added: smoothed pixel velocity times scrollSpeed,
                        // divided by screen width.
                        _currentScrollSpeed += (_inputVelocity * scrollSpeed) / Screen.width;
                        _snapTimer = 0;
                        _eventSent = false;
                        correctTap = false;
                        _isDragging = false;
                    }
                }
            }

            // Speeds above 0.01 enable movement and only exactly zero disables it; values in
            // between keep the previous state.
            if (Mathf.Abs(_currentScrollSpeed) > 0.01f)
            {
                _allowedToMove = true;
            }
            else if (_currentScrollSpeed == 0f)
            {
                _allowedToMove = false;
            }

            // Moves with this frame's speed, then damps it, and snaps only while no key, mouse
            // button, touch or scroll-wheel input is active.
            MoveObjects();
            DecelerateSpeed();
            if (!Input.GetKey(keyboardLeftKey) && !Input.GetKey(keyboardRightKey) && !Input.GetMouseButton(0) &&
                Input.touchCount == 0 && Input.GetAxis("Mouse ScrollWheel") == 0)
            {
                SnapObjects();
            }
        }

        private void SnapObjects()
        {
            // With keepVelocity on, snapping waits until damping has driven the speed to exactly
            // zero, so momentum plays out first.
            if (keepVelocity == true && Math.Abs(_currentScrollSpeed) > 0)
            {
                return;
            }

            // The growing timer is the lerp factor, so the pull gets stronger each frame; once it
            // reaches 1 every element sits exactly on its slot.
            _snapTimer += Time.deltaTime;

            for (int i = 0; i < _container.Count; i++)
            {
                _container[i].transform.localPosition =
                    Vector3.Lerp(_container[i].transform.localPosition, _targetPositionsForObjects[i], _snapTimer);
            }

            // SwiperMoved fires at most once per rearm, and only if the first element is still
            // more than about 3.16 units (squared distance 10) from its slot.
            if (!_eventSent && currentlySelectedGameObject != null)
            {
                _eventSent = true;
                if ((_container[0].transform.localPosition - _targetPositionsForObjects[0]).sqrMagnitude > 10)
                {
                    SwiperMoved.Invoke();
                }
            }
        }

        private void MoveObjects()
        {
            if (_currentScrollSpeed == 0f)
            {
                return;
            }

            // Caps the speed at 0.4 spacings per frame in either direction.
            if (_currentScrollSpeed > 0.4f)
            {
                _currentScrollSpeed = 0.4f;
            }

            if (_currentScrollSpeed < -0.4f)
            {
                _currentScrollSpeed = -0.4f;
            }

            // Leftward motion stops once the first element is beyond (Count - 0.95) spacings left
            // of the origin. With 4 elements and spacing 3, that limit is -9.15.
            if (_currentScrollSpeed < 0)
            {
                if (_container[0].transform.localPosition.x <
                    (_container.Count - 0.95f) * -positionDifference.x)
                {
                    return;
                }
            }

            if (_currentScrollSpeed > 0)
            {
                // Rightward motion stops once the first element is more than 5% of a spacing right
                // of the origin.
                if (_container[0].transform.localPosition.x > positionDifference.x * 0.05f)
                {
                    return;
                }
            }

            foreach (var ele in _container)
            {
                if (_allowedToMove == true)
                {
                    // Each element shifts by speed times spacing along world x. Its local z is
                    // then set to |x| times the spacing's z/x ratio, so off-centre elements
                    // recede: with spacing (3,0,1), x = -6 gives z = 2.
                    ele.transform.Translate(positionDifference.x * _currentScrollSpeed, 0, 0, Space.World);
                }

                ele.transform.localPosition = new Vector3(ele.transform.localPosition.x, ele.transform.localPosition.y,
                    Mathf.Abs(ele.transform.localPosition.x) * (positionDifference.z / positionDifference.x));
            }

            UpdateTargetPositions();
        }

        /// <summary>
        /// Applies the same depth rule as MoveObjects, but moves by an absolute world distance for
        /// scripted glides.
        /// </summary>
        private void MoveAllObjects(float distance)
        {
            foreach (var ele in _container)
            {
                ele.transform.Translate(distance, 0, 0, Space.World);
                ele.transform.localPosition = new Vector3(ele.transform.localPosition.x, ele.transform.localPosition.y,
                    Mathf.Abs(ele.transform.localPosition.x) * (positionDifference.z / positionDifference.x));
            }

            UpdateTargetPositions();
        }

        private void DecelerateSpeed()
        {
            // With keepVelocity off the speed is cleared every frame, so movement lasts only while
            // input keeps supplying it.
            if (keepVelocity == false)
            {
                _currentScrollSpeed = 0;
                return;
            }

            if (Math.Abs(_currentScrollSpeed) > 0.001f)
            {
                _currentScrollSpeed *= veclocitySustainRate;
            }
            else
            {
                _currentScrollSpeed = 0;
            }
        }

        public GameObject GetCurrentlySelectedObject()
        {
            // The bool test on a Unity object is false for a destroyed object, so a destroyed
            // selection is returned as plain null.
            return currentlySelectedGameObject ? currentlySelectedGameObject : null;
        }

        public GameObject[] GetAllObjects()
        {
            return _container.ToArray();
        }

        /// <summary>
        /// Stores the distance that brings the chosen element's local x to zero and hands control
        /// to UpdatePositionsOverTime. The selection and both events change at once, before the
        /// motion ends.
        /// </summary>
        public void CenterSwiperOnObject(GameObject objectBeToCenter, bool instant = false)
        {
            _eventSent = false;
            SwiperMoved.Invoke();
            _targetDiastnce = -objectBeToCenter.transform.localPosition.x;
            _isInstantMove = instant;
            _isMovingAutomatically = true;
            currentlySelectedGameObject = objectBeToCenter;
            GameObjectSelected.Invoke(currentlySelectedGameObject);
        }

        /// <summary>
        /// Selects the previous element, which sits to the left, so the row shifts right to centre
        /// it.
        /// </summary>
        public void MoveAllRight()
        {
            if (CanSwipeRight)
            {
                CenterSwiperOnObject(_container[_container.IndexOf(currentlySelectedGameObject) - 1]);
            }
        }

        public void MoveAllLeft()
        {
            if (CanSwipeLeft)
            {
                CenterSwiperOnObject(_container[_container.IndexOf(currentlySelectedGameObject) + 1]);
            }
        }

        private void UpdatePositionsOverTime()
        {
            if (_isMovingAutomatically)
            {
                // Each frame a non-instant move covers Time.deltaTime times 5 times scrollSpeed of
                // the remaining distance. At 0.016 s and speed 2 that is 16%, so 3 units shrinks
                // to 2.52, then about 2.12.
                var move = Mathf.Lerp(0, _targetDiastnce, Time.deltaTime * 5 * scrollSpeed);
                if (_isInstantMove)
                {
                    // An instant move covers the whole distance in one frame and ends the glide.
                    MoveAllObjects(_targetDiastnce);
                    _isMovingAutomatically = false;
                }
                else
                {
                    MoveAllObjects(Mathf.Lerp(0, _targetDiastnce, Time.deltaTime * 5 * scrollSpeed));
                    // When the remaining distance minus this step rounds to zero or less at two
                    // decimals, a final snap runs and control returns to input.
                    if (Math.Round(Math.Abs(_targetDiastnce) - Math.Abs(move), 2) <= 0)
                    {
                        SnapObjects();
                        _isMovingAutomatically = false;
                    }
                    else
                    {
                        _targetDiastnce = _targetDiastnce - move;
                    }
                }
            }
        }
    }
}
