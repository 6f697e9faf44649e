namespace Ralsatra.ApplicationFramework.Foundation.ConsumablePreparationCheck
{
    /// <summary>
    /// The operating mode of the instrument the application works with.
    /// </summary>
    public static class RalsatraInstrumentOperatingMode
    {
        /// <summary>
        /// Gets or sets a value indicating whether the application emulates a QIAcube HD; off
        /// unless set.
        /// </summary>
        public static bool QiacubeHDEmulationMode { get; set; }
    }
}
