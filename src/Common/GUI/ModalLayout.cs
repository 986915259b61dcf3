/*
 * Holds inspector-assigned references to a modal's name, texts, icon, button prefab, close button
 * and panels, with no behaviour of its own.
 */
namespace Zalvevex.Common.GUI
{
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class ModalLayout : MonoBehaviour
    {
        public string _name;
        public TextMeshProUGUI _content;
        public TextMeshProUGUI _header;
        public Image _iconImage;
        public GameObject _buttonPrefab;
        public GameObject _closeButton;
        public HorizontalLayoutGroup _modalPanelObject;
        public Transform _buttonsPanelTransform;
    }
}
