/*
 * Saves and fetches one PluginSettingsBase per instrument type. The interface has two overload
 * pairs: one pair without a user id and one pair that names the user through userId.
 */
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.ObjectModel.Settings.User;

namespace DraviTec.CoreApp.Infrastructure.Services
{
    /// <summary>
    /// Keeps the plug-in settings of the users, per instrument type.
    /// </summary>
    public interface IUserSettingService
    {
        void SaveUserSettings(InstrumentType instrumentType, PluginSettingsBase pluginSettings);

        void SaveUserSettings(InstrumentType instrumentType, PluginSettingsBase pluginSettings, string userId);

        PluginSettingsBase FetchUserSettings(InstrumentType instrumentType);

        PluginSettingsBase FetchUserSettings(InstrumentType instrumentType, string userId);
    }
}
