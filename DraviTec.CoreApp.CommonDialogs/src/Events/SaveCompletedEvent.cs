/*
 * Event-aggregator event that reports whether a save succeeded and the path it used.
 */
using System;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace DraviTec.CoreApp.CommonDialogs.Events
{

    public class SaveCompletedEventArgs : EventArgs
    {
        public bool IsSaveSuccess { get; set; }
        /// <summary>
        /// Path of the save target, set whether or not the save succeeded.
        /// </summary>
        public string Path { get; set; }
    }

    public class SaveCompletedEvent : EventAggregatorEventBase<SaveCompletedEventArgs>
    { }

}
