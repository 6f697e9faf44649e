namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    /// <summary>
    /// The static class holds policy injection tags used in the system
    /// </summary>
    public static class PolicyInjectionTags
    {
        /// <summary>
        /// Tag strings used to match policy injection rules; changing a value breaks any rule keyed
        /// on it.
        /// </summary>
        public const string ServiceCall = "ServiceCall";

        public const string CalibrationCall = "CalibrationCall";

        /// <summary>
        /// The value differs from the constant name.
        /// </summary>
        public const string InstrumentConfigCall = "InstrumentConfigurationCall";
    }
}
