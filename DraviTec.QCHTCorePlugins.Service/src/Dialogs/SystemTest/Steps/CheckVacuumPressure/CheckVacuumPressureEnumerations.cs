/*
 * Declares the trigger and state values that ICheckVacuumPressureController takes as its generic
 * arguments for the vacuum pressure system test.
 */
namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    /// <summary>
    /// Defines actions that can be triggered in CheckVacuumPressure
    /// </summary>
    public enum CheckVacuumPressureTrigger
    {
        Start,

        /// <summary>
        /// This trigger has value 1, while the state of the same name has value 5, so map triggers
        /// to states by name, never by casting the number.
        /// </summary>
        CheckingVacuumSystem,

        Stop,

        Failure,

        Restart,

        Success,

        Cancel,

        ConnectionFailure,
        
        InstrumentNotConnected,

        CloseLid,
    
        CheckLidOpen,
    
        LidOpenError,
    }

    /// <summary>
    /// Defines state-values for CheckVacuumPressure-Controller
    /// </summary>
    public enum CheckVacuumPressureState
    {
        Initial,

        Stopped,

        Successful,

        Failed,

        PreparingWorkTable,

        CheckingVacuumSystem,

        MoreStatesAhead,

        InstrumentDisconnected,

        ConnectionFailure,

        CloseLid,
    
        CheckLidOpen,
    
        LidOpenError,
    }
}
