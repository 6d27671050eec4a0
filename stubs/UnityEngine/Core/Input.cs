// Engine stand-in: Input (keys, mouse buttons and position, touches) and Screen, both set by the host
// (StandIn.Host). A key pressed for a frame is down and held in that frame and up in the next.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> releaseAfterFrame = new HashSet<KeyCode>();
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static bool clearTouchesAfterFrame;

        /// <summary>
        /// A settable field here, so the host can place the pointer, unlike Unity, where
        /// mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
            releaseAfterFrame.Add(key);
        }

        internal static void Hold(KeyCode key)
        {
            if (held.Add(key))
                down.Add(key);
        }

        internal static void Release(KeyCode key)
        {
            if (held.Remove(key))
                up.Add(key);
        }

        /// <summary>A press of the left button sends OnMouseDown to the object whose collider is under the pointer.</summary>
        internal static void SendMouseEvents()
        {
            // Only OnMouseDown is sent here, to the first enabled 2D collider under the pointer,
            // unlike Unity, which also sends OnMouseUp, OnMouseDrag, OnMouseEnter, OnMouseOver and
            // OnMouseExit, and hits 3D colliders too.
            if (!GetMouseButtonDown(0) || Camera.main == null)
                return;
            Vector2 point = Camera.main.ScreenToWorldPoint(mousePosition);
            foreach (Collider2D c in World.Live<Collider2D>())
                if (c.enabled && c.OverlapPoint(point))
                {
                    c.gameObject.SendEngineMessage("OnMouseDown", null);
                    return;
                }
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in releaseAfterFrame)
                if (held.Remove(k))
                    up.Add(k);
            releaseAfterFrame.Clear();
            if (clearTouchesAfterFrame)
                touches.Clear();
            SetTouchPhase(TouchPhase.Stationary);
            clearTouchesAfterFrame = false;
        }

        internal static void SetTouchPhase(TouchPhase phase)
        {
            for (int i = 0; i < touches.Count; i++)
                touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = phase };
        }

        internal static void Reset()
        {
            held.Clear();
            down.Clear();
            up.Clear();
            releaseAfterFrame.Clear();
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }
}
