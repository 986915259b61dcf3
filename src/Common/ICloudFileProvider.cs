/*
 * Stores a string in the cloud; Save and Load return nothing, so results arrive through the
 * OnCloudSaved and OnCloudLoaded events.
 */
using System;

namespace Zalvevex.Common
{
    public interface ICloudFileProvider
    {
        event Action OnCloudSaved;
        event Action<string> OnCloudLoaded;

        void Save(string contents);
        void Load();
        bool IsTimeout();
        bool IsDownloaded();
    }
}
