namespace DraviTec.CoreApp
{
    /// <summary>
    /// Names of the regions the CoreApp's own views hold.
    /// </summary>
    public static class RegionNames
    {
        /// <summary>The tabs of the experiments environment: one open experiment per tab.</summary>
        public const string ExperimentsEnvironmentTabViewRegion = "ExperimentsEnvironmentTabViewRegion";
    }
}
