/*
 * Unique meta-context component holding a set of integers as the unlocked-skin cache.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Inventory.Skins
{
    [Meta, Unique]
    public class UnlockedSkinCacheComponent : IComponent
    {
        public HashSet<int> value;
    }
}
