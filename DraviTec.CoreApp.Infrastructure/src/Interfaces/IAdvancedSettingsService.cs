namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Passes the advanced (service) settings of a core plug-in on to the engine.
    /// </summary>
    public interface IAdvancedSettingsService
    {
        void SendSettingsToCoreEngine();

        string SupportPackageExportPath { get; }
    }
}
