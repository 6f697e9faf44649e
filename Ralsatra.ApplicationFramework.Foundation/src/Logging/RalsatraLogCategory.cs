/*
 * Defines the categories that log entries are tagged with, pairing each member through its Display
 * attribute with the string that names it in configuration. No member sets an explicit value, so
 * the numbers run from 0 in declaration order: WpfTrace is 0, Other is 7 and the last member is
 * 98. A stored number keeps its meaning only while members keep their order, so new ones go at the
 * end. Several members differ from others only in letter case or spelling, and each keeps its own
 * display name and value.
 */
namespace Ralsatra.ApplicationFramework.Foundation.Logging
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///   Specify values to categorize log entries
    /// </summary>
    /// <remarks>
    ///   The Display attribute is used to translate strings to values.
    /// </remarks>
    public enum RalsatraLogCategory
    {
        /// <summary>
        /// Display names map config strings to values, so renaming one breaks existing settings.
        /// </summary>
        [Display(Name = "WpfTrace")]
        WpfTrace,

        /// <summary>
        /// User is 1, one above WpfTrace, because its value comes only from its position.
        /// </summary>
        [Display(Name = "User")]
        User,

        [Display(Name = "Presentation")]
        Presentation,

        [Display(Name = "Service")]
        Service,

        [Display(Name = "Persistence")]
        Persistence,

        /// <summary>
        /// The config string is HWComm, not the member name.
        /// </summary>
        [Display(Name = "HWComm")]
        HardwareCommunication,

        [Display(Name = "AuditTrail")]
        AuditTrail,

        [Display(Name = "Other")]
        Other,

        // Categories used by callers, after the existing ones so those keep their values.

        [Display(Name = "UserInterface")]
        UserInterface,

        /// <summary>
        /// Application takes 9, the next number after UserInterface at 8, because the later members
        /// continue the count from Other at 7.
        /// </summary>
        [Display(Name = "Application")]
        Application,

        [Display(Name = "Exception")]
        Exception,

        [Display(Name = "Error")]
        Error,

        [Display(Name = "UI")]
        UI,

        [Display(Name = "Workflow")]
        Workflow,

        [Display(Name = "Important")]
        Important,

        [Display(Name = "System")]
        System,

        [Display(Name = "Event")]
        Event,

        [Display(Name = "DATA_ACCESS")]
        DATA_ACCESS,

        [Display(Name = "Method")]
        Method,

        /// <summary>
        /// Gui (19) and GUI (21) are separate members with separate values, and their display names
        /// differ only in case, so which one a config string selects depends on how the lookup
        /// compares case.
        /// </summary>
        [Display(Name = "Gui")]
        Gui,

        [Display(Name = "Warning")]
        Warning,

        [Display(Name = "GUI")]
        GUI,

        [Display(Name = "UserAction")]
        UserAction,

        [Display(Name = "Diagnostic")]
        Diagnostic,

        /// <summary>
        /// USERACTION (24) is a distinct member from UserAction (22), with its own value and its
        /// own display name.
        /// </summary>
        [Display(Name = "USERACTION")]
        USERACTION,

        [Display(Name = "UIPresentation")]
        UIPresentation,

        [Display(Name = "Auditable")]
        Auditable,

        [Display(Name = "APPLICATION")]
        APPLICATION,

        [Display(Name = "UserReport")]
        UserReport,

        [Display(Name = "UserInteraction")]
        UserInteraction,

        [Display(Name = "UseCase")]
        UseCase,

        [Display(Name = "UserInput")]
        UserInput,

        [Display(Name = "UnitOfWork")]
        UnitOfWork,

        [Display(Name = "Trace")]
        Trace,

        [Display(Name = "Configuration")]
        Configuration,

        [Display(Name = "Config")]
        Config,

        [Display(Name = "Standard")]
        Standard,

        [Display(Name = "Hardware")]
        Hardware,

        [Display(Name = "General")]
        General,

        [Display(Name = "WPF")]
        WPF,

        [Display(Name = "Usage")]
        Usage,

        [Display(Name = "Functional")]
        Functional,

        [Display(Name = "DevelopDebug")]
        DevelopDebug,

        /// <summary>
        /// Debug here is category 43 and has no link to the Debug member of RalsatraLogLevel,
        /// because category numbers and level numbers are separate scales.
        /// </summary>
        [Display(Name = "Debug")]
        Debug,

        [Display(Name = "Critical")]
        Critical,

        [Display(Name = "Commands")]
        Commands,

        [Display(Name = "View")]
        View,

        [Display(Name = "UserInterfaceTrace")]
        UserInterfaceTrace,

        [Display(Name = "TechnicalExceptions")]
        TechnicalExceptions,

        [Display(Name = "SystemInfo")]
        SystemInfo,

        [Display(Name = "Source")]
        Source,

        [Display(Name = "PresentationLogic")]
        PresentationLogic,

        [Display(Name = "InformationBar")]
        InformationBar,

        [Display(Name = "ExceptionHandling")]
        ExceptionHandling,

        [Display(Name = "ExceptionDetails")]
        ExceptionDetails,

        [Display(Name = "Component")]
        Component,

        /// <summary>
        /// WorkFlow (56) differs from Workflow (13) only by the capital F, yet it holds a value of
        /// its own.
        /// </summary>
        [Display(Name = "WorkFlow")]
        WorkFlow,

        [Display(Name = "Ux")]
        Ux,

        [Display(Name = "UserInterfaceLogic")]
        UserInterfaceLogic,

        [Display(Name = "UIAction")]
        UIAction,

        [Display(Name = "MethodEntry")]
        MethodEntry,

        [Display(Name = "Main")]
        Main,

        [Display(Name = "Init")]
        Init,

        [Display(Name = "Information")]
        Information,

        [Display(Name = "HardwareError")]
        HardwareError,

        [Display(Name = "Diagnostics")]
        Diagnostics,

        [Display(Name = "ClickedButton")]
        ClickedButton,

        [Display(Name = "Audit")]
        Audit,

        [Display(Name = "ApplicationLogs")]
        ApplicationLogs,

        [Display(Name = "AccessControl")]
        AccessControl,

        /// <summary>
        /// WARN is 70 and is not an alias of Warning at 20, because this enum, unlike
        /// RalsatraLogLevel, gives no two members the same value.
        /// </summary>
        [Display(Name = "WARN")]
        WARN,

        [Display(Name = "UIACTION")]
        UIACTION,

        [Display(Name = "Simulation")]
        Simulation,

        [Display(Name = "SecurityAudit")]
        SecurityAudit,

        [Display(Name = "Security")]
        Security,

        [Display(Name = "Processing")]
        Processing,

        [Display(Name = "Performance")]
        Performance,

        [Display(Name = "MaxUserTracing")]
        MaxUserTracing,

        [Display(Name = "Maintenance")]
        Maintenance,

        [Display(Name = "Logic")]
        Logic,

        [Display(Name = "LOADED")]
        LOADED,

        [Display(Name = "Instrument")]
        Instrument,

        /// <summary>
        /// Info (82) and INFO (84) are two separate members, and Information at 63 is a third
        /// member with the same meaning but a different value.
        /// </summary>
        [Display(Name = "Info")]
        Info,

        [Display(Name = "I_O")]
        I_O,

        [Display(Name = "INFO")]
        INFO,

        [Display(Name = "Framework")]
        Framework,

        [Display(Name = "Exceptions")]
        Exceptions,

        /// <summary>
        /// The display name has the same spelling as the member, ExceptionOccured, and that is the
        /// string that maps to this value.
        /// </summary>
        [Display(Name = "ExceptionOccured")]
        ExceptionOccured,

        [Display(Name = "ExceptionLog")]
        ExceptionLog,

        [Display(Name = "ERROR")]
        ERROR,

        [Display(Name = "Driver")]
        Driver,

        [Display(Name = "DataAccess")]
        DataAccess,

        [Display(Name = "DIAGNOSTICS")]
        DIAGNOSTICS,

        [Display(Name = "DEBUG")]
        DEBUG,

        [Display(Name = "CoreEngine")]
        CoreEngine,

        [Display(Name = "Common")]
        Common,

        [Display(Name = "CONFIGURATION")]
        CONFIGURATION,

        [Display(Name = "BusinessLogic")]
        BusinessLogic,

        /// <summary>
        /// As the last member, ApplicationFramework holds the highest value, 98, so a category
        /// added after it would take 99.
        /// </summary>
        [Display(Name = "ApplicationFramework")]
        ApplicationFramework
    }
}
