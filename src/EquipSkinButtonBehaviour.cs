/*
 * Turns a skin view's button into an equip action. Init wires the click listener, and a click asks
 * SkinsService to equip the shown skin's config unless that skin is still locked or already
 * equipped.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class EquipSkinButtonBehaviour : SkinViewElementBehaviour
    {
        [Inject]
        private readonly SkinsService _skinService;
        private Button _button;
        private Image _backGround;

        public override void Init(MetaEntity skinEntity)
        {
            base.Init(skinEntity);
            _backGround = GetComponentInChildren<Image>();
            _button = GetComponent<Button>();
            _button.onClick.AddListener(ButtonClicked);
        }

        public override void UpdateEntity(MetaEntity skinEntity)
        {
            base.UpdateEntity(skinEntity);
        }

        private void ButtonClicked()
        {
            // Locked skins and the already equipped skin are ignored, so EquipSkin is reached only
            // when the skin would actually change.
            if (!_skinEntity.isUnlocked || _skinService.IsEquipped(_skinEntity.skin.config))
            {
                return;
            }

             _skinService.EquipSkin(_skinEntity.skin.config);
        }
    }
}
