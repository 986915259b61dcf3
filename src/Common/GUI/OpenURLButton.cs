/*
 * Opens the configured _url through OpenURL.Open when the required Button on the same object is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zalvevex.Common.GUI
{
	[RequireComponent(typeof(Button))]
    public class OpenURLButton : MonoBehaviour 
    {
		[ SerializeField ] protected string _url;

		private Button _button;

		private void Awake()
		{
			_button = GetComponent<Button>();
			_button.onClick.AddListener(Click);
		}

		private void Click()
		{
			OpenURL.Open(_url);
		}
    }
}
