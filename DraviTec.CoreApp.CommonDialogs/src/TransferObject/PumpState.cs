namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
  /// <summary>
  /// CN : The available states of pump.
  /// </summary>
  public enum PumpState
  {
    /// <summary>
    /// Running is zero, so it is the default pump state.
    /// </summary>
    Running = 0,
    Releasing,
    Stopped
  }
}
