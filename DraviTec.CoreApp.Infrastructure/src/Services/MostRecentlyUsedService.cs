namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Remembers, for the session, the folders of the files the user loaded, saved, exported and
    /// imported last, so that each file dialog opens where the user was before. A path is null
    /// until the user has chosen one; the callers then open their default folder. Registered
    /// once (by <see cref="CoreAppInfrastructureModule"/>), so all views share it.
    /// </summary>
    public class MostRecentlyUsedService : IMostRecentlyUsedService
    {
        public string RecentlyLoadedTemplatePath { get; set; }

        public string RecentlySavedExperimentPath { get; set; }

        public string RecentlyExportedCalibrationPath { get; set; }

        public string RecentlyImportedCalibrationPath { get; set; }
    }
}
