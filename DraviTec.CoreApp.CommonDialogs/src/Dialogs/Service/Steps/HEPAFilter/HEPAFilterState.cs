/*
 * States of the HEPA filter replacement workflow, from Initial at 0 to MoreStatesAhead at 7.
 */
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
  public enum HEPAFilterState
  {
    Initial = 0,
    InstrumentConnected,
    CheckingInstrumentConnection,
    ReplacingHEPAFilter,
    Finished,
    Stopped,
    InstrumentDisconnectError,
    MoreStatesAhead
  }
}
