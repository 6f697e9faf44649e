/*
 * States of the connection check workflow; values run from Initial at 0 to CloseLid at 10.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
  public enum ConnectionCheckState
  {
    Initial = 0,
    CheckingConnection,
    Success,
    Stopped,
    Failure,
    MoreStatesAhead,
    InstrumentNotConnected,
    ConnectionFailure,
    VerifyInstrumentConnection,
    LidOpenFailure,
    CloseLid
  }
}
