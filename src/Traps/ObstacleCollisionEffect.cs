/*
 * Names obstacle collision outcomes; Loose is value 0, Tie 1 and Win 2.
 */
namespace Zalvevex.Traps
{
    public enum ObstacleCollisionEffect
    {
        Loose, Tie, Win
    }
}
