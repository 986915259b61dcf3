namespace Zalvevex
{
    /// <summary>
    /// Mechanism that allow to refresh UI elements displayed in GUI after hibernation.
    /// Reload service must implement this interface and add itself as listener of storage reload event service
    /// </summary>
    public interface IStorageReloadListener
    {
        /// <summary>
        /// Re-read any cached stored values here.
        /// </summary>
        void StorageReloaded();
    }
}
