namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Check Continuation enum.
    /// </summary>
    public enum CheckContinuationOption
    {
        /// <summary>
        /// None.
        /// </summary>
        None, // 0

        /// <summary>
        /// When lidOpen during ContinuationCheck.
        /// </summary>
        LidOpen, // 1
        /// <summary>
        /// Pause interval.
        /// </summary>
        Pause, // 2
        /// <summary>
        /// Stop interval.
        /// </summary>
        Stop, // 3
        /// <summary>
        /// Further answers callers use, numbered after Stop.
        /// </summary>
        Abort,
        Continue,
        Retry,
    }
}
