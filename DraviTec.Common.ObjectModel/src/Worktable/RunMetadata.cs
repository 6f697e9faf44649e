namespace DraviTec.Common.ObjectModel.Worktable
{
    using System;
    using System.Runtime.Serialization;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// Defines the RunMetadata class.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RunMetadata : ObjectModelBase
    {
        /// <summary>
        /// Stays DateTime.MinValue until assigned, and the data-contract reader runs no constructor
        /// to set it.
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// Null until assigned; the data-contract name pins "ExperimentName" on the wire, so
        /// renaming the property keeps the format.
        /// </summary>
        private string experimentName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunMetadata"/> class.
        /// </summary>
        public RunMetadata()
        {
        }

        /// <summary>
        /// Gets or sets the Start time.
        /// </summary>
        /// <value>
        /// The Start time.
        /// </value>
        [DataMember(Name = "StartTime")]
        public DateTime StartTime
        {
            get { return this.startTime; }
            set { this.startTime = value; }
        }

        /// <summary>
        /// Gets or sets the name of the experiment.
        /// </summary>
        /// <value>
        /// The name of the experiment.
        /// </value>
        [DataMember(Name = "ExperimentName")]
        public string ExperimentName
        {
            get { return this.experimentName; }
            set { this.experimentName = value; }
        }
    }
}
