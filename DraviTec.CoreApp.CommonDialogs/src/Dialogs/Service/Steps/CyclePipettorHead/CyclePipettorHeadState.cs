/*
 * States of the pipettor head cycling workflow, numbered 0 to 11 with Initial as the default.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
  public enum CyclePipettorHeadState
  {
    Initial = 0,
    EmptyWorkTable,
    CyclingPipettorHead,
    Finished,
    Failure,
    Stopped,
    InstrumentDisconnected,
    ConnectionFailure,
    MoreStatesAhead,
    CloseLid,
    LidOpen,
    LidOpenError
  }
}
