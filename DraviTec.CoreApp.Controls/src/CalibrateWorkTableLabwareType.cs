namespace DraviTec.CoreApp.Controls
{
    /// <summary>
    /// The kinds of entries of the calibration work table (<see cref="CalibrationWorkTableTO.SelectedLabwareType"/>).
    /// </summary>
    public enum CalibrateWorkTableLabwareType
    {
        Tip,
        NullSocket,
    }
}
