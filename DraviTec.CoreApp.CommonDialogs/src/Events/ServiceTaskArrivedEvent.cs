using DraviTec.CoreApp.CommonDialogs;
using DraviTec.Common.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using System;
using System.Collections.Generic;

namespace DraviTec.CoreApp.CommonDialogs.Events
{
    /// <summary>
    /// Defines the <see cref="ServiceTaskArrivedEvent" />
    /// </summary>
    public class ServiceTaskArrivedEvent : EventAggregatorEventBase<ServiceTaskArrivedEventArgs>
    {
    }

    /// <summary>
    /// Defines the <see cref="ServiceTaskArrivedEventArgs" />
    /// </summary>
    public class ServiceTaskArrivedEventArgs : EventArgs
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceTaskArrivedEventArgs"/> class.
        /// </summary>
        /// <param name="scheduleService">The <see cref="List{ScheduleServiceTask}"/></param>
        /// <param name="serviceHistoryTask">The <see cref="List{ServiceHistory}"/></param>
        /// <param name="exception">The <see cref="Exception"/></param>
        public ServiceTaskArrivedEventArgs(List<ScheduleServiceTask> scheduleService, List<ServiceHistory> serviceHistoryTask,Exception exception)
        {
            // The lists are kept by reference and not copied, so later changes the publisher makes
            // to them are seen through these properties. Any argument may be null.
            ScheduleServiceTask = scheduleService;
            ServiceHistory = serviceHistoryTask;
            // Exception keeps a public setter, unlike the two lists, so it can be set or cleared
            // after construction.
            Exception = exception;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets or sets the ServiceHistory
        /// </summary>
        public List<ServiceHistory> ServiceHistory { get; private set; }

        /// <summary>
        /// Gets or sets the ScheduleServiceTask
        /// </summary>
        public List<ScheduleServiceTask> ScheduleServiceTask { get; private set; }

        /// <summary>
        /// Gets or sets the Exception
        /// </summary>
        public Exception Exception { get; set; }

        #endregion Properties
    }
}
