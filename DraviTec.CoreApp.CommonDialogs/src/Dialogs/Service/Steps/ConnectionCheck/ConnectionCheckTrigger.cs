/*
 * Triggers for the connection check workflow, starting with CheckConnection at 0 as the default
 * value.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
  public enum ConnectionCheckTrigger
  {
    CheckConnection = 0,
    Success,
    Fail,
    Stop,
    Restart,
    ConnectionFailure,
    InstrumentDisconnected,
    VerifyInstrumentConnection,
    LidOpenFailure,
    CloseLid
  }
}
