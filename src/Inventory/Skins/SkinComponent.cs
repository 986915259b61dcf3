/*
 * Attaches the PlayerSkin config asset to a meta skin entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Meta]
    public class SkinComponent : IComponent
    {
        public PlayerSkin config;
    }
}
