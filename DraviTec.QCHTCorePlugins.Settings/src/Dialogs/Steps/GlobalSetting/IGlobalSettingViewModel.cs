using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting
{
    /// <summary>
    /// The global settings page of the settings wizard.
    /// </summary>
    public interface IGlobalSettingViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the settings were changed since they were loaded or saved.
        /// </summary>
        bool AreSettingsChanged { get; }

        /// <summary>
        /// Gets a value indicating whether the support package export path exists.
        /// </summary>
        bool IsStandardExportPathValid { get; }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        void SaveSettings();

        /// <summary>
        /// Discards the unsaved changes.
        /// </summary>
        void DiscardChanges();
    }
}
