/*
 * Triggers for the HEPA filter replacement workflow; WorkflowBegin is 0 and so the default value.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
  public enum HEPAFilterTrigger
  {
    WorkflowBegin = 0,
    CheckInstrumentConnection,
    InstrumentConnected,
    InstrumentDisconnected,
    HEPAFilterReplacementComplete,
    InstrumentDisconnectFailure,
    Stop,
    Restart
  }
}
