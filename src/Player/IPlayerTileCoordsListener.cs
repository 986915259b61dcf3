/*
 * Declares a one-method callback that receives an x and y tile coordinate.
 */
namespace Zalvevex.Player
{
    public interface IPlayerTileCoordsListener
    {
        void OnPlayerTileCoordsChanged(int x, int y);
    }
}
