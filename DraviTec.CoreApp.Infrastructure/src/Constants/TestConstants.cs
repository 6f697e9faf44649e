namespace DraviTec.CoreApp.Infrastructure.Constants
{
    /// <summary>
    /// Names of the system checks, as the core engine knows them when it estimates their duration.
    /// </summary>
    public static class TestConstants
    {
        /// <summary>The loss-of-steps check of the axes.</summary>
        public const string LossOfStepsAxis = "LossOfStepsAxis";

        /// <summary>The alignment check of the axes' home sensors (the engine's CheckHomeOptoAlignment).</summary>
        public const string CheckHomeOptoAlignment = "CheckHomeOptoAlignment";
    }
}
