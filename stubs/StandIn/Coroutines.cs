// Stand-in for the engine's coroutine scheduler: runs each coroutine to its next yield and resumes it when
// what it yielded is over (null: next frame; WaitForSeconds: game time; a CustomYieldInstruction; a nested
// IEnumerator; another Coroutine). A coroutine ends with its object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StandIn
{
    internal static class Coroutines
    {
        static readonly List<Coroutine> running = new List<Coroutine>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Engine.Log("Error: Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, methodName = methodName };
            c.stack.Push(routine);
            running.Add(c);
            Advance(c);
            return c;
        }

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        static void Advance(Coroutine c)
        {
            for (int guard = 0; guard < 100000; guard++)
            {
                if (c.done) return;
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitingFor = y;
                c.yieldFrame = Engine.frameCount;
                if (y is WaitForSeconds w) c.resumeTime = Engine.time + w.seconds;
                return;
            }
            Engine.Log("Error: coroutine " + c.methodName + " of " + c.owner.name + " never yields; stopped");
            c.done = true;
        }

        /// <summary>The coroutine ended: those that wait for it go on at once.</summary>
        static void Finish(Coroutine c)
        {
            c.done = true;
            foreach (Coroutine waiter in running.ToArray())
                if (!waiter.done && ReferenceEquals(waiter.waitingFor, c)) { waiter.waitingFor = null; Advance(waiter); }
        }

        static bool Ready(Coroutine c)
        {
            object y = c.waitingFor;
            if (c.yieldFrame >= Engine.frameCount) return false;
            switch (y)
            {
                case WaitForSeconds _: return Engine.time >= c.resumeTime - 1e-6;
                case CustomYieldInstruction custom:
                    try { return !custom.keepWaiting; }
                    catch (Exception e) { Engine.LogException(e); c.done = true; return false; }
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        /// <summary>Resumes the coroutines that are ready (before LateUpdate); at the end of the frame it only ends
        /// those whose object is gone or inactive.</summary>
        internal static void Run(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (!endOfFrame && Ready(c) && !c.done) Advance(c);
            }
            running.RemoveAll(c => c.done);
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine c in running) if (ReferenceEquals(c.owner, owner)) c.done = true;
        }

        internal static void Clear() { running.Clear(); }
    }
}
