/*
 * Declares meta components for cloud sync completion, the unique save request and storage reload
 * listeners. FlagPrefix makes the first two generated flags such as flagSaveRequest.
 */
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Meta]
    [FlagPrefix("flag")]
    public class CloudSaveSyncCompletedComponent : Entitas.IComponent { }

    [Meta]
    [Unique]
    [FlagPrefix("flag")]
    public class SaveRequestComponent : Entitas.IComponent
    {
    }

    [Meta]
    public class StoregeReloadListenerComponent : Entitas.IComponent
    {
        public IStorageReloadListener listener;
    }
}
