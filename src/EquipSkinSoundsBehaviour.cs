/*
 * Whenever the sibling SkinBehaviour reports a skin change, replaces the player entity's sounds
 * set with a new one built from that skin's sound configuration.
 */
using UnityEngine;
using Zalvevex.Sound;
using Zenject;

namespace Zalvevex
{
    public class EquipSkinSoundsBehaviour : MonoBehaviour
    {
        [Inject]
        readonly Contexts _contexts;

        void Awake()
        {
            GetComponent<SkinBehaviour>().SkinChanged += OnSkinChanged;
        }

        void OnSkinChanged(PlayerSkin skin, GameObject skinGO)
        {
            _contexts.core.playerEntity.ReplaceCharacterSoundsSet(new CharacterSoundsSet(skin.soundSet));
        }
    }
}
