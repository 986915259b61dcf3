/*
 * Shop entry for a skin. Granting it forwards to the item's Receive, it is always offered, and
 * both its display name and its description are the item's asset name.
 */
using Zalvevex.Combat;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Skin/SkinShopItem")]
    public class SkinShopItem : ShopItem
    {
        public override void Grant()
        {
            item.Receive();
        }

        public override bool IsAvailable()
        {
            return true;
        }

        public override string GetLocalizedName()
        {
            return item.name;
        }

        public override string GetDescription()
        {
            return item.name;
        }
    }
}
