namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Names of worktable positions the calibration pages treat specially.
    /// </summary>
    public static class CalibrationPositions
    {
        /// <summary>The dilution position.</summary>
        public const string DilutionDP = "DilutionDP";

        /// <summary>The master mix position.</summary>
        public const string MasterMixDP = "MasterMixDP";
    }
}
