/*
 * Core-context component holding a PlayerSkin asset as the equipped skin.
 */
using Entitas;

namespace Zalvevex.Inventory.Skins
{
    [Core]
    public class CurrentEquippedSkinComponent : IComponent
    {
        public PlayerSkin value;
    }
}
