/*
 * Maps Axis values to fixed display labels, such as XAxis to "X-Axis" or Slave2B to "Slave 2 Axis
 * B".
 */
namespace DraviTec.CoreEngine.Infrastructure.Utility
{
    /// <summary>
    /// Converts axis enumeration values into more human readable strings.
    /// </summary>
    public static class AxisFormatter
    {
        /// <summary>
        /// Gets the type of the axis string.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns></returns>
        public static string GetAxisString(Axis axis)
        {
            // Each case returns directly, so no break statements are needed.
            switch (axis)
            {
                case Axis.XAxis:
                    return "X-Axis";
                case Axis.YAxis:
                    return "Y-Axis";
                case Axis.ZAxis:
                    return "Z-Axis";
                case Axis.PAxis:
                    return "P-Axis";
                case Axis.Slave1A:
                    return "Slave 1 Axis A";
                case Axis.Slave1B:
                    return "Slave 1 Axis B";
                case Axis.Slave2A:
                    return "Slave 2 Axis A";
                case Axis.Slave2B:
                    return "Slave 2 Axis B";
                case Axis.Slave3A:
                    return "Slave 3 Axis A";
                case Axis.Slave3B:
                    return "Slave 3 Axis B";
                // UVLight and HEPAFan are not motion axes, so their labels have no "Axis" suffix.
                case Axis.UVLight:
                    return "UV Light";
                case Axis.HEPAFan:
                    return "HEPA Fan";
                // Any value not listed, including an integer cast to Axis that matches no member,
                // returns this marker text instead of throwing.
                default:
                    return "UNKNOWN AXIS";
            }
        }
    }
}
