using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable.LiquidGrouping;

namespace DraviTec.Common.ObjectModel.Worktable
{
    /// <summary>
    /// This is the encapsulation of users Worktable selection. 
    /// 
    /// It identifies a set of commands based in the following criteria:
    /// - WorktableSetup that the user created through the ‘By Samples,' ‘Gozintograph' or ‘Gozintograph Variant Selection' UI
    /// - RuntimeVolumeGrouping in case dilution is needed. Refer Gozintograb.
    /// - TipsSetting which is a User configuration. Refer WorktableSetup for more details.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RunConfiguration
    {
        /// <summary>
        /// This is a instance of Gozintograph which the selection that user has made
        /// </summary>
        Gozintograph gozintograph;

        /// <summary>
        /// This is an instance of worktable 
        /// </summary>
        WorktableSetup worktableSetup;

        /// <summary>
        /// This is an instance of RunScript 
        /// </summary>
        Runscript runscript;

        /// <summary>
        /// LiquidHandling task group. This is not the actual module.
        /// </summary>
        List<TaskGroup> taskGroups;

        /// <summary>
        /// LiquidGrouping LiquidGroup. This is not the actual module.
        /// </summary>
        List<LiquidGroup> liquidGroups;       

        /// <summary>
        /// Constructor
        /// </summary>
        public RunConfiguration()
        {
            // Every member starts non-null here, but data contract deserialization does not run
            // this constructor. A received instance has only what the payload carried. WasteBottle
            // and RunMetadata start null either way.
            gozintograph = new Gozintograph();
            runscript = new Runscript();
            worktableSetup = new WorktableSetup();
            taskGroups = new List<TaskGroup>();
            TaskList = new List<DraviTec.Common.ObjectModel.DataModel.Monitoring.Task>();
            liquidGroups = new List<LiquidGroup>();
            TubeTypePreferences = new Dictionary<string, TubePreferences>();
        }

        /// <summary>
        /// This Method gets or Sets the Gozintograph Selection
        /// </summary>
        [DataMember(Name = "Gozintograph")]
        public Gozintograph Gozintograph
        {
            get { return gozintograph; }
            set { gozintograph = value; }
        }

        /// <summary>
        /// This Method gets or Sets the WorktableSetup selection
        /// </summary>
        [DataMember(Name = "WorktableSetup")]
        public WorktableSetup WorktableSetup
        {
            get { return worktableSetup; }
            set { worktableSetup = value; }
        }

        /// <summary>
        /// This Method gets or Sets the Runscript selection
        /// </summary>
        [DataMember(Name = "Runscript")]
        public Runscript Runscript
        {
            get { return runscript; }
            set { runscript = value; }
        }

        /// <summary>
        /// This method sets or gets the list of TaskGroups.
        /// </summary>
        [DataMember(Name = "TaskGroups")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "PP: WCF needs list properties setter accessible.")]
        public List<TaskGroup> TaskGroups
        {
            get { return taskGroups; }
            // Protected setters limit outside code to changing the list contents. The data
            // contract serializer can still use non-public setters when it rebuilds the instance.
            protected set { taskGroups = value; }
        }    

        /// <summary>
        /// This method is for setting or getting the tube type references.
        /// </summary>
        [DataMember(Name = "TubeTypePreferences")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Required by WCF")]
        public Dictionary<string, TubePreferences> TubeTypePreferences { get; set; }

        /// <summary>
        /// This method sets or gets the list of Liquid handling modules.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "PP:Required by WCF.")]
        [DataMember(Name = "TaskList")]
        public List<DraviTec.Common.ObjectModel.DataModel.Monitoring.Task> TaskList { get; protected set; }

        /// <summary>
        /// This method sets or gets the required tips count.
        /// </summary>
        [DataMember(Name = "RequiredTipsForSampleTransferQIAcubeHT")]
        public int RequiredTipsForSampleTransferQIAcubeHT { get; set; }

        /// <summary>
        /// This method sets or gets the required tips count.
        /// </summary>
        [DataMember(Name = "TotalRequiredTipsQIAcubeHT")]
        public int TotalRequiredTipsQIAcubeHT { get; set; }

        /// <summary>
        /// Waste bottle
        /// </summary>
        [DataMember(Name = "WasteBottle")]
        public WasteBottle WasteBottle { get; set; }

        /// <summary>
        /// Parent run metadata.
        /// </summary>
        [DataMember(Name = "RunMetadata")]
        public RunMetadata RunMetadata { get; set; }

        /// <summary>
        /// This method sets or gets the list of LiquidGrouping modules.
        /// Used only by the SystemManager
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "PP:Required by WCF.")]
        [DataMember(Name = "LiquidGroups")]
        public List<LiquidGroup> LiquidGroups
        {
            get { return liquidGroups; }
            protected set { liquidGroups = value; }
        }
        /// <summary>
        /// Flag to enable/disable to refill tips screen.
        /// Note: This property is used to increase refill tips notification if any error occurred at SM.
        /// </summary>
        [DataMember(Name = "CurrentProtocolName")]
        public string CurrentProtocolName { get; set; }

        [DataMember(Name = "ShowUserWarningMessageForTipRefill")]
        public bool ShowUserWarningMessageForTipRefill { get; set; }        

        /// <summary>
        /// After the service boundary the task groups hold copies of the graph's edges: they get
        /// the graph's own edges back, which the graph has put back onto its nodes.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Either member may be null after deserialization, since the constructor did not run.
            // In that case there is nothing to relink.
            if (gozintograph == null || taskGroups == null)
            {
                return;
            }

            // This runs once the whole instance, gozintograph included, has been read, so the
            // graph's edges are available for lookup.
            foreach (TaskGroup taskGroup in taskGroups)
            {
                // An index loop is used because each element is replaced in place, which foreach
                // does not allow.
                for (int index = 0; index < taskGroup.GozintographEdges.Count; index++)
                {
                    // The edges here arrive as copies. Swapping in the instance found in the graph
                    // makes a task group and the graph share one edge object, so state set through
                    // either is seen by both.
                    taskGroup.GozintographEdges[index] = gozintograph.FindEdge(taskGroup.GozintographEdges[index]);
                }
            }
        }
    }
}
