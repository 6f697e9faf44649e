namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The tags that mark the managers' members for the call handlers (<c>[Tag("...")]</c>).
    /// </summary>
    public static class LogPoints
    {
        public const string ServiceCall = "ServiceCall";

        public const string CalibrationCall = "CalibrationCall";

        public const string InstrumentConfigurationCall = "InstrumentConfigurationCall";
    }
}
