using UnityEngine;

namespace Zalvevex.Common
{
    public static class MiscExtensions
    {
        /// <summary>
        /// Shows or hides the group: alpha 1 or 0, and input on or off with it.
        /// </summary>
        public static void SetActive(this CanvasGroup canvasGroup, bool isActive)
        {
            canvasGroup.alpha = isActive ? 1f : 0f;
            canvasGroup.interactable = isActive;
            canvasGroup.blocksRaycasts = isActive;
        }

        /// <summary>
        /// The path of names from the scene root down to this transform, e.g. "Canvas/Menu/Close".
        /// </summary>
        public static string GetScenePath(this Transform transform)
        {
            string path = transform.name;
            for (var parent = transform.parent; parent != null; parent = parent.parent)
            {
                path = parent.name + "/" + path;
            }

            return path;
        }
    }
}
