using Entitas;

namespace Zalvevex.Board
{
    /// <summary>
    /// Flag on the requests context.
    /// </summary>
    [Requests]
    public class RebuildBoardRequestComponent : IComponent
    {
    }
}
