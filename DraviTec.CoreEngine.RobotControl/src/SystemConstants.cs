namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// Time unit conversions.
    /// </summary>
    public static class SystemConstants
    {
        /// <summary>
        /// Seconds in a minute.
        /// </summary>
        public const int SecondsInMinute = 60;

        /// <summary>
        /// Milliseconds in a second.
        /// </summary>
        public const int MillisecondsInSecond = 1000;
    }
}
