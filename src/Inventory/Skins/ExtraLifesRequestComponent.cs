/*
 * Request to add amount extra lives to the target core entity.
 */
using Entitas;

namespace Zalvevex.Inventory.Skins
{
    [Requests]
    public class ExtraLifesRequestComponent : IComponent
    {
        public int amount;
        public CoreEntity target;
    }
}
