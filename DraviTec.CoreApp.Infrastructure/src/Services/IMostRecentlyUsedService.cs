namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Remembers the files the user used last.
    /// </summary>
    public interface IMostRecentlyUsedService
    {
        string RecentlyLoadedTemplatePath { get; set; }

        string RecentlySavedExperimentPath { get; set; }

        string RecentlyExportedCalibrationPath { get; set; }

        string RecentlyImportedCalibrationPath { get; set; }
    }
}
