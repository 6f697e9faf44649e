namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
  /// <summary>
  /// UV lamp workflow states. Initial is zero and is the default value.
  /// </summary>
  public enum UVLampState
  {
    Initial = 0,
    SwitchedOn,
    Finished,
    FinishedAndShuttingDown,
    Stopped,
    InstrumentDisconnected,
    LidOpen,
    LidOpenError,
    Error,
    MoreStatesAhead,
    ConnectionFailure,

    // Names the service plug-in's pages use for these states: synonyms that share their values.
    Switched_On = SwitchedOn,
    Finished_And_Shutting_Down = FinishedAndShuttingDown,
    Interrupted = ConnectionFailure,
    LidCloseTimeout = LidOpenError,
    InstrumentNotConnected = InstrumentDisconnected
  }
}
