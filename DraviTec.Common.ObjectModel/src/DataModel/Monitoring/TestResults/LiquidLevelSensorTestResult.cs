/*
 * Extends TestResult with one SingleLiquidLevelTestResult that carries the level readings and
 * status for a single well position.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    [DataContract]
    public class LiquidLevelSensorTestResult : TestResult
    {
        #region Fields

        private SingleLiquidLevelTestResult singleLiquidLevelTestResults;
        #endregion

        #region //// Constructors

        public LiquidLevelSensorTestResult()
        {
            // Created up front so a new result can be filled in through the property without a
            // null check. Its numbers all start at zero until set.
            singleLiquidLevelTestResults = new SingleLiquidLevelTestResult();
        }

        #endregion

        #region Properties

        [DataMember(Name = "SingleLiquidLevelTestResults")]
        public SingleLiquidLevelTestResult SingleLiquidLevelTestResults
        {
            get { return this.singleLiquidLevelTestResults; }
            set { this.singleLiquidLevelTestResults = value; }
        }
        #endregion
    }
}
