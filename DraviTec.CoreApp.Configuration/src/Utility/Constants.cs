namespace DraviTec.CoreApp.Configuration.Utility
{
    /// <summary>
    /// The display names of the labware manager's filter view models.
    /// </summary>
    public static class Constants
    {
        public const string LabwareManagerFilterOptionsViewModel = "LabwareManagerFilterOptionsViewModel";

        public const string LabwareManagerFilterResultsViewModel = "LabwareManagerFilterResultsViewModel";
    }
}
