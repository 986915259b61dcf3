/*
 * Declares a listener asked to refresh once the in-app store is ready.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IInAppItemListener
    {
        void RefreshOnInAppStoreReady();
    }
}
