namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Pass/fail counts for a single communication link. The status is stored on its own and is not
    /// derived from the counts.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CommunicationLinkTestResult
    {
        #region Fields

        private CommunicationLink communicationLink;
        private int numberOfFailedTests;
        private int numberOfSuccessfulTests;
        private TestResultStatus testResultStatus;

        #endregion

        #region //// Constructors

        public CommunicationLinkTestResult()
        {
            // A new result starts as Passed, so the caller must set the status to a failure
            // explicitly. The counts alone never change it.
            this.TestResultStatus = TestResults.TestResultStatus.Passed;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the communication link.
        /// </summary>
        [DataMember(Name = "Link")]
        public CommunicationLink Link
        {
            get { return this.communicationLink; }
            set { this.communicationLink = value; }
        }

         /// <summary>
        /// Gets or sets the number of failed tests.
        /// </summary>
        [DataMember(Name = "NumberOfFailedTests")]
        public int NumberOfFailedTests
        {
            // The counts start at zero. With both counts at zero, the result still reads Passed.
            get { return this.numberOfFailedTests; }
            set { this.numberOfFailedTests = value; }
        }

        /// <summary>
        /// Gets or sets the number of successful tests.
        /// </summary>
        [DataMember(Name = "NumberOfSuccessfulTests")]
        public int NumberOfSuccessfulTests
        {
            get { return this.numberOfSuccessfulTests; }
            set { this.numberOfSuccessfulTests = value; }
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
    }
    #endregion
}
