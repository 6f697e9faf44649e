namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// Defines actions that can be triggered in CleaningAfterRun
    /// </summary>
    public enum CleaningAfterRunTrigger
    {
        /// <summary>
        /// Each trigger drives the Stateless state machine in the controller to one step of the
        /// workflow; a trigger fired from a state that does not allow it is rejected by the
        /// machine.
        /// </summary>
        RemoveOutputPlate,
        CleanWorkTable,
        Finish,
        Stop,
        Restart,

    }

    /// <summary>
    /// Defines state-values for CleaningAfterRun-Controller
    /// </summary>
    public enum CleaningAfterRunState
    {
        Initial,

        RemovingOutputPlate,

        CleaningWorkTable,

        Finished,

        Stopped,

        /// <summary>
        /// Values carry no explicit numbers, so inserting a member before existing ones renumbers
        /// everything after it.
        /// </summary>
        MoreStatesAhead,
    }
}
