namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataTypes;

    /// <summary>
    /// A group of transfers shown as one task on the run screen.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TaskGroup : ObjectModelBase
    {
        public TaskGroup()
        {
            GozintographEdges = new List<GozintographEdge>();
        }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// Name of the message key (in Messages.MessageKeys) that the run screen shows for the task.
        /// </summary>
        [DataMember(Name = "MessageIdForRunScreen")]
        public string MessageIdForRunScreen { get; set; }

        [DataMember(Name = "GozintographEdges")]
        public List<GozintographEdge> GozintographEdges { get; private set; }
    }
}
