// Stand-in for Unity: Input, set by the host for one frame and cleared when the frame ends.
namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition;
        private static bool mouseDown;
        private static KeyCode keyDown;

        /// <summary>Host side: a tap at this screen point during the next frame.</summary>
        public static void Tap(Vector3 screenPoint)
        {
            mousePosition = screenPoint;
            mouseDown = true;
        }

        /// <summary>Host side: a key pressed during the next frame.</summary>
        public static void Press(KeyCode key) => keyDown = key;

        internal static void Clear()
        {
            mouseDown = false;
            keyDown = KeyCode.None;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
        public static bool GetKeyDown(string name) => name == "escape" && keyDown == KeyCode.Escape;
        public static bool GetKey(KeyCode key) => GetKeyDown(key);
    }
}
