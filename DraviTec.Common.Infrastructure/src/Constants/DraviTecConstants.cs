namespace DraviTec.Common.Infrastructure.Constants
{
    /// <summary>
    /// Strings the engine uses when it writes liquid names and numbers into its planning dumps.
    /// </summary>
    public static class DraviTecConstants
    {
        /// <summary>
        /// The prefix a liquid name carries for its location; left out of the dump.
        /// </summary>
        public const string LiquidLocationPrefix = "Location_";

        /// <summary>
        /// The marker a liquid name carries when the liquid sits in a boat; left out of the dump.
        /// </summary>
        public const string LiquidBoatIndicator = "_Boat";

        /// <summary>
        /// The decimal comma.
        /// </summary>
        public const string Dc = ",";

        /// <summary>
        /// The dot that stands for the decimal comma in the dump.
        /// </summary>
        public const string Dot = ".";
    }
}
