/*
 * Two enums name grouping targets; the second adds Global first, so Condition is 0 in one and 1 in
 * the other, and casting between them by number does not keep names.
 */
namespace Zalvevex.Board
{
    public enum RelatedGroup
    {
        Condition,
        Object
    }

    public enum RelatedGroupWithGlobal
    {
        Global,
        Condition,
        Object
    }
}
