/*
 * Tiles-context component holding the destructible asset a tile was created with.
 */
using Entitas;

namespace Zalvevex.Board
{
    [Tiles]
    public class DestructibleTypeComponent : IComponent
    {
        public BasicDestructible instance;
    }
}
