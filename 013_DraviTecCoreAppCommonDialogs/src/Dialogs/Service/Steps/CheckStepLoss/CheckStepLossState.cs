namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
  /// <summary>
  /// Workflow states for the step loss check. Initial is zero, so it is the default value.
  /// </summary>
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
    LidOpenError
  }
}
