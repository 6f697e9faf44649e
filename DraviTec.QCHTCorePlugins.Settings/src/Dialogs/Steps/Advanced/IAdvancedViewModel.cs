using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced
{
    /// <summary>
    /// The advanced settings page of the settings wizard.
    /// </summary>
    public interface IAdvancedViewModel : IFixedPageViewModel
    {
        /// <summary>
        /// Gets a value indicating whether the settings were changed since they were loaded or saved.
        /// </summary>
        bool AreSettingsChanged { get; }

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
