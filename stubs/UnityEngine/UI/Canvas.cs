// Stand-in for Unity's canvas types in UnityEngine (Canvas, CanvasGroup, TextAnchor): they hold the values set on them; CanvasGroup's interactable is honoured by Selectable.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}
