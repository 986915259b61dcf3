/*
 * Asset describing one skin: its in-game prefab, preview object, unlocking trigger and sound set.
 */
using Zalvevex.Common;
using Zalvevex.Sound;
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Skins/Skin")]
    public class PlayerSkin : ScriptableObject
    {
        public GameObject prefab;
        public GameObject preview;
        public Trigger unlockedOn;
        public CharacterSoundsSetConfig soundSet;
    }
}
