/*
 * Extends the base test result with a list of per-axis home opto alignment results, which
 * serializers read and write through one data member. The constructor starts the list empty, and
 * the setter can replace it outright.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// HomeOptoAlignmentTestResult
    /// </summary>
    [Serializable]
    [DataContract]
    public class HomeOptoAlignmentTestResult : TestResult
    {
        /// <summary>
        /// homeOptoAlignmentAxisResult
        /// </summary>
        private List<HomeOptoAlignmentAxisResult> homeOptoAlignmentAxisResult;

        /// <summary>
        /// Initializes a new instance of the HomeOptoAlignmentTestResult class.
        /// </summary>
        public HomeOptoAlignmentTestResult()
        {
            // Starts empty so callers can add axis results straight away without a null check.
            this.homeOptoAlignmentAxisResult = new List<HomeOptoAlignmentAxisResult>();
        }

        /// <summary>
        /// Gets or sets HomeOptoAlignmentAxisResult
        /// </summary>
        [DataMember(Name = "HomeOptoAlignmentAxisResult")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for WCF serialization.")]
        public List<HomeOptoAlignmentAxisResult> HomeOptoAlignmentAxisResult
        {
            get { return this.homeOptoAlignmentAxisResult; }
            // Stores the given list as is, with no copy or null check, so assigning null leaves
            // the property null.
            set { homeOptoAlignmentAxisResult = value; }
        }
    }
}
