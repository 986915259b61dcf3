/*
 * A reusable dialog that Open fills from ModalWindowParams (header, icon, bottom text, an optional
 * image or render texture with side text, and a row of buttons) and then shows by switching its
 * CanvasGroup fully on. Close hides it the same way instead of destroying it. Button objects are
 * instantiated from buttonPrefab when needed and kept for reuse. Opening can pause the round
 * through the injected Contexts. The back key is routed through HardwareButton components: the
 * close button's when the close control is shown, otherwise those of buttons flagged IsBackButton.
 */
namespace Zalvevex.Common.GUI
{
    using System;
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;
    using Zenject;

    public class ModalWindow : MonoBehaviour, IModalWindow
    {
        /// <summary>
        /// Cached component references for one pooled button, so each open can set it up without
        /// repeating lookups.
        /// </summary>
        struct ButtonInstance
        {
            public Button button;
            public HardwareButton backButton;
            public GameObject gameObject;
            public Image image;
            public TextMeshProUGUI text;
        }

        /// <summary>
        /// Static and shared by every window. ModalService listens here; each dialog's OnClosed
        /// handler is kept by its window and called once when that dialog closes.
        /// </summary>
        public static BetterEvent Closed = new BetterEvent(10);

        [Inject]
        private readonly Contexts _contexts;
        [Inject]
        private readonly ModalConfig _modalConfig;
        [Inject]
        private readonly DiContainer _diContainer;
        /// <summary>
        /// Raised on each Open after the content is applied and the window is visible, but before
        /// the layout rebuild.
        /// </summary>
        public BetterEvent Opened = new BetterEvent(10);
        public CanvasGroup closeButton;
        public Image icon;
        public TextMeshProUGUI headerText;
        public GameObject imageLayout;
        public GameObject image;
        public GameObject rawImage;
        public GameObject textRight;
        public GameObject textBottom;
        public GameObject buttonsPanel;
        public GameObject buttonPrefab;
        public Button bgButton;
        /// <summary>
        /// The list grows but never shrinks; entry i is reused for the i-th button of every later
        /// dialog.
        /// </summary>
        private List<ButtonInstance> _buttons = new List<ButtonInstance>();
        private CanvasGroup _canvasGroup;
        private Transform _buttonsPanelTransform;
        private TextMeshProUGUI _textRight;
        private TextMeshProUGUI _textBottom;
        private HorizontalLayoutGroup _imageLayout;
        private Image _image;
        private RawImage _rawImage;
        /// <summary>
        /// Records whether this open paused the round, so Close only unpauses a pause it started.
        /// </summary>
        private bool _pauseOnOpen;
        private HardwareButton _closeHardwareButton;
        private RectTransform _sizeFitter;
        private Action _onClosed;

        private void Awake()
        {
            // Depends on hierarchy order: the window's second child must be the RectTransform
            // whose layout is rebuilt at the end of Open.
            _sizeFitter = transform.GetChild(1).GetComponent<RectTransform>();
            _canvasGroup = GetComponent<CanvasGroup>();
            _textRight = textRight.GetComponent<TextMeshProUGUI>();
            _textBottom = textBottom.GetComponent<TextMeshProUGUI>();
            _imageLayout = imageLayout.GetComponent<HorizontalLayoutGroup>();
            _image = image.GetComponent<Image>();
            _rawImage = rawImage.GetComponent<RawImage>();
            _buttonsPanelTransform = buttonsPanel.transform;
            closeButton.GetComponent<Button>().onClick.AddListener(Close);
            _closeHardwareButton = closeButton.GetComponent<HardwareButton>();
            // Stays off until a dialog shows the close control, so the back key does nothing for a
            // window that has not been opened.
            _closeHardwareButton.enabled = false;
            // A background click closes the dialog only when Open has made bgButton interactable
            // through BgCloseButtonEnabled.
            bgButton.onClick.AddListener(OnBGClick);
        }

        private void OnBGClick()
        {
            Close();
        }

        /// <summary>
        /// All content setters run before SetEnabled, so the window becomes visible with the new
        /// content already in place. The forced rebuild sizes the window to that content in the
        /// same frame.
        /// </summary>
        public void Open(ModalWindowParams settings)
        {
            headerText.text = settings.Header;
            SetIcon(settings.Icon);
            SetContent(settings.ContentBottom);
            SetImageContent(settings.Image, settings.RenderTexture, settings.RenderTextureSize, settings.ContentRight, settings.ImageLayoutHeight);
            SetButtons(settings.Buttons, settings.CloseEnable);
            SetOnCloseCallback(settings.OnClosed);
            bgButton.interactable = settings.BgCloseButtonEnabled;
            // The assignment inside the condition stores settings.Pause and pauses the round only
            // when it is true. A false value also clears the flag left by a previous open.
            if (_pauseOnOpen = settings.Pause) _contexts.core.isRoundPaused = true;
            SetEnabled(true);
            Opened.Invoke();
            LayoutRebuilder.ForceRebuildLayoutImmediate(_sizeFitter);

        }

        public void Close()
        {
            if (_pauseOnOpen)
                _contexts.core.isRoundPaused = false;
            // Turns off the back-key handler of every pooled button, including inactive ones. This
            // is needed because the window's GameObject stays active when hidden, so
            // HardwareButton updates would otherwise keep reacting.
            foreach (var button in _buttons)
            {
                button.backButton.enabled = false;
            }
            _closeHardwareButton.enabled = false;
            SetEnabled(false);
            // The callback is taken into a local before any handler runs, so a dialog opened from
            // a Closed listener or from the callback keeps its own handler. The shared Closed
            // event fires before this dialog's callback.
            var onClosed = _onClosed;
            _onClosed = null;
            Closed.Invoke();
            if (onClosed != null) onClosed();
        }

        private void SetButtons(ButtonSetUp[] buttons, bool closeEnable)
        {
            // With no buttons the panel is hidden, but the close control setting is still applied
            // below.
            if (buttons == null || buttons.Length == 0)
                buttonsPanel.SetActive(false);
            else
            {
                buttonsPanel.SetActive(true);
                ReserveButtonCount(buttons.Length);
                SetupButtons(buttons, closeEnable);
            }

            SetCloseButtonEnabled(closeEnable);
        }

        private void ReserveButtonCount(int numButtons)
        {
            // Only the shortfall is created: with 2 pooled and 3 needed, one button is
            // instantiated. Passing false to SetParent keeps the prefab's local layout values.
            for (int i = _buttons.Count; i < numButtons; i++)
            {
                GameObject gameObject = Instantiate(buttonPrefab);
                gameObject.transform.SetParent(_buttonsPanelTransform, false);
                var button = new ButtonInstance
                {
                    button = gameObject.GetComponent<Button>(),
                    backButton = gameObject.GetComponent<HardwareButton>(),
                    gameObject = gameObject,
                    image = gameObject.transform.Find("Image").GetComponent<Image>(),
                    text = gameObject.GetComponentInChildren<TextMeshProUGUI>()
                };
                // The sound component is injected by hand because an object created with plain
                // Instantiate is not injected by Zenject.
                _diContainer.Inject(button.gameObject.GetComponent<UIButtonSound>());
                _buttons.Add(button);
            }

            foreach (var button in _buttons)
            {
                // Buttons at index numButtons and beyond are hidden; for example, 4 pooled with 2
                // requested leaves the last two inactive.
                button.gameObject.SetActive(_buttons.IndexOf(button) < numButtons);
            }
        }

        private void SetupButtons(ButtonSetUp[] buttons, bool closeEnable)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                var buttonInstance = _buttons[i];
                // Listeners are cleared because button objects are reused across dialogs;
                // otherwise the previous dialog's actions would fire as well.
                buttonInstance.button.onClick.RemoveAllListeners();
                buttonInstance.button.interactable = buttons[i].Interactable;
                if (buttons[i].CustomSprite != null)
                {
                    buttonInstance.button.image.sprite = buttons[i].CustomSprite;
                }
                else
                {
                    // Default sprites: with two or more buttons the last one is green and the rest
                    // are blue, so three buttons show blue, blue, green. A single button is blue.
                    buttonInstance.button.image.sprite = (i > 0 && i == buttons.Length - 1)
                        ? _modalConfig.buttonGreen
                        : _modalConfig.buttonBlue;
                }
                // Close is registered before OnClick, so the window hides and its OnClosed
                // callback runs before the button's own action.
                if (buttons[i].CloseOnClick) buttonInstance.button.onClick.AddListener(Close);
                if (buttons[i].OnClick != null) buttonInstance.button.onClick.AddListener(buttons[i].OnClick.Invoke);
                // A flagged button gets the back key only while the close control is hidden; when
                // the close control is shown, its own HardwareButton takes the key instead.
                buttonInstance.backButton.enabled = !closeEnable && buttons[i].IsBackButton;
                if (buttons[i].Image != null)
                {
                    buttonInstance.image.enabled = true;
                    buttonInstance.image.sprite = buttons[i].Image;
                    buttonInstance.text.enabled = false;
                }
                else
                {
                    buttonInstance.text.enabled = true;
                    buttonInstance.image.enabled = false;
                    buttonInstance.text.text = buttons[i].Text;
                    buttonInstance.text.fontSize = buttons[i].TextSize;
                }
            }
        }

        private void SetIcon(Sprite aIcon)
        {
            if (aIcon == null)
            {
                icon.enabled = false;
            }
            else
            {
                icon.enabled = true;
                icon.sprite = aIcon;
            }
        }

        private void SetContent(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                textBottom.SetActive(false);
            }
            else
            {
                _textBottom.text = content;
                // Turning the object off and on again re-runs OnDisable and OnEnable on its
                // components even if it was already active.
                textBottom.SetActive(false);
                textBottom.SetActive(true);
            }
        }

        private void SetOnCloseCallback(Action action)
        {
            // The handler belongs to this dialog alone and is called once when it closes.
            _onClosed = action;
        }

        private void SetImageContent(Sprite image, RenderTexture renderTexture, Vector2 renderTextureSize, string content, float imageLayoutHeight)
        {
            // The whole image row is hidden only when there is no side text, no sprite and no
            // render texture.
            if (string.IsNullOrEmpty(content) && image == null && renderTexture == null)
            {
                imageLayout.SetActive(false);
            }
            else
            {
                imageLayout.SetActive(false);
                imageLayout.SetActive(true);
                // The width delta stays 0, so the row's width comes from its anchors; only the
                // height is taken from the params.
                _imageLayout.GetComponent<RectTransform>().sizeDelta = new Vector2(0, imageLayoutHeight);
                if (string.IsNullOrEmpty(content))
                {
                    textRight.SetActive(false);
                }
                else
                {
                    textRight.SetActive(true);
                    _textRight.text = content;
                }
                // A render texture takes precedence over a sprite when both are given, and it is
                // displayed at RenderTextureSize.
                if (renderTexture != null)
                {
                    rawImage.SetActive(true);
                    this.image.SetActive(false);
                    _rawImage.texture = renderTexture;
                    _rawImage.rectTransform.sizeDelta = renderTextureSize;
                }
                else if (image != null)
                {
                    this.image.SetActive(true);
                    rawImage.SetActive(false);
                    _image.sprite = image;
                }
                else
                {
                    this.image.SetActive(false);
                    rawImage.SetActive(false);
                }
            }
        }

        private void SetCloseButtonEnabled(bool isEnabled)
        {
            // Setting alpha, interactable and raycast blocking together makes the close control
            // invisible and unclickable while keeping it in the layout.
            closeButton.alpha = isEnabled ? 1f : 0f;
            closeButton.interactable = isEnabled;
            closeButton.blocksRaycasts = isEnabled;
            _closeHardwareButton.enabled = isEnabled;
        }

        /// <summary>
        /// The GameObject stays active when hidden, which is why Close disables the HardwareButton
        /// components explicitly.
        /// </summary>
        private void SetEnabled(bool isEnabled)
        {
            _canvasGroup.alpha = isEnabled ? 1f : 0f;
            _canvasGroup.interactable = isEnabled;
            _canvasGroup.blocksRaycasts = isEnabled;
        }
    }
}
