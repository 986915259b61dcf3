/*
 * Names the two ways to handle a child object when its parent is destroyed.
 */
namespace Zalvevex.Actor
{
    public enum ParentDestroyedStrategy
    {
        Unparent,
        Destroy
    }
}
