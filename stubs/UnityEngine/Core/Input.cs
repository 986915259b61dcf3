// Stand-in for Unity's UnityEngine.Input: mouse, keys, axes and touches read from the state the host hands to Application.RunFrame for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

    public enum KeyCode { Escape = 27, RightArrow = 275, LeftArrow = 276 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// Not in Unity; for the host alone: the input of one frame, passed to Application.RunFrame (null = nothing pressed).
    /// Mouse fields are for button 0. Pressed-this-frame implies held this frame. mousePosition, when set, stays until set again.
    /// applicationPause/applicationFocus, when set, send OnApplicationPause/OnApplicationFocus(value) to every MonoBehaviour at the frame's start.
    /// </summary>
    public sealed class FrameInput
    {
        public bool mouseButtonDown, mouseButton;
        public Vector3? mousePosition;
        public List<KeyCode> keysDown = new List<KeyCode>(), keys = new List<KeyCode>(), keysUp = new List<KeyCode>();
        public List<Touch> touches = new List<Touch>();
        public bool? applicationPause, applicationFocus;
    }

    public static class Input
    {
        static FrameInput s_Frame = new FrameInput();
        static Vector3 s_MousePosition;

        internal static void Apply(FrameInput input)
        {
            s_Frame = input ?? new FrameInput();
            if (s_Frame.mousePosition.HasValue) s_MousePosition = s_Frame.mousePosition.Value;
        }
        internal static void EndFrame() => s_Frame = new FrameInput();

        public static Vector3 mousePosition => s_MousePosition;
        public static bool GetMouseButton(int button) => button == 0 && (s_Frame.mouseButton || s_Frame.mouseButtonDown);
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Frame.mouseButtonDown;
        public static bool GetKey(KeyCode key) => (s_Frame.keys?.Contains(key) ?? false) || GetKeyDown(key);
        public static bool GetKeyDown(KeyCode key) => s_Frame.keysDown?.Contains(key) ?? false;
        public static bool GetKeyUp(KeyCode key) => s_Frame.keysUp?.Contains(key) ?? false;
        // No analog axes: the host's input has none.
        public static float GetAxis(string axisName) => 0f;
        public static int touchCount => s_Frame.touches?.Count ?? 0;
        public static Touch GetTouch(int index) => s_Frame.touches[index];
    }
}
