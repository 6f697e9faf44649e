/*
 * States of the step loss check; the lower block gives alias names that resolve to the same
 * values.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
  public enum CheckStepLossState
  {
    Initial = 0,
    EmptyWorkTable,
    CheckingStepLoss,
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
    /// <summary>
    /// Both CheckingStepsState and CheckingStepLoss equal 2, so Enum.ToString on that value may
    /// return either name; compare values, not strings.
    /// </summary>
    CheckingStepsState = CheckingStepLoss,
    CheckingStepsFinishedState = Finished,
    ConnectionFailedState = ConnectionFailed,
    StoppedState = Stopped,
    InstrumentNotConnectedState = InstrumentNotConnected,
    LidClosedState = CloseLid,
    LidOpenErrorState = LidOpenError
  }
}
