/*
 * Extends TestResult with one integer count of operations, exposed as a data member. It starts at
 * zero, and the setter accepts any value, negatives included.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class CyclePAxisTestResult : TestResult
    {
        #region Fields

        private int numberOfOperations;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the number of operations.
        /// </summary>
        [DataMember(Name = "NumberOfOperations")]
        public int NumberOfOperations
        {
            get { return numberOfOperations; }
            set { numberOfOperations = value; }
        }
        #endregion
    }
}
