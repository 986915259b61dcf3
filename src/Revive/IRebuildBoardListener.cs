/*
 * Declares a listener notified, without arguments, when the board is rebuilt.
 */
namespace Zalvevex.Revive
{
    public interface IRebuildBoardListener
    {
        void OnRebuildBoard();
    }
}
