using System;
using System.Xml.Serialization;
using Ralsatra.ApplicationFramework.Foundation.Model;

namespace Ralsatra.ApplicationFramework.DataExchange.ObjectModel
{
    /// <summary>
    /// Represents the origin of a sample in the context of a process.
    /// A sample can have only one origin in context of a process.
    /// Origins only exists if a sample is transferred from one plate to anoter within a process
    /// If referring to the entire process reference the plateId with that other plate
    /// Otherwise reference the positionId (e.g. A01) with that other plate
    /// Because of MGP process limitation this representation of a sample origin is sufficient
    /// </summary>
    [Serializable()]
    public class SampleOrigin : ObjectModelBase
    {
        #region Public Constructors
        /// <summary>
        /// Creates a new SampleOrigin object.
        /// 
        /// ctor is needed for deserialization: Otherwise OtherInfo will not be created.
        /// </summary>
        public SampleOrigin()
        {
            // Needed for deserialization as well as chaining, so OtherInfo is never null after
            // construction.
            OtherInfo = new DataExtensionCollection();
        }

        /// <summary>
        /// Creates a new SampleOrigin object, that has properties instanciated with underlying values.
        /// <param name="processId">Id of the process the sample was transferred in</param>
        /// <param name="plateId">Id of the plate the sample was transferred from</param>
        /// <param name="positionName">Name of the position the sample was transferred from</param>
        /// <param name="contentId">Id of the sample itself</param>
        /// </summary>
        public SampleOrigin(string processId, string plateId, string positionName, string contentId)
            : this()
        {
            // The strings are stored as given; none are checked for null or empty.
            ProcessId = processId;
            PlateId = plateId;
            PositionName = positionName;
            ContentId = contentId;
        }

        /// <summary>
        /// Creates a new SampleOrigin object, that has properties instanciated with underlying values.
        /// <param name="processId">Id of the process the sample was transferred in</param>
        /// <param name="plateId">Id of the plate the sample was transferred from</param>
        /// <param name="originPosition">The Position object (SiLA Position) of the origin</param>
        /// </summary>
        [CLSCompliant(false)]
        public SampleOrigin(string processId, string plateId, Position originPosition)
            : this()
        {
            ProcessId = processId;
            PlateId = plateId;
            // originPosition must not be null, and neither may its Content, or these lines throw
            // NullReferenceException before the object is returned.
            PositionName = originPosition.Label;
            // Only the content id is copied, not the Content object, so later changes to
            // originPosition do not reach this origin.
            ContentId = originPosition.Content.ContentId;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Id of the process the sample was transferred in
        /// </summary>
        [XmlAttribute()]
        public string ProcessId { get; set; }

        /// <summary>
        /// Id of the plate the sample was transferred from
        /// </summary>
        [XmlAttribute()]
        public string PlateId { get; set; }

        /// <summary>
        /// Name of the position the sample was transferred from
        /// This property has been renamed, because within the SiLA Information Model there is an instanciation of class Position that inherits 
        /// from ObjectModelBase. In order to prevent confusion between ObjectModelBase.Name and SampleOrigin.?Position? the Name has been renamed.
        /// </summary>
        [XmlAttribute()]
        public string PositionName { get; set; }

        /// <summary>
        /// Id of the sample itself
        /// </summary>
        [XmlAttribute()]
        public string ContentId { get; set; }

        /// <summary>
        /// Key-value pairs that are dynamically added as extensions to all Processes or process steps
        /// </summary>
        [XmlArrayItem(Type = typeof(Simple))]
        [XmlArrayItem(Type = typeof(Complex))]
        [XmlArray("OtherInfo")]
        public DataExtensionCollection OtherInfo { get; set; }

        /// <summary>
        /// Prevents empty OtherInfo from being created.
        /// Initialized in ctor.
        /// </summary>
        /// <returns>Returns false if OtherInfo has nothing to serialize.</returns>
        public bool ShouldSerializeOtherInfo()
        {
            // Omits an empty or null OtherInfo from the XML.
            return OtherInfo != null && !OtherInfo.IsEmpty;
        }
        #endregion

        /// <summary>
        /// Creates a deep copy of this SampleOrigin.
        /// </summary>
        /// <returns>Returns a deep copy of this SampleOrigin.</returns>
        public new SampleOrigin DeepClone()
        {
            // Cast holds because the base clone keeps the runtime type SampleOrigin.
            return (SampleOrigin)base.Clone();
        }

        /// <summary>
        /// Creates a deep copy of this SampleOrigin.
        /// </summary>
        /// <returns>Returns a deep copy of this SampleOrigin.</returns>
        public new SampleOrigin DeepCloneWithoutPersistenceInformation()
        {
            // Typed variant of the base copy without persistence information.
            return (SampleOrigin)base.CloneWithoutPersistenceInformation();
        }

    }
}
