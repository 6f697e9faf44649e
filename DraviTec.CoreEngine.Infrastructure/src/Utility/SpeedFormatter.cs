namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    /// <summary>
    /// Converts axis speed units into human readable strings for display.
    /// </summary>
    public static class SpeedFormatter
    {
        /// <summary>
        /// Gets the speed string.
        /// </summary>
        /// <param name="speed">The speed.</param>
        /// <param name="stepSpeed">The step speed.</param>
        /// <returns></returns>
        public static string GetSpeedString(AxisSpeed speed, double stepSpeed)
        {
            // Invariant culture keeps the decimal separator a dot regardless of machine locale,
            // e.g. 1.5 gives "1.5 steps/s".
            switch (speed)
            {
                case AxisSpeed.StepsPerS:
                    {
                        string result = stepSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        result += " steps/s";
                        return result;
                    }
                case AxisSpeed.VolumePerSecond:
                    {
                        string result = stepSpeed.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        result += " uL/s";
                        return result;
                    }
                // Other units show only the enumeration name, without the numeric value.
                default:
                    return speed.ToString();
            }
        }
    }
}
