using System;
using System.Collections.Generic;

namespace Ralsatra.ApplicationFramework.Presentation.Commands
{
    /// <summary>
    /// Keeps event handlers through weak references, so that a command does not keep the
    /// controls that listen to it alive.
    /// </summary>
    public static class RalsatraWeakEventHandlerManager
    {
        /// <summary>
        /// Calls every handler whose target is still alive, with <paramref name="sender"/> and
        /// empty event arguments, and drops the collected ones.
        /// </summary>
        public static void CallWeakReferenceHandlers(object sender, List<WeakReference> handlers)
        {
            if (handlers == null)
            {
                return;
            }

            // The live handlers are copied first, so a handler that adds or removes handlers
            // does not change the list being walked.
            var callees = new List<EventHandler>(handlers.Count);
            for (int i = handlers.Count - 1; i >= 0; i--)
            {
                var handler = handlers[i].Target as EventHandler;
                if (handler == null)
                {
                    handlers.RemoveAt(i);
                }
                else
                {
                    callees.Add(handler);
                }
            }

            for (int i = callees.Count - 1; i >= 0; i--)
            {
                callees[i](sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds <paramref name="handler"/>; the list is created with
        /// <paramref name="defaultListSize"/> on first use.
        /// </summary>
        public static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler, int defaultListSize)
        {
            if (handlers == null)
            {
                handlers = defaultListSize > 0 ? new List<WeakReference>(defaultListSize) : new List<WeakReference>();
            }

            handlers.Add(new WeakReference(handler));
        }

        /// <summary>
        /// Removes <paramref name="handler"/> and every collected handler.
        /// </summary>
        public static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers == null)
            {
                return;
            }

            for (int i = handlers.Count - 1; i >= 0; i--)
            {
                var existingHandler = handlers[i].Target as EventHandler;
                if (existingHandler == null || existingHandler == handler)
                {
                    handlers.RemoveAt(i);
                }
            }
        }
    }
}
