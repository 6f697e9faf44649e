namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    /// Constants used to find the instrument's serial port.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The device class GUID of serial ports (the class FastSerialPortSearch.GetAllComports enumerates).
        /// </summary>
        public const string CLASSGUID = "{4d36e978-e325-11ce-bfc1-08002be10318}";
    }
}
