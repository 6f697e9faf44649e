namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// Defines actions that can be triggered in ReplaceVacuumFilter
    /// </summary>
    public enum ReplaceVacuumFilterTrigger
    {
        /// <summary>
        /// The HEPA replacement trigger ends the replacing step, so filter replacement and HEPA
        /// completion share one path.
        /// </summary>
        WorkflowBegin,

        CheckInstrumentConnection,

        InstrumentConnected,

        InstrumentDisconnected,

        HEPAFilterReplacementComplete,

        InstrumentDisconnectFailure,

        Stop,

        Restart,
    }

    /// <summary>
    /// Defines state-values for ReplaceVacuumFilter-Controller
    /// </summary>
    public enum ReplaceVacuumFilterState
    {
        Initial,

        InstrumentConnected,

        CheckingInstrumentConnection,

        ReplacingVacuumFilter,

        Finished,

        Stopped,

        /// <summary>
        /// Reached through InstrumentDisconnectFailure when the instrument could not be
        /// disconnected before replacement.
        /// </summary>
        InstrumentDisconnectError,

        MoreStatesAhead,
    }
}
