/*
 * Extends TestResult with a list of AxisLossOfStepsTestResultPair entries, which the constructor
 * creates empty.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class LossOfStepsTestResult : TestResult
    {
        #region Fields

        private List<AxisLossOfStepsTestResultPair> axisAndLossOfStepsTestResultList;

        #endregion
        #region //// Constructors

        public LossOfStepsTestResult()
        {
            // Starting empty lets callers Add entries right away.
            axisAndLossOfStepsTestResultList = new List<AxisLossOfStepsTestResultPair>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The public setter replaces the whole list and may set it to null. Nothing here checks
        /// for duplicate entries.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Technical need")]
        [DataMember(Name = "AxisAndLossOfStepsTestResultList")]
        public List<AxisLossOfStepsTestResultPair> AxisAndLossOfStepsTestResultList
        {
            get { return this.axisAndLossOfStepsTestResultList; }
            set { this.axisAndLossOfStepsTestResultList = value; }
        }
        #endregion
    }
}
