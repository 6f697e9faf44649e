/*
 * Pipettor head cycling triggers; CloseLid is 5 here but 8 in CheckStepLossTrigger, so don't cast
 * between them.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
  public enum CyclePipettorHeadTrigger
  {
    EmptyWorktable = 0,
    CyclePipettorHead,
    Finish,
    Stop,
    Fail,
    CloseLid,
    Restart,
    LidOpen,
    InstrumentDisconnected,
    ConnectionFailure,
    LidOpenError
  }
}
