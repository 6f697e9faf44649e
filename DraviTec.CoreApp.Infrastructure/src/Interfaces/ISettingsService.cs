using DraviTec.CoreApp.ObjectModel.Settings;

namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Reads the settings a core plug-in keeps for the instrument.
    /// </summary>
    public interface ISettingsService
    {
        GlobalSettings LoadGlobalSettings();

        AdvancedSettings LoadAdvancedSettings();
    }
}
