/*
 * Orders tile generation stages; declaration order gives ascending values, New lowest and
 * Validated highest.
 */
namespace Zalvevex.Board
{
    public enum TileGenerationPhase
    {
        New,
        TilesetChildrenDone,
        SafePathDone,
        Generated,
        Validated
    }
}
