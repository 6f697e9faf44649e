using DraviTec.CoreApp.ObjectModel.Settings;

namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Reads and writes the settings a core plug-in keeps for the instrument.
    /// </summary>
    public interface ISettingsPersistenceService
    {
        GlobalSettings LoadGlobalSettings();

        AdvancedSettings LoadAdvancedSettings();

        void SaveGlobalSettings(GlobalSettings settings);

        void SaveGlobalSettings(GlobalSettings settings, bool onlyUpdateDataDescription);

        void SaveAdvancedSettings(AdvancedSettings settings);
    }
}
