/*
 * Triggers for the step loss check workflow, numbered from 0 in declaration order.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
  public enum CheckStepLossTrigger
  {
    EmptyWorkTable = 0,
    CheckStepLoss,
    Finish,
    Stop,
    Fail,
    Restart,
    ConnectionFailure,
    InstrumentNotConnected,
    CloseLid,
    CheckLidOpen,
    LidOpenError
  }
}
