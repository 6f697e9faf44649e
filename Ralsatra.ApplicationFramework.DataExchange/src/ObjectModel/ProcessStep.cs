using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    ///<summary>
    ///This class represents an individual step within a process.
    ///It has all the information of a step with status, times, and position within its parent process object.
    ///</summary>
    [Serializable()]
    public class ProcessStep : ObjectModelBase
    {
        /// <summary>
        /// Create a ProcessStep object with no times.
        /// </summary>
        public ProcessStep()
        {
            // OtherInfo and the sub step list are created here so every other constructor, which
            // chains to this one, starts with empty non-null collections. XmlSerializer also calls
            // this constructor before filling properties, so a deserialized step without OtherInfo
            // or SubSteps in the XML still gets empty collections, not null.
            OtherInfo = new DataExtensionCollection();
            // SubSteps has only a getter, so this is the sole place the list is created;
            // XmlSerializer fills a read-only List property by adding to the existing instance,
            // which must therefore exist before deserialization.
            subSteps = new List<ProcessStep>();
        }

        /// <summary>
        /// Creates a ProcessStep object with only the start time.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        public ProcessStep(string name, string description, DateTime startTime)
            : this(0, name, description, startTime, default(DateTime), ProcessStepStatus.Unknown)
        {
        }

        /// <summary>
        /// Creates a ProcessStep object with only the start time.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="status"></param>
        public ProcessStep(string name, string description, DateTime startTime, ProcessStepStatus status)
            : this(0, name, description, startTime, default(DateTime), status)
        {
        }

        /// <summary>
        /// Creates a ProcessStep object with only the start time.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="index"></param>
        [CLSCompliant(false)]
        public ProcessStep(uint index, string name, string description, DateTime startTime)
            : this(index, name, description, startTime, default(DateTime), ProcessStepStatus.Unknown)
        {
        }

        /// <summary>
        /// Creates a ProcessStep object with only the start time.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="index"></param>
        [CLSCompliant(false)]
        public ProcessStep(uint index, string name, string description, DateTime startTime, ProcessStepStatus status)
            : this(index, name, description, startTime, default(DateTime), status)
        {
        }


        /// <summary>
        /// Create a ProcessStep object with starttime and stoptime.
        /// Index is set to 0.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public ProcessStep(string name, string description, DateTime startTime, DateTime endTime)
            : this(0, name, description, startTime, endTime, ProcessStepStatus.Unknown)
        {
        }

        /// <summary>
        /// Create a ProcessStep object for startTime, endTime and status.
        /// Index is set to 0.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public ProcessStep(string name, string description, DateTime startTime, DateTime endTime, ProcessStepStatus status)
            : this(0, name, description, startTime, endTime, status)
        {
        }



        /// <summary>
        /// Create a ProcessStep object with starttime and stoptime.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        [CLSCompliant(false)]
        public ProcessStep(uint index, string name, string description, DateTime startTime, DateTime endTime)
            : this(index, name, description, startTime, endTime, ProcessStepStatus.Unknown)
        {
        }

        /// <summary>
        /// Create a ProcessStep object for startTime, endTime and status.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        [CLSCompliant(false)]
        public ProcessStep(uint index, string name, string description, DateTime startTime, DateTime endTime, ProcessStepStatus status)
            : this()
        {
            // Every public constructor ends here. Constructors without an end time pass
            // default(DateTime), i.e. DateTime.MinValue, which stands for "not yet ended";
            // constructors without an index pass 0 and those without a status pass
            // ProcessStepStatus.Unknown.
            Index = index;
            Name = name;
            Description = description;
            StartTime = startTime;
            EndTime = endTime;
            Status = status;
        }

        /// <summary>
        /// Gets or sets the index, i.e. position within the parent object. The index reflects the time order of the steps within the process. 
        /// </summary>
        [CLSCompliant(false)]
        [XmlAttribute]
        public uint Index { get; set; }

        /// <summary>
        /// Gets or sets the name of the step. 
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description of the step. 
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the starttime of the step.  
        /// </summary>
        [XmlAttribute()]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Gets or sets the endtime of the step. 
        /// </summary>
        [XmlAttribute()]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Gets or sets the status of the step. 
        /// </summary>
        [XmlAttribute()]
        public ProcessStepStatus Status { get; set; }



        /// <summary>
        /// Gets or sets sub steps, i.e. the "children" of the process step
        /// Usually a process step itself pertains to an individual device, like a thermocycler or a fume hood.
        /// The sub steps  describes in more detail what the device has done within a process environment, e.g. the thermal profile of the thermocycler.
        /// </summary>
        private List<ProcessStep> subSteps;

        /// <summary>
        /// Gets or sets sub steps, i.e. the "children" of the process step
        /// Usually a process step itself pertains to an individual device, like a thermocycler or a fume hood. 
        /// The sub steps  describes in more detail what the device has done within a process environment, e.g. the thermal profile of the thermocycler.
        /// </summary>
        public List<ProcessStep> SubSteps { get { return subSteps; } }

        /// <summary>
        /// Gets or sets tic tag properties with key-value pairs.
        /// </summary>
        [XmlArrayItem(Type = typeof(Simple))]
        [XmlArrayItem(Type = typeof(Complex))]
        [XmlArray("OtherInfo")]
        public DataExtensionCollection OtherInfo { get; set; }


        /// <summary>
        /// Factory method for sub steps.
        /// Given a sub step is added after this one, the index is naturally the index of this sub step within the list of sub steps.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public ProcessStep AddSubStep(string name, string description, DateTime startTime)
        {
            // Delegates with ProcessStepStatus.Unknown and no end time, so EndTime stays
            // default(DateTime).
            return AddSubStep(name, description, startTime, ProcessStepStatus.Unknown);
        }

        /// <summary>
        /// Factory method for sub steps.
        /// Given a sub step is added after this one, the index is naturally the index of this sub step within the list of sub steps.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public ProcessStep AddSubStep(string name, string description, DateTime startTime, ProcessStepStatus status)
        {
            // The new index is the count before adding, so indexes run 0, 1, 2... in insertion
            // order; e.g. with three sub steps already present the fourth gets index 3. Indexes
            // are not renumbered if the list is later edited directly through SubSteps, so
            // removing or inserting items there leaves gaps or duplicates.
            var subIndex = (uint)subSteps.Count;
            // Uses the index-taking constructor without an end time, so EndTime is
            // default(DateTime) until set.
            var newSubStep = new ProcessStep(subIndex, name, description, startTime, status);
            // Adding after computing the index keeps index equal to list position; reversing these
            // two lines would make every index one too high.
            subSteps.Add(newSubStep);
            return newSubStep;
        }

        /// <summary>
        /// Factory method for sub steps.
        /// Given a sub step is added after this one, the index is naturally the index of this sub step within the list of sub steps.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public ProcessStep AddSubStep(string name, string description, DateTime startTime, DateTime endTime)
        {
            // Delegates with ProcessStepStatus.Unknown.
            return AddSubStep(name, description, startTime, endTime, ProcessStepStatus.Unknown);
        }

        /// <summary>
        /// Factory method for sub steps.
        /// Given a sub step is added after this one, the index is naturally the index of this sub step within the list of sub steps.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public ProcessStep AddSubStep(string name, string description, DateTime startTime, DateTime endTime, ProcessStepStatus status)
        {
            // Same numbering rule as the start-time-only overload: the index is the count before
            // the add.
            var subIndex = (uint)subSteps.Count;
            var newSubStep = new ProcessStep(subIndex, name, description, startTime, endTime, status);
            subSteps.Add(newSubStep);
            return newSubStep;
        }



        /// <summary>
        /// Prevents empty OtherInfo from being created.
        /// Initialized in ctor.
        /// </summary>
        /// <returns>Returns false if OtherInfo has nothing to serialize.</returns>
        public bool ShouldSerializeOtherInfo()
        {
            // Returning false makes XmlSerializer omit the OtherInfo element; null is treated like
            // empty so a cleared property still serializes.
            return OtherInfo != null && !OtherInfo.IsEmpty;
        }

        /// <summary>
        /// Method needed to avoid the default serialization of an empty list. 
        /// This prevents that SubSteps is created if it is empty.
        /// </summary>
        /// <returns>
        /// Returns false if SubSteps has no items to serialize.
        /// Returns true if SubSteps has items to serialize.
        /// </returns>
        public bool ShouldSerializeSubSteps()
        {
            // A null list and an empty list are both omitted, so the XML holds no empty SubSteps
            // element. On reading, a missing element leaves the list from the constructor empty.
            return SubSteps != null ? SubSteps.Any() : false;
        }

        /// <summary>
        /// Creates a deep copy of this process step, i.e. including all child elements.
        /// </summary>
        /// <returns>Returns a deep copy of the process step.</returns>
        public new ProcessStep DeepClone()
        {
            // Hides the base DeepClone with a typed result; the cast holds because base.Clone
            // copies the runtime type.
            return (ProcessStep)base.Clone();
        }

        /// <summary>
        /// Creates a deep copy of this process step, i.e. including all child elements.
        /// </summary>
        /// <returns>Returns a deep copy of the process step.</returns>
        public new ProcessStep DeepCloneWithoutPersistenceInformation()
        {
            // Typed variant of the base copy that leaves out persistence information; the cast
            // relies on the copy keeping the runtime type ProcessStep.
            return (ProcessStep)base.CloneWithoutPersistenceInformation();
        }

    }
}
