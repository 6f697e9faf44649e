/*
 * Extends TestResult with a list of per-link results. The constructor creates the list empty so
 * entries can be added to a new instance without a null check.
 */
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class CommunicationTestResult : TestResult
    {
        #region Fields

        private List<CommunicationLinkAndTestResult> communicationLinkTestResults;
        #endregion

        #region //// Constructors

        public CommunicationTestResult()
        {
            communicationLinkTestResults = new List<CommunicationLinkAndTestResult>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The public setter replaces the whole list and can set it to null, after which the
        /// empty-list guarantee from the constructor no longer holds.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for WCF serialization.")]
        [DataMember(Name = "CommunicationLinkTestResults")]
        public List<CommunicationLinkAndTestResult> CommunicationLinkTestResults
        {
            get { return this.communicationLinkTestResults; }
            set { this.communicationLinkTestResults = value; }
        }
        #endregion
    }
}
