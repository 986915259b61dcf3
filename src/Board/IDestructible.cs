/*
 * Declares a single Destruct call for board objects that can be destroyed.
 */
namespace Zalvevex.Board
{
    public interface IDestructible
    {
        void Destruct();
    }
}
