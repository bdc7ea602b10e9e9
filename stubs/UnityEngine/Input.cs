// Stand-in for the Unity engine's Input, KeyCode and Time: the host presses and releases keys and the
// mouse, and each press or release is seen in the one frame that follows it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape,
        P
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseUp;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
