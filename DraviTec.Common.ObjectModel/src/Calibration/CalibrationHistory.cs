namespace DraviTec.Common.ObjectModel.Calibration
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;

    /// <summary>
    /// Object containing all history information about a calibration
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalibrationHistory : ObjectModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationHistory"/> class.
        /// </summary>
        public CalibrationHistory()
        {
        }

        /// <summary>
        /// Gets or sets the name of the labware
        /// </summary>
        [DataMember(Name = "LabwareName")]
        public string LabwareName { get; set; }

        /// <summary>
        /// Gets or sets the name of the adapter
        /// </summary>
        [DataMember(Name = "AdapterName")]
        public string AdapterName { get; set; }

        /// <summary>
        /// Gets or sets the socket position (the number of the deck socket)
        /// </summary>
        [DataMember(Name = "SocketPosition")]
        public string SocketPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether cooling block is used
        /// </summary>
        [DataMember(Name = "IsCoolingBlockUsed")]
        public bool IsCoolingBlockUsed { get; set; }

        /// <summary>
        /// Creates a deep clone.
        /// </summary>
        /// <returns>Object with exact same property values</returns>
        public CalibrationHistory DeepClone()
        {
            // The copy depth and what counts as persistence information both come from Clone in
            // ObjectModelBase, not from this class; the cast holds only while Clone returns the
            // runtime type. Use DeepCloneWithoutPersistenceInformation when the copy is to be
            // stored as a new record.
            return (CalibrationHistory)Clone();
        }

        /// <summary>
        /// Creates a clone with exact same property values except for persistence information
        /// </summary>
        /// <returns>Object with exact same property values except for persistence</returns>
        public CalibrationHistory DeepCloneWithoutPersistenceInformation()
        {
            // Strips whatever ObjectModelBase treats as persistence data, so the clone can be
            // saved as a separate entry.
            return (CalibrationHistory)CloneWithoutPersistenceInformation();
        }
    }
}
