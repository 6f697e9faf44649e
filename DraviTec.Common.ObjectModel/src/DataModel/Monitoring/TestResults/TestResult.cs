using System;
using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Foundation.Model;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults
{
    /// <summary>
    /// TestResult
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(CommunicationTestResult))]
    [KnownType(typeof(HomeOptoAlignmentTestResult))]
    [KnownType(typeof(LiquidLevelSensorTestResult))]
    [KnownType(typeof(CyclePAxisTestResult))]
    [KnownType(typeof(LossOfStepsTestResult))]
    [KnownType(typeof(VacuumTestResult))]
    [KnownType(typeof(TestResultStatus))]
    public class TestResult : ObjectModelBase
    {
        /// <summary>
        /// executionDateTime
        /// </summary>
        private DateTime executionDateTime;
        /// <summary>
        /// instrumentSerialNumber
        /// </summary>
        private String instrumentSerialNumber;
        /// <summary>
        /// overallResult
        /// </summary>
        private TestResultStatus overallResult;
        /// <summary>
        /// getPipettorHeadSerialNumber
        /// </summary>
        private String getPipettorHeadSerialNumber;
        /// <summary>
        /// userName
        /// </summary>
        private String userName;
        /// <summary>
        /// userRoles
        /// </summary>
        private String userRoles;
        /// <summary>
        /// userStoppedMessage
        /// </summary>
        private String userStoppedMessage;
        /// <summary>
        /// errorMessage
        /// </summary>
        private String errorMessage;
        /// <summary>
        /// instrumentState
        /// </summary>
        private Int32 instrumentState;
        /// <summary>
        /// getListOfAcknowledgeDetails
        /// </summary>
        private List<ServiceTaskInfo> getListOfAcknowledgeDetails;
        /// <summary>
        /// getLastServiceTask
        /// </summary>
        private List<ServiceHistory> getLastServiceTask;

        /// <summary>
        /// Initializes a new instance of the TestResult class.
        /// </summary>
        public TestResult()
        {
        }

        /// <summary>
        /// Gets or sets ExecutionDateTime
        /// </summary>
        [DataMember(Name = "ExecutionDateTime")]
        public DateTime ExecutionDateTime
        {
            // The value is stored as given; its DateTimeKind is not normalized.
            get { return this.executionDateTime; }
            set { this.executionDateTime = value; }
        }

        /// <summary>
        /// Gets or sets InstrumentSerialNumber
        /// </summary>
        [DataMember(Name = "InstrumentSerialNumber")]
        public String InstrumentSerialNumber
        {
            get { return this.instrumentSerialNumber; }
            set { instrumentSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets OverallResult
        /// </summary>
        [DataMember(Name = "OverallResult")]
        public TestResultStatus OverallResult
        {
            get { return this.overallResult; }
            set { overallResult = value; }
        }

        /// <summary>
        /// Gets or sets PipettorHeadSerialNumber
        /// </summary>
        [DataMember(Name = "PipettorHeadSerialNumber")]
        public string PipettorHeadSerialNumber
        {
            // The backing field's name differs from the contract name, and only
            // "PipettorHeadSerialNumber" appears on the wire.
            get { return this.getPipettorHeadSerialNumber; }
            set { this.getPipettorHeadSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets UserName
        /// </summary>
        [DataMember(Name = "UserName")]
        public String UserName
        {
            get { return this.userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Gets or sets UserRoles
        /// </summary>
        [DataMember(Name = "UserRoles")]
        public String UserRoles
        {
            get { return this.userRoles; }
            set { userRoles = value; }
        }

        /// <summary>
        /// Gets or sets UserStoppedMessage
        /// </summary>
        [DataMember(Name = "UserStoppedMessage")]
        public String UserStoppedMessage
        {
            get { return this.userStoppedMessage; }
            set { userStoppedMessage = value; }
        }

        /// <summary>
        /// Gets or sets ErrorMessage
        /// </summary>
        [DataMember(Name = "ErrorMessage")]
        public String ErrorMessage
        {
            get { return this.errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Gets or sets InstrumentState
        /// </summary>
        [DataMember(Name = "InstrumentState")]
        public Int32 InstrumentState
        {
            get { return this.instrumentState; }
            // This value is never emitted by serializers that honor
            // ShouldSerializeInstrumentState.
            set { instrumentState = value; }
        }

        /// <summary>
        /// Deep clone.
        /// </summary>
        public TestResult DeepClone()
		{
			// The cast requires Clone to return a TestResult; anything else throws
			// InvalidCastException. Derived results come back typed as the base class.
			return (TestResult)this.Clone();
		}

        /// <summary>
        /// Deep clone without persistence information.
        /// </summary>
        /// <returns>deep clone without persistence information</returns>
        public TestResult DeepCloneWithoutPersistenceInformation()
        {
            // The same cast rule applies as in DeepClone.
            return (TestResult)this.CloneWithoutPersistenceInformation();
        }

        /// <summary>
        /// Gets the list of acknowledge details.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed")]
        [DataMember(Name = "GetListOfAcknowledgeDetails")]
        public List<ServiceTaskInfo> GetListOfAcknowledgeDetails
        {
            // No constructor initializes this list, so it is null until it is set or deserialized.
            get { return this.getListOfAcknowledgeDetails; }
            set { getListOfAcknowledgeDetails = value; }
        }

        /// <summary>
        /// Gets the last service task.
        /// </summary>
        [DataMember(Name = "GetLastServiceTask")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed")]
        public List<ServiceHistory> GetLastServiceTask
        {
            // This list is also null until it is set, since no constructor initializes it.
            get { return this.getLastServiceTask; }
            set { this.getLastServiceTask = value; }
        }

        /// <summary>
        /// Should serialize instrument state.
        /// </summary>
        /// <returns>please see return value</returns>
        public Boolean ShouldSerializeInstrumentState()
        {
            // Returning false unconditionally keeps InstrumentState out of output for every
            // result.
            return false;
        }

        /// <summary>
        /// Should the serialize diagnostic message.
        /// </summary>
        /// <returns>please see return value</returns>
        public Boolean ShouldSerializeErrorMessage()
        {
            // Null, empty or whitespace-only messages are left out, and only real text is written.
            // For example, "  " is skipped but "Timeout" is written.
            return !string.IsNullOrWhiteSpace(this.ErrorMessage);
        }
    }
}
