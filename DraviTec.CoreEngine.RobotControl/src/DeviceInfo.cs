namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// Class representing serial port device information.
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets device description.
        /// </summary>
        public string Description { get; set; }
    }
}
