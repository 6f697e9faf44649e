/*
 * States of the home opto alignment check, each with a second name in the lower block that maps to
 * the same integer.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
  public enum CheckHomeOptoAlignmentState
  {
    /// <summary>
    /// Initial is pinned to 0, so an unset field of this type reads as Initial; later members count
    /// up by one.
    /// </summary>
    Initial = 0,
    EmptyWorkTable,
    CheckingHomeOptoAlignment,
    Finished,
    Failed,
    Stopped,
    InstrumentNotConnected,
    ConnectionFailed,
    MoreStatesAhead,
    CloseLid,
    CheckLidOpen,
    LidOpenError,

    // Names the service plug-in's pages use for these states: synonyms that share their values.
    InitialState = Initial,
    EmptyWorktableState = EmptyWorkTable,
    CheckingStepsState = CheckingHomeOptoAlignment,
    CheckingStepsFinishedState = Finished,
    ConnectionFailedState = ConnectionFailed,
    StoppedState = Stopped,
    InstrumentNotConnectedState = InstrumentNotConnected,
    LidClosedState = CloseLid,
    LidOpenErrorState = LidOpenError
  }
}
