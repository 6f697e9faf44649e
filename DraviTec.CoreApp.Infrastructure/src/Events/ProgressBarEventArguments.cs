using System.Collections.Generic;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreApp.Infrastructure.Events
{
    /// <summary>
    /// The progress of the run's tasks as the engine reports it.
    /// </summary>
    public class ProgressBarEventArguments
    {
        public List<Task> Tasks { get; set; }

        public int TaskId { get; set; }
    }
}
