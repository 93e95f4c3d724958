// Stand-in helper for the plug-ins (not an engine type): runs actions at the end of the frame, the way a
// device SDK answers asynchronously (a store's purchase result, an ad's callbacks). Hooked to
// StandIn.Engine.TweenStep; StandIn.Engine.Resetting drops what is pending.
using System;
using System.Collections.Generic;

namespace StandIn
{
    internal static class FrameQueue
    {
        static List<Action> pending = new List<Action>();
        static bool hooked;

        /// <summary>Runs the action at the end of the current frame (or the next one when called
        /// between frames).</summary>
        internal static void Later(Action action)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.TweenStep += Run;
                Engine.Resetting += () => pending.Clear();
            }
            pending.Add(action);
        }

        static void Run()
        {
            if (pending.Count == 0) return;
            List<Action> now = pending;
            pending = new List<Action>();
            foreach (Action a in now)
            {
                try { a(); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }
}
