using UnityEngine;

namespace Zalvevex.Common.GUI
{
    /// <summary>
    /// An open or close animation of a Window's CanvasGroup, kept as an asset.
    /// </summary>
    public abstract class CanvasGroupAnimation : ScriptableObject
    {
        public abstract void Initialize(CanvasGroup canvasGroup);
        public abstract void Animate(CanvasGroup canvasGroup);
    }
}
