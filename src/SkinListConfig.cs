/*
 * Asset that lists every PlayerSkin plus the default one; InitSkinsSystem builds its skin entities
 * from this list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/Config")]
    public class SkinListConfig : ScriptableObject
    {
        public PlayerSkin defaultSkin;
        public List<PlayerSkin> skins;

        public PlayerSkin GetSkin(string name)
        {
            // Returns the first skin whose name matches exactly, or null if there is none.
            return skins.Find(s => s.name.Equals(name));
        }

        public void SortSkinsByRarity()
        {
            // Reorders the skins by name, descending, into a new list.
            skins = skins.OrderByDescending(skin => skin.name).ToList();
        }
    }
}
