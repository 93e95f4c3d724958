// Stand-in for the engine's Input: key, mouse and touch state for the current frame, set by the start
// program's commands through StandIn.Engine.Key and StandIn.Engine.Tap (down in the next frame, up in the one after).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
        static readonly List<Vector2> queuedTaps = new List<Vector2>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        static Vector2? releaseTap;
        static Vector3 mouse;
        static bool mouseDown, mouseHeld, mouseUp;

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static Vector3 mousePosition { get { return mouse; } }

        public static int touchCount { get { return touchList.Count; } }
        public static Touch[] touches { get { return touchList.ToArray(); } }

        internal static void QueueKey(KeyCode key) { queuedKeys.Add(key); }
        internal static void QueueTap(Vector2 screen) { queuedTaps.Add(screen); }

        /// <summary>Moves the queued commands into this frame's state: what went down last frame goes up now.</summary>
        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(queuedKeys);
            queuedKeys.Clear();

            touchList.Clear();
            mouseUp = mouseHeld;
            mouseDown = mouseHeld = false;
            if (releaseTap.HasValue)
            {
                touchList.Add(new Touch { position = releaseTap.Value, phase = TouchPhase.Ended });
                releaseTap = null;
            }
            if (queuedTaps.Count > 0)
            {
                Vector2 p = queuedTaps[0];
                queuedTaps.RemoveAt(0);
                mouse = new Vector3(p.x, p.y, 0f);
                mouseDown = mouseHeld = true;
                mouseUp = false;
                touchList.Clear();
                touchList.Add(new Touch { position = p, phase = TouchPhase.Began });
                releaseTap = p;
            }
        }

        internal static void Clear()
        {
            queuedKeys.Clear(); queuedTaps.Clear(); down.Clear(); touchList.Clear();
            releaseTap = null; mouse = Vector3.zero; mouseDown = mouseHeld = mouseUp = false;
        }
    }
}
