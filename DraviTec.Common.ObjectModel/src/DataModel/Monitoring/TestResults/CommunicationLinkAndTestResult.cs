using System;
using System.Runtime.Serialization;

namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// CommunicationLinkAndTestResult
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommunicationLinkAndTestResult
    {
        /// <summary>
        /// communicationLinkTestResult
        /// </summary>
        private CommunicationLinkTestResult communicationLinkTestResult;
        /// <summary>
        /// communicationLink
        /// </summary>
        private CommunicationLink communicationLink;

        /// <summary>
        /// Initializes a new instance of the CommunicationLinkAndTestResult class.
        /// </summary>
        public CommunicationLinkAndTestResult()
        {
            // Constructor-built instances always start with a non-null test result. Deserialized
            // ones skip the constructor and take whatever the payload holds.
            this.communicationLinkTestResult = new CommunicationLinkTestResult();
        }

        /// <summary>
        /// Gets or sets CommunicationLink
        /// </summary>
        [DataMember(Name="CommunicationLink")]
        public CommunicationLink CommunicationLink
        {
            get { return this.communicationLink; }
            // The setter has no checks. The link and the result are not tied together, so callers
            // must keep them consistent.
            set { this.communicationLink = value; }
        }
        
        /// <summary>
        /// Gets or sets CommunicationLinkTestResult
        /// </summary>
        [DataMember(Name="CommunicationLinkTestResult")]
        public CommunicationLinkTestResult CommunicationLinkTestResult
        {
            get { return this.communicationLinkTestResult; }
            // Null is accepted here and replaces the default instance.
            set { this.communicationLinkTestResult = value; }
        }
    }
}
