/*
 * Declares a listener told whether each added round result was a win.
 */
namespace Zalvevex.Round
{
    public interface IRoundResultListener
    {
        void RoundResultAdded(bool isWin);
    }
}
