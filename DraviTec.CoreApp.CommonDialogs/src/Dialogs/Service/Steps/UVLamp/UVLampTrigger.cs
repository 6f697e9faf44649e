/*
 * UV lamp workflow triggers, with separate switch-on and finish triggers for runs that end in
 * shutdown.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
  public enum UVLampTrigger
  {
    BeginWorkflow = 0,
    SwitchOnUVLamp,
    SwitchOnUVLampTillShutdown,
    Finish,
    FinishAndShutdown,
    Stop,
    InstrumentDisconnected,
    LidOpen,
    Wait,
    LidOpenError,
    UVLampError,
    Restart,
    MoreStatesAhead,
    ConnectionFailure
  }
}
