/*
 * Declares one call that sets the sync UI interactive and returns a bool.
 */
namespace Zalvevex.GUI
{
    public interface ISyncDeviceUIService
    {
        bool SetInteractive();
    }
}
