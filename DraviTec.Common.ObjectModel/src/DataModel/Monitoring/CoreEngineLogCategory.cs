namespace DraviTec.Common.ObjectModel.DataModel.Monitoring
{
    /// <summary>
    /// Represents the available categories of log entries.
    /// </summary>
    public enum CoreEngineLogCategory
    {
        /// <summary>
        /// A log entry about the use case "Plan Runs  Instrument Components" 
        /// </summary>
        RunPlanning,

        /// <summary>
        /// A log entry about the use case "Process Samples"
        /// </summary>
        RunProcessing,

        /// <summary>
        /// A log entry about the use case "Monitor Liquids"
        /// </summary>
        LiquidHandling,

        /// <summary>
        /// A log entry about the use cases "Manage inventory Items" and "Validate Labware"
        /// </summary>
        Inventory,

        /// <summary>
        /// A log entry about the use cases "Control Robot" and "Control Pipettor"
        /// </summary>
        RobotControl,

        /// <summary>
        /// A log entry about the use cases "Save Runs" and "Store Inventory Items"
        /// </summary>
        Persistence,

        /// <summary>
        /// A log entry about the use case "Configure Instrument"
        /// </summary>
        InstrumentConfiguration,

        /// <summary>
        /// A log entry about the use cases "Test Instrument", "Administer Filters and others Service Tasks"
        /// and "Administer Pipettor Head"
        /// </summary>
        Service,

        /// <summary>
        /// A log entry about the use case "Monitor Instrument"
        /// </summary>
        Monitoring,

        [System.Runtime.Serialization.EnumMember]
        Exception,

        [System.Runtime.Serialization.EnumMember]
        HardwareError,

        [System.Runtime.Serialization.EnumMember]
        DeviceInformation,

        [System.Runtime.Serialization.EnumMember]
        Hardware,

        [System.Runtime.Serialization.EnumMember]
        CoreEngine,

        [System.Runtime.Serialization.EnumMember]
        Serious,

        [System.Runtime.Serialization.EnumMember]
        Robot,

        [System.Runtime.Serialization.EnumMember]
        Protocol,

        [System.Runtime.Serialization.EnumMember]
        Common,

        [System.Runtime.Serialization.EnumMember]
        Pipetting,

        [System.Runtime.Serialization.EnumMember]
        PEX,

        [System.Runtime.Serialization.EnumMember]
        Instrument,

        [System.Runtime.Serialization.EnumMember]
        Diagnostics,

        [System.Runtime.Serialization.EnumMember]
        RobotRunLogic,

        [System.Runtime.Serialization.EnumMember]
        System,

        [System.Runtime.Serialization.EnumMember]
        AppLogic,

        [System.Runtime.Serialization.EnumMember]
        Troubleshooting,

        [System.Runtime.Serialization.EnumMember]
        Miscellaneous,

        [System.Runtime.Serialization.EnumMember]
        ProcessLogic,

        [System.Runtime.Serialization.EnumMember]
        UserInfo
    }
}
