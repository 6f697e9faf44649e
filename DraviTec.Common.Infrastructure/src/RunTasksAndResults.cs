using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Result of starting a run: the tasks the engine will carry out, or the messages that
    /// say why the run could not be planned.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RunTasksAndResults
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RunTasksAndResults"/> class with empty lists.
        /// </summary>
        public RunTasksAndResults()
        {
            TaskList = new List<Task>();
            ValidationMessageList = new List<DraviTecMessage>();
        }

        /// <summary>
        /// Gets or sets the tasks of the run in the order they run.
        /// </summary>
        [DataMember]
        public List<Task> TaskList { get; set; }

        /// <summary>
        /// Gets or sets the messages of a run that failed validation.
        /// </summary>
        [DataMember]
        public List<DraviTecMessage> ValidationMessageList { get; set; }
    }
}
