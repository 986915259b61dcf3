/*
 * Creates a new meta entity flagged CloudSaveSyncCompleted on each call, which
 * ReloadDataOnCloudSyncSystem reacts to.
 */
using Entitas;

namespace Zalvevex
{

    public class SaveService
    {
        private readonly Contexts _contexts;

        public SaveService(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void SetCloudSaveComplete()
        {
            _contexts.meta.CreateEntity().flagCloudSaveSyncCompleted = true;
        }
    }
}
