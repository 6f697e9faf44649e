namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Names of the privileges the calibration checks for the signed-in user.
    /// </summary>
    public static class SecurityCodes
    {
        /// <summary>
        /// Privilege of the technician to calibrate labware.
        /// </summary>
        public const string privilege_calibration = "privilege_calibration";
    }
}
