namespace DraviTec.CoreApp.Configuration
{
    /// <summary>
    /// The regions of a labware manager step that its filter options and filter results are
    /// shown in (the plates step names the same regions).
    /// </summary>
    public static class StepRegions
    {
        public const string FilterOptions = "FilterOptionsViewRegion";

        public const string FilterResults = "FilterResultsViewRegion";
    }

    /// <summary>
    /// The same regions as <see cref="StepRegions"/>, under the names the tubes step uses.
    /// </summary>
    public static class RegionNames
    {
        public const string LabwareManagerFilterOptionsRegion = StepRegions.FilterOptions;

        public const string LabwareManagerFilterResultsRegion = StepRegions.FilterResults;
    }

    /// <summary>
    /// The worktable sockets an adapter can sit in: the mixing block and the reagent block.
    /// </summary>
    public static class SocketNames
    {
        public const string M1 = "M1";

        public const string R1 = "R1";
    }

    /// <summary>
    /// The regions of the configuration environment; its tabs all go into Region2.
    /// </summary>
    public static class RalsatraRegions
    {
        public const string Region2 = "Region2";
    }
}
