namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;
    using DraviTec.Common.ObjectModel.Inventory;

    /// <summary>
    /// Liquid-level readings at one well for a given volume. Expected and measured levels are kept
    /// side by side so a deviation can be judged. For example, expected 10.0 with an average of 9.6
    /// is off by 0.4.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SingleLiquidLevelTestResult
    {
        #region Fields

        /// <summary>
        /// Nothing here checks that the minimum is at most the average and the average at most the
        /// maximum.
        /// </summary>
        private double averageLiquidLevel;
        private double expectedLiquidLevel;
        private double maximumLiquidLevel;
        private double minimumLiquidLevel;
        /// <summary>
        /// Position may stay null until it is assigned.
        /// </summary>
        private WellIdentifier position;
        /// <summary>
        /// The status is set by the producer of the result and is not computed from the levels
        /// here.
        /// </summary>
        private TestResultStatus testResultStatus;
        private double volume;
        #endregion

        #region //// Constructors

        public SingleLiquidLevelTestResult()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the average liquid level.
        /// </summary>
        [DataMember(Name = "AverageLiquidLevel")]
        public double AverageLiquidLevel
        {
            get { return this.averageLiquidLevel; }
            set { this.averageLiquidLevel = value; }
        }

        /// <summary>
        /// Gets or sets the expected liquid level.
        /// </summary>
        [DataMember(Name = "ExpectedLiquidLevel")]
        public double ExpectedLiquidLevel
        {
            get { return this.expectedLiquidLevel; }
            set { this.expectedLiquidLevel = value; }
        }

        /// <summary>
        /// Gets or sets the maximum liquid level.
        /// </summary>
        [DataMember(Name = "MaximumLiquidLevel")]
        public double MaximumLiquidLevel
        {
            get { return this.maximumLiquidLevel; }
            set { this.maximumLiquidLevel = value; }
        }

        /// <summary>
        /// Gets or sets the minimum liquid level.
        /// </summary>
        [DataMember(Name = "MinimumLiquidLevel")]
        public double MinimumLiquidLevel
        {
            get { return this.minimumLiquidLevel; }
            set { this.minimumLiquidLevel = value; }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        [DataMember(Name = "Position")]
        public WellIdentifier Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        /// <summary>
        /// Gets or sets the test result status.
        /// </summary>
        [DataMember(Name = "TestResultStatus")]
        public TestResultStatus TestResultStatus
        {
            get { return testResultStatus; }
            set { testResultStatus = value; }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        [DataMember(Name = "Volume")]
        public double Volume
        {
            // Volume keeps the default of zero when it is never set, and that cannot be told apart
            // from a real zero volume.
            get { return this.volume; }
            set { this.volume = value; }
        }
        #endregion
    }
}
