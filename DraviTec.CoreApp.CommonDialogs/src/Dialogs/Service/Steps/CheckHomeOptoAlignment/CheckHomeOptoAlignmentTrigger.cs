/*
 * Triggers for the home opto alignment workflow, numbered from 0 in declaration order.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
  public enum CheckHomeOptoAlignmentTrigger
  {
    EmptyWorkTable = 0,
    CheckHomeOptoAlignment,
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
