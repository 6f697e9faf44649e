using DraviTec.CoreApp.CommonDialogs;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="WorktablePlanCompletedEvent" />
    /// </summary>
    public class WorktablePlanCompletedEvent : EventAggregatorEventBase<WorktablePlanCompletedEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="WorktablePlanCompletedEventArgs" />
    /// </summary>
    public class WorktablePlanCompletedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether IsFailed
        /// </summary>
        public bool IsFailed { get; set; }

        /// <summary>
        /// Gets or sets the Exception
        /// </summary>
        public Exception Exception { get; set; }

        #endregion Properties
    }
}
