namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The names of the interception policies the bootstrapper adds.
    /// </summary>
    public static class LogPolicies
    {
        public const string ServiceCallLog = "ServiceCallLog";

        public const string CalibrationLog = "CalibrationLog";

        public const string InstrumentConfigurationLog = "InstrumentConfigurationLog";
    }
}
