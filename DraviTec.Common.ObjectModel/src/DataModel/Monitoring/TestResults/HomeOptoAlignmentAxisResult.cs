using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// HomeOptoAlignmentAxisResult
    /// </summary>
    [Serializable]
    [DataContract]
    public class HomeOptoAlignmentAxisResult
    {
        /// <summary>
        /// axis
        /// </summary>
        private GlobalAxis axis;
        /// <summary>
        /// homeOptoOffsetSteps
        /// </summary>
        private Int32 homeOptoOffsetSteps;        
        /// <summary>
        /// testResultStatus
        /// </summary>
        private TestResultStatus testResultStatus;
        
        /// <summary>
        /// Initializes a new instance of the HomeOptoAlignmentAxisResult class.
        /// </summary>
        public HomeOptoAlignmentAxisResult()
        {
        }

        /// <summary>
        /// Gets or sets Axis
        /// </summary>
        [DataMember(Name = "Axis")]
        public GlobalAxis Axis
        {
            // This identifies which axis the offset and status belong to. The constructor assigns
            // nothing, so every field starts at its type's default.
            get { return this.axis; }
            set { this.axis = value; }
        }

        /// <summary>
        /// Gets or sets HomeOptoOffsetSteps
        /// </summary>
        [DataMember(Name = "HomeOptoOffsetSteps")]
        public Int32 HomeOptoOffsetSteps
        {
            get { return this.homeOptoOffsetSteps; }
            // The offset is stored as given, with no range or sign check.
            set { this.homeOptoOffsetSteps = value; }
        }      

        /// <summary>
        /// Gets or sets TestResultStatus
        /// </summary>
        [DataMember(Name = "TestResultStatus")]
        public TestResultStatus TestResultStatus
        {
            get { return this.testResultStatus; }
            // The status stays at the type's default until it is set.
            set { this.testResultStatus = value; }
        }
    }
}
