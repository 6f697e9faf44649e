using System;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System.Xml.Serialization;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// This class represents an entry within the IssueTrackingLog of a class BaseProcess step
    /// </summary>
    [Serializable()]
    public class ProcessStepIssue : ObjectModelBase
    {
        #region Public Constructor
        /// <summary>
        /// Creates a ProcessStepIssue object
        /// 
        /// ctor is needed for deserialization: Otherwise OtherInfo will not be created.
        /// </summary>
        public ProcessStepIssue()
        {
            // XmlSerializer calls this constructor, so OtherInfo is non-null after deserialization
            // even when the XML has no OtherInfo element.
            OtherInfo = new DataExtensionCollection();
        }

        /// <summary>
        /// Creates a ProcessStepIssue object with an issueId.
        /// </summary>
        /// <param name="issueId">issueId uniquely identifies this ProcessStepIssue object</param>
        /// <param name="description">description acts as a free format</param>
        /// <param name="timestamp"></param>
        public ProcessStepIssue(string issueId, string description, DateTime timestamp) 
            : this()
        {
            // No check is made here: IssueId, Description and TimeStamp are stored as given,
            // including null or empty strings.
            IssueId = issueId;
            Description = description;
            TimeStamp = timestamp;
        }

        /// <summary>
        /// Creates a ProcessStepIssue object with an issueId.
        /// An issueId is generated automatically.
        /// </summary>
        /// <param name="description">description acts as a free format</param>
        /// <param name="timestamp"></param>
        public ProcessStepIssue(string description, DateTime timestamp) :
            this(Guid.NewGuid().ToString(), description, timestamp)
        {
        }

        /// <summary>
        /// Creates a ProcessStepIssue object with an issueId.
        /// A timestamp is generated automatically.
        /// </summary>
        /// <param name="description">description acts as a free format</param>
        public ProcessStepIssue(string description)
            : this(description, DateTime.Now)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The Id of the issue (since version 1.1 of SiLABase as string instead of number)
        /// </summary>
        [XmlAttribute()]
        public string IssueId { get; set; }

        /// <summary>
        /// A description of the issue
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// The timestamp of the issue
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "JoDo: Naming is intended", MessageId = "TimeStamp")]
        [XmlAttribute()]
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Tic tag properties in key-value pairs
        /// </summary>
        [XmlArrayItem(Type = typeof(Simple))]
        [XmlArrayItem(Type = typeof(Complex))]
        [XmlArray("OtherInfo")]
        public DataExtensionCollection OtherInfo { get; set; }
        #endregion

        #region Prevent serialization of empty lists and collections
        /// <summary>
        /// Prevents empty OtherInfo from being created.
        /// Initialized in ctor.
        /// </summary>
        /// <returns>Returns false if OtherInfo has nothing to serialize.</returns>
        public bool ShouldSerializeOtherInfo()
        {
            // An empty or null OtherInfo is left out of the XML.
            return OtherInfo != null && !OtherInfo.IsEmpty;
        }
        #endregion

        /// <summary>
        /// Creates a deep copy of this process step issue.
        /// </summary>
        /// <returns>Returns a deep copy of this process step issue.</returns>
        public new ProcessStepIssue DeepClone()
        {
            // Cast is valid because the base clone keeps the runtime type ProcessStepIssue.
            return (ProcessStepIssue)base.Clone();
        }

        /// <summary>
        /// Creates a deep copy of this process step issue without persistence information.
        /// </summary>
        /// <returns>Returns a deep copy of this process step issue with out the persistence.</returns>
        public new ProcessStepIssue DeepCloneWithoutPersistenceInformation()
        {
            // Same as DeepClone but without persistence information; the cast relies on the copy
            // keeping the runtime type.
            return (ProcessStepIssue)base.CloneWithoutPersistenceInformation();
        }
    }
}
