/*
 * Declares a trap that can be enabled, disabled and put on alert.
 */
namespace Zalvevex.Traps
{
    public interface ITrapBehaviour
    {
        void Enable();
        void Disable();
        void Alert();
    }
}
