/*
 * Lists the kinds of message as a data-contract enum whose members have no explicit values, so
 * each takes the next integer from zero in declaration order. Every member is marked EnumMember,
 * so DataContractSerializer writes and reads it by name. Renaming a member changes the serialized
 * text. Inserting or reordering members shifts the integer values that casts or numeric storage
 * depend on.
 */
using System;
using System.Runtime.Serialization;
using DraviTec.Common.ObjectModel;
namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    /// <summary>
    /// Represents different types of messages
    /// </summary>
    [DataContract]
    public enum MessageClass
    {
        /// <summary>
        /// Represents information message
        /// </summary>
        [EnumMember]
        Information,
        /// <summary>
        /// Represents a exception
        /// </summary>
        [EnumMember]
        Exception,
        /// <summary>
        /// Represents warning message
        /// </summary>
        [EnumMember]
        Warning,
        /// <summary>
        /// Represents error message
        /// </summary>
        [EnumMember]
        Error,
        /// <summary>
        /// Represents task progress message
        /// </summary>
        [EnumMember]
        TaskProgress,
        /// <summary>
        /// Represents instrument status message
        /// </summary>
        [EnumMember]
        InstrumentStatus,
        /// <summary>
        /// Represents lid status changed message
        /// </summary>
        [EnumMember]
        LidStatus,
        /// <summary>
        /// Represents test progress message
        /// </summary>
        [EnumMember]
        TestProgress,
        /// <summary>
        /// Represents instrument control data not found
        /// </summary>
        [EnumMember]
        DataNotFound,

        /// <summary>
        ///  Represents status of troubleshooting
        /// </summary>
        [EnumMember]
        TroubleshootingStatus,

        /// <summary>
        /// UserInteraction has the value 10: it follows the ten members above, which run from
        /// Information at 0 to TroubleshootingStatus at 9.
        /// </summary>
        [EnumMember]
        UserInteraction,

        [EnumMember]
        InstrumentInState,

        [EnumMember]
        MandatoryMessage,

        [EnumMember]
        USER_INTERVENTION_REQUIRED,

        [EnumMember]
        InstrumentError,

        [EnumMember]
        SoftwareError,

        [EnumMember]
        Alert,

        /// <summary>
        /// ERROR (17) is a separate member from Error (3), and their serialized names differ only
        /// in letter case.
        /// </summary>
        [EnumMember]
        ERROR,

        [EnumMember]
        OptionalMessage,

        [EnumMember]
        AVAILABLE_INSTRUMENT_MISSING,

        /// <summary>
        /// Info (20) is a separate member from Information (0), so code that checks one of them
        /// does not match the other.
        /// </summary>
        [EnumMember]
        Info,

        [EnumMember]
        E2Error,

        [EnumMember]
        KernelError,

        [EnumMember]
        SystemException,

        [EnumMember]
        FatalError,

        [EnumMember]
        DebugMessage,

        [EnumMember]
        Debug3,

        [EnumMember]
        CoreEngine,

        [EnumMember]
        MaintenanceSchedule,

        [EnumMember]
        LossOfStep,

        [EnumMember]
        EstimatedTimeForSystemCheck,

        [EnumMember]
        AsynchronousMessage,

        [EnumMember]
        SystemCheckTestResult,

        [EnumMember]
        Service,

        [EnumMember]
        SubscribeAxis,

        [EnumMember]
        SubscribeErrArgInfo,

        [EnumMember]
        SubscribeSensor,

        [EnumMember]
        SubscribeInfo,

        /// <summary>
        /// UserIntervention (38) is distinct from both USER_INTERVENTION_REQUIRED (13) and
        /// UserInteraction (10).
        /// </summary>
        [EnumMember]
        UserIntervention,

        [EnumMember]
        Finished,

        [EnumMember]
        MaintenanceMonitoring,

        [EnumMember]
        User,

        [EnumMember]
        Validation,

        [EnumMember]
        Share,

        [EnumMember]
        Experimental,

        [EnumMember]
        WarningState,

        [EnumMember]
        SystemState,

        [EnumMember]
        FaultState,

        [EnumMember]
        HostComputerControl,

        [EnumMember]
        ApplicationWarning,

        [EnumMember]
        SeriousHardwareWarning,

        [EnumMember]
        System,

        [EnumMember]
        OperatingSystem,

        [EnumMember]
        LabwareStatus,

        [EnumMember]
        WorktableStatus,

        /// <summary>
        /// Instrument is the last member, at 55. A member added after it leaves every existing
        /// value unchanged, while one inserted earlier renumbers every member below it.
        /// </summary>
        [EnumMember]
        Instrument
    }
}
