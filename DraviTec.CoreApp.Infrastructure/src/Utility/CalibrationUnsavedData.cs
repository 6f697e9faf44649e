namespace DraviTec.CoreApp.Infrastructure.Utility
{
    /// <summary>
    /// Whether a calibration page holds values the user has not saved yet; the calibration
    /// wizards block going back while it is set.
    /// </summary>
    public static class CalibrationUnsavedData
    {
        public static bool IsUnsavedData { get; set; }
    }
}
