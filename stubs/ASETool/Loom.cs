// Replacement for ASETool's Loom: work queued from any thread runs on the main thread when the host calls
// Update(), once a frame as Unity would.
using System;
using System.Collections.Concurrent;

namespace ASETool
{
    public static class Loom
    {
        static readonly ConcurrentQueue<Action> queued = new ConcurrentQueue<Action>();

        /// <summary>In Unity this makes the object whose Update runs the queue; here the host calls Update itself.</summary>
        public static void Initialize()
        {
        }

        public static void QueueOnMainThread(Action action)
        {
            queued.Enqueue(action);
        }

        /// <summary>Runs what is queued so far.</summary>
        public static void Update()
        {
            for (int count = queued.Count; count > 0 && queued.TryDequeue(out var action); count--)
            {
                action();
            }
        }
    }
}
