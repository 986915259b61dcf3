/*
 * ButtonSetUp describes one modal button: caption and font size, click action, sprites, whether
 * clicking closes the dialog, whether it is interactable, and whether the back key triggers it.
 * ModalConfig is an asset holding the window prefab and the blue and green sprites that
 * ModalWindow uses when a button has no custom sprite.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
	public struct ButtonSetUp
	{
		/// <summary>
		/// Built with an object initializer, so OnClick, both sprites and IsBackButton keep their
		/// null or false defaults.
		/// </summary>
		public static readonly ButtonSetUp Default = new ButtonSetUp
		{
			Text = "OK",
			TextSize = 15f,
			CloseOnClick = true,
			Interactable = true,
		};

		public ButtonSetUp(string text,
			Action onClick = null,
			Sprite customSprite = null,
			bool closeOnClick = true,
			bool interactable = true,
			float textSize = 15f,
			bool isBackButton = false,
			Sprite image = null)
		{
			Text = text;
			TextSize = textSize;
			OnClick = onClick;
			CustomSprite = customSprite;
			CloseOnClick = closeOnClick;
			Interactable = interactable;
			IsBackButton = isBackButton;
			Image = image;
		}

		public string Text { get; set; }
		/// <summary>
		/// When set, Image replaces the caption with a picture, while CustomSprite replaces the
		/// button's background sprite.
		/// </summary>
		public Sprite Image { get; set; }
		public float TextSize { get; set; }
		public Action OnClick { get; set; }
		public Sprite CustomSprite { get; set; }
		public bool CloseOnClick { get; set; }
		public bool Interactable { get; set; }
		public bool IsBackButton { get; set; }
	}

	[CreateAssetMenu(menuName = "Config/Modal Config")]
	public class ModalConfig : ScriptableObject
	{
		public GameObject modalWindowPrefab;
		public Sprite buttonGreen;
		public Sprite buttonBlue;
	}
}
