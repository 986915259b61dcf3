/*
 * Tiles-context flag, exposed as flagDontSpawn through its prefix, that BasicTile.Create sets.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Board
{
    [Tiles]
    [FlagPrefix("flag")]
    public class DontSpawnComponent : IComponent
    {
    }
}
