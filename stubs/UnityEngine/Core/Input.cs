// Stand-in for Unity's UnityEngine.Input: mouse, keys, axes and touches read from the state the host hands to Application.RunFrame for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    /// <summary>
    /// Not in Unity; for the host alone: the input of one frame, passed to Application.RunFrame (null = nothing pressed).
    /// Mouse fields are for button 0. Pressed-this-frame implies held this frame. mousePosition, when set, stays until set again.
    /// applicationPause/applicationFocus, when set, send OnApplicationPause/OnApplicationFocus(value) to every MonoBehaviour at the frame's start.
    /// </summary>
    public sealed class FrameInput
    {
        public bool mouseButtonDown, mouseButton, mouseButtonUp;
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
        public static bool GetMouseButtonUp(int button) => button == 0 && s_Frame.mouseButtonUp;
        public static bool GetKey(KeyCode key) => (s_Frame.keys?.Contains(key) ?? false) || GetKeyDown(key);
        public static bool GetKeyDown(KeyCode key) => s_Frame.keysDown?.Contains(key) ?? false;
        public static bool GetKeyUp(KeyCode key) => s_Frame.keysUp?.Contains(key) ?? false;
        // No analog axes: the host's input has none.
        public static float GetAxis(string axisName) => 0f;
        public static int touchCount => s_Frame.touches?.Count ?? 0;
        public static Touch GetTouch(int index) => s_Frame.touches[index];
    }
}
