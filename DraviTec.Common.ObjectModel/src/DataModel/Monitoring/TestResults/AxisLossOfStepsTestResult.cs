namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Step-loss figures for one axis. The minimum, maximum and average are stored as given and
    /// nothing here checks that min is at most the average and the average at most the max.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AxisLossOfStepsTestResult
    {
        #region Fields

        private TestResultStatus testResultStatus;
        private GlobalAxis axis;
        private double numberOfStepsLost;
        private double minimalLossOfSteps;
        private double maximalLossOfSteps;
        private double averageLossOfSteps;

        #endregion

        #region //// Constructors

        /// <summary>
        /// Every field keeps its type default until it is set, so TestResultStatus starts at the
        /// enum's zero value.
        /// </summary>
        public AxisLossOfStepsTestResult()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the test result status.
        /// </summary>
        [DataMember(Name = "TestResultStatus")]
        public TestResultStatus TestResultStatus
        {
            get { return testResultStatus; }
            set { testResultStatus = value; }
        }

        [DataMember(Name = "Axis")]
        public GlobalAxis Axis
        {
            get { return this.axis; }
            set { this.axis = value; }
        }

        /// <summary>
        /// Gets or sets the number of steps lost.
        /// </summary>
        [DataMember(Name = "NumberOfStepsLost")]
        public double NumberOfStepsLost
        {
            get { return numberOfStepsLost; }
            set { numberOfStepsLost = value; }
        }

        /// <summary>
        /// Gets or sets the minimal loss of steps.
        /// </summary>
        [DataMember(Name = "MinimalLossOfSteps")]
        public double MinimalLossOfSteps
        {
            get { return this.minimalLossOfSteps; }
            set { this.minimalLossOfSteps = value; }
        }

        /// <summary>
        /// Gets or sets the maximal loss of steps.
        /// </summary>
        [DataMember(Name = "MaximalLossOfSteps")]
        public double MaximalLossOfSteps
        {
            get { return this.maximalLossOfSteps; }
            set { this.maximalLossOfSteps = value; }
        }

        /// <summary>
        /// Gets or sets the average loss of steps.
        /// </summary>
        [DataMember(Name = "AverageLossOfSteps")]
        public double AverageLossOfSteps
        {
            get { return this.averageLossOfSteps; }
            set { this.averageLossOfSteps = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Serializers that follow the ShouldSerializeX pattern, such as XmlSerializer, always
        /// leave NumberOfStepsLost out. DataContractSerializer ignores this method and still writes
        /// the member.
        /// </summary>
        public bool ShouldSerializeNumberOfStepsLost()
        {
            return false;
        }
        #endregion
    }
}
