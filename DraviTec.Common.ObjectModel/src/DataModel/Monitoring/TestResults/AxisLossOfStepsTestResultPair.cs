using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// AxisLossOfStepsTestResultPair
    /// </summary>
    [Serializable]
    [DataContract]
    public class AxisLossOfStepsTestResultPair
    {
        /// <summary>
        /// globalAxis
        /// </summary>
        private GlobalAxis globalAxis;
        /// <summary>
        /// axisLossOfStepsTestResult
        /// </summary>
        private AxisLossOfStepsTestResult axisLossOfStepsTestResult;

        /// <summary>
        /// Initializes a new instance of the AxisLossOfStepsTestResultPair class.
        /// </summary>
        public AxisLossOfStepsTestResultPair()
        {
            // Constructor-built pairs always start with a non-null result. Deserialized pairs skip
            // the constructor and depend on the payload.
            this.axisLossOfStepsTestResult = new AxisLossOfStepsTestResult();
        }

        /// <summary>
        /// Gets or sets GlobalAxis
        /// </summary>
        [DataMember(Name="GlobalAxis")]
        public GlobalAxis GlobalAxis
        {
            get { return this.globalAxis; }
            // The setter has no checks, so null or a mismatched axis is stored as given.
            set { this.globalAxis = value; }
        }

        /// <summary>
        /// Gets or sets AxisLossOfStepsTestResult
        /// </summary>
        [DataMember(Name="AxisLossOfStepsTestResult")]
        public AxisLossOfStepsTestResult AxisLossOfStepsTestResult
        {
            get { return this.axisLossOfStepsTestResult; }
            // Null is accepted here and replaces the default instance.
            set { this.axisLossOfStepsTestResult = value; }
        }
    }
}
