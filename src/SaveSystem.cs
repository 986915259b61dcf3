/*
 * Groups four save-related systems into one feature named Save System, adding them from cloud sync
 * completion through to save request handling.
 */
using Entitas;

namespace Zalvevex
{
    public class SaveSystem : InjectableFeature
    {
        public SaveSystem(Contexts contexts) : base("Save System")
        {
            Add(new CompleteCloudSaveSyncSystem());
            Add(new ReloadDataOnCloudSyncSystem(contexts));
            Add(new SaveOnModeChangeSystem(contexts));
            Add(new HandleSaveRequestSystem(contexts));
        }
    }
}
