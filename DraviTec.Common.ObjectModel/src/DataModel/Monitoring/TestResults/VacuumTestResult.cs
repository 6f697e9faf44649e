/*
 * Extends TestResult with a list of single vacuum measurements, exposed as a settable list so the
 * serializer can assign it.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class VacuumTestResult : TestResult
    {
        private List<SingleVacuumTestResult> vacuumTestResults;

        public VacuumTestResult()
        {
            // Starts with an empty list so callers can add to it directly. DataContractSerializer
            // does not run constructors, so a deserialized instance without this member holds a
            // null list.
            this.vacuumTestResults = new List<SingleVacuumTestResult>();
        }

        /// <summary>
        ///     Gets or sets the list with the single vacuum test results.
        /// </summary>
        [DataMember(Name = "VacuumTestResults")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for WCF serialization.")]
        public List<SingleVacuumTestResult> VacuumTestResults
        {
            get
            {
                return this.vacuumTestResults;
            }

            set
            {
                this.vacuumTestResults = value;
            }
        }
    }
}
