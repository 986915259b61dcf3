/*
 * Names entering or exiting a state; Enter is the default value.
 */
namespace Zalvevex.Common.StateBehaviours
{
    public enum StateAction
    {
        Enter,
        Exit
    }
}
