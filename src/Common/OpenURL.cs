using UnityEngine;

namespace Zalvevex.Common
{
    public static class OpenURL
    {
        public static void Open(string url)
        {
            Application.OpenURL(url);
        }

        /// <summary>
        /// Opens the store page of the app with the given id.
        /// </summary>
        public static void RateUs(string bundleId)
        {
            Application.OpenURL("market://details?id=" + bundleId);
        }
    }
}
