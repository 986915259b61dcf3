/*
 * Describes one modal dialog's contents and behaviour as a mutable set of properties, filled
 * through chained Set methods that each assign a value and return the same instance. ModalService
 * stacks these objects and hands the top one to the window when it opens. The constructor supplies
 * layout defaults, while Default also gives a localized attention header, a centered position,
 * pause and close options. Default needs _localization to be set first, which ModalService's
 * constructor does. ModalWindowPosition gives short names for the three centered TextAnchor values
 * used as Position.
 */
namespace Zalvevex.Common.GUI
{
    using System;
    using TMPro;
    using Zalvevex;
    using UnityEngine;
    using Zenject;

	[Serializable]
	public class ModalWindowParams
	{
		/// <summary>
		/// Localization key that Default looks up for its header text.
		/// </summary>
		public const string ATTENTION_HEADER_CODE = "attention_header";
		
		/// <summary>
		/// No container fills a static field, so ModalService sets this when it is built; Default
		/// depends on it.
		/// </summary>
		internal static LocalizationService _localization;

		public string ContentRight { get; set; }
		public string ContentBottom { get; set; }
		public string Header { get; set; }
		public float ImageLayoutHeight { get; set; }
		public Sprite Image { get; set; }
		public RenderTexture RenderTexture { get; set; }
		public Vector2 RenderTextureSize { get; set; }
		public Sprite Icon { get; set; }
		public Action OnClosed { get; set; }
		public TextAnchor Position { get; set; }
		public bool Pause { get; set; }
		public bool CloseEnable { get; set; }
		public bool TopMenuEnabled { get; set; }
		public ButtonSetUp[] Buttons { get; set; }
		public bool BgCloseButtonEnabled { get; set; }

        /// <summary>
        /// Maps Position to the matching TextMeshPro alignment. For example, LowerLeft gives
        /// BottomLeft and UpperCenter gives Top. MiddleCenter has no case of its own and falls
        /// through to Center.
        /// </summary>
        public TextAlignmentOptions TextAlign
        {
            get
            {
                switch (Position)
                {
                    case TextAnchor.LowerLeft:
                        return TextAlignmentOptions.BottomLeft;
                    case TextAnchor.LowerCenter:
                        return TextAlignmentOptions.Bottom;
                    case TextAnchor.LowerRight:
                        return TextAlignmentOptions.BottomRight;
                    case TextAnchor.MiddleLeft:
                        return TextAlignmentOptions.Left;
                    case TextAnchor.MiddleRight:
                        return TextAlignmentOptions.Right;
                    case TextAnchor.UpperLeft:
                        return TextAlignmentOptions.TopLeft;
                    case TextAnchor.UpperCenter:
                        return TextAlignmentOptions.Top;
                    case TextAnchor.UpperRight:
                        return TextAlignmentOptions.TopRight;
                    default:
                        return TextAlignmentOptions.Center;
                }
            }
        }


        /// <summary>
        /// Only these properties get explicit values. Position keeps TextAnchor's zero value,
        /// UpperLeft, so TextAlign gives TopLeft unless Position is set. Pause, CloseEnable and
        /// TopMenuEnabled start false.
        /// </summary>
        public ModalWindowParams()
        {
            ImageLayoutHeight = 100f;
            Image = null;
            RenderTexture = null;
            RenderTextureSize = new Vector2(200, 200);
            ContentRight = null;
            ContentBottom = null;
            BgCloseButtonEnabled = true;
        }

        /// <summary>
        /// Builds a new instance on every read, so callers can change it freely. Reading it before
        /// any ModalService exists throws a NullReferenceException, because _localization is still
        /// null.
        /// </summary>
        public static ModalWindowParams Default => new ModalWindowParams
        {
            Header = _localization.GetLocalizedText(ATTENTION_HEADER_CODE),
            Position = ModalWindowPosition.Middle,
            Pause = true,
            TopMenuEnabled = false,
            CloseEnable = true,
            BgCloseButtonEnabled = true,
        };


        public ModalWindowParams SetTopBar(bool enabled)
        {
            TopMenuEnabled = enabled;
            return this;
        }

        /// <summary>
        /// Fills ContentBottom, the field that ModalService.ShowModal(header, content) uses for its
        /// text.
        /// </summary>
        public ModalWindowParams SetContent(string content)
        {
            ContentBottom = content;
            return this;
        }

        public ModalWindowParams SetContentRight(string content)
        {
            ContentRight = content;
            return this;
        }

        public ModalWindowParams SetHeader(string header)
        {
            Header = header;
            return this;
        }

        public ModalWindowParams SetImage(Sprite image)
        {
            Image = image;
            return this;
        }

        public ModalWindowParams SetImageLayoutHeight(float height)
        {
            ImageLayoutHeight = height;
            return this;
        }

        /// <summary>
        /// Image and size are set together, so a render texture never keeps the previous size by
        /// accident.
        /// </summary>
        public ModalWindowParams SetRenderTexture(RenderTexture renderTexture, Vector2 size)
        {
            RenderTexture = renderTexture;
            RenderTextureSize = size;
            return this;
        }

        public ModalWindowParams SetIcon(Sprite icon)
        {
            Icon = icon;
            return this;
        }

        public ModalWindowParams SetCloseEnable(bool enable)
        {
            CloseEnable = enable;
            return this;
        }

        /// <summary>
        /// Uses += so repeated calls add callbacks instead of replacing them, and every added
        /// callback stays subscribed.
        /// </summary>
        public ModalWindowParams SetOnClose(Action onClose)
        {
            OnClosed += onClose;
            return this;
        }

        public ModalWindowParams SetPause(bool pause)
        {
            Pause = pause;
            return this;
        }

        /// <summary>
        /// Because of params, calling this with no arguments stores an empty array rather than
        /// null.
        /// </summary>
        public ModalWindowParams SetButtons(params ButtonSetUp[] buttons)
        {
            Buttons = buttons;
            return this;
        }

        public ModalWindowParams SetBgCloseButtonEnabled(bool value)
        {
            BgCloseButtonEnabled = value;
            return this;
        }
    }

    public static class ModalWindowPosition
    {
        public static TextAnchor Middle => TextAnchor.MiddleCenter;
        public static TextAnchor Top => TextAnchor.UpperCenter;
        public static TextAnchor Bottom => TextAnchor.LowerCenter;
    }
}
