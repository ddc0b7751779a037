// Stand-in for the Unity engine: Input (keys, mouse, axes and touches as set by the start program through EngineStandIn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_PressedUntilFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Touch> s_Touches = new List<Touch>();
        private static Vector3 s_MousePosition;
        private static Vector3 s_LastMousePosition;
        private static int s_MouseMovedFrame = -1;

        /// <summary>The frame that the next RunFrame will run (frameCount is advanced at the start of a frame).</summary>
        internal static int NextFrame { get { return Time.frameCount + 1; } }

        private static int CurrentFrame { get { return Time.frameCount; } }

        // ---- Set by the start program (through EngineStandIn) ----

        /// <summary>Key goes down in the next frame and up in the frame after.</summary>
        internal static void Press(KeyCode key)
        {
            int frame = NextFrame;
            s_DownFrame[key] = frame;
            s_PressedUntilFrame[key] = frame;
            s_UpFrame[key] = frame + 1;
        }

        internal static void Hold(KeyCode key)
        {
            if (s_Held.Add(key))
            {
                s_DownFrame[key] = NextFrame;
            }
        }

        internal static void Release(KeyCode key)
        {
            if (s_Held.Remove(key))
            {
                s_UpFrame[key] = NextFrame;
            }
        }

        internal static void SetMousePosition(Vector3 position)
        {
            s_LastMousePosition = s_MousePosition;
            s_MousePosition = position;
            s_MouseMovedFrame = NextFrame;
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_DownFrame.Clear();
            s_UpFrame.Clear();
            s_PressedUntilFrame.Clear();
            s_Axes.Clear();
            s_Touches.Clear();
            s_MousePosition = Vector3.zero;
            s_LastMousePosition = Vector3.zero;
            acceleration = new Vector3(0f, 0f, -1f);
        }

        // ---- Keys ----

        public static bool GetKey(KeyCode key)
        {
            int until;
            if (s_Held.Contains(key))
            {
                return true;
            }
            int down;
            return s_DownFrame.TryGetValue(key, out down) && down <= CurrentFrame
                && s_PressedUntilFrame.TryGetValue(key, out until) && CurrentFrame <= until;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            int frame;
            return s_DownFrame.TryGetValue(key, out frame) && frame == CurrentFrame;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            int frame;
            return s_UpFrame.TryGetValue(key, out frame) && frame == CurrentFrame;
        }

        public static bool anyKey
        {
            get
            {
                if (s_Held.Count > 0)
                {
                    return true;
                }
                foreach (KeyCode key in s_DownFrame.Keys)
                {
                    if (GetKey(key))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (KeyValuePair<KeyCode, int> pair in s_DownFrame)
                {
                    if (pair.Value == CurrentFrame)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        // ---- Mouse ----

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        // ---- Axes and buttons ----

        private static float KeyAxis(KeyCode negative, KeyCode positive, KeyCode altNegative, KeyCode altPositive)
        {
            float value = 0f;
            if (GetKey(negative) || GetKey(altNegative))
            {
                value -= 1f;
            }
            if (GetKey(positive) || GetKey(altPositive))
            {
                value += 1f;
            }
            return value;
        }

        /// <summary>Horizontal/Vertical come from the arrow keys and WASD unless the start program set the axis; the mouse axes from the last mouse move.</summary>
        public static float GetAxisRaw(string axisName)
        {
            float value;
            if (s_Axes.TryGetValue(axisName, out value))
            {
                return value;
            }
            switch (axisName)
            {
                case "Horizontal": return KeyAxis(KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.A, KeyCode.D);
                case "Vertical": return KeyAxis(KeyCode.DownArrow, KeyCode.UpArrow, KeyCode.S, KeyCode.W);
                case "Mouse X": return s_MouseMovedFrame == CurrentFrame ? (s_MousePosition.x - s_LastMousePosition.x) * 0.1f : 0f;
                case "Mouse Y": return s_MouseMovedFrame == CurrentFrame ? (s_MousePosition.y - s_LastMousePosition.y) * 0.1f : 0f;
                // Always 0 in this stub; Unity reports the wheel movement for the frame.
                case "Mouse ScrollWheel": return 0f;
            }
            // A name that is neither an axis nor a button here gives 0. Unity throws an
            // ArgumentException for an axis not set up in the Input Manager.
            return GetButton(axisName) ? 1f : 0f;
        }

        public static float GetAxis(string axisName)
        {
            // This returns the raw value with no smoothing. Unity's GetAxis eases keyboard axes
            // toward their target using each axis's gravity and sensitivity settings.
            return GetAxisRaw(axisName);
        }

        private static KeyCode[] ButtonKeys(string buttonName)
        {
            switch (buttonName)
            {
                case "Fire1": return new[] { KeyCode.LeftControl, KeyCode.Mouse0 };
                case "Fire2": return new[] { KeyCode.LeftAlt, KeyCode.Mouse1 };
                case "Fire3": return new[] { KeyCode.LeftShift, KeyCode.Mouse2 };
                case "Jump": return new[] { KeyCode.Space };
                case "Submit": return new[] { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space };
                case "Cancel": return new[] { KeyCode.Escape };
            }
            return new KeyCode[0];
        }

        public static bool GetButton(string buttonName)
        {
            foreach (KeyCode key in ButtonKeys(buttonName))
            {
                if (GetKey(key))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetButtonDown(string buttonName)
        {
            foreach (KeyCode key in ButtonKeys(buttonName))
            {
                if (GetKeyDown(key))
                {
                    return true;
                }
            }
            return false;
        }

        // ---- Touch and sensors ----

        public static int touchCount { get { return s_Touches.Count; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Count)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return s_Touches[index];
        }

        public static Vector3 acceleration { get; private set; } = new Vector3(0f, 0f, -1f);
    }
}
