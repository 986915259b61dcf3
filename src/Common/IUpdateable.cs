/*
 * Declares a single parameterless update callback for objects needing updates.
 */
namespace Zalvevex.Common
{
    public interface IUpdateable
    {
        void UpdateCallback();
    }
}
