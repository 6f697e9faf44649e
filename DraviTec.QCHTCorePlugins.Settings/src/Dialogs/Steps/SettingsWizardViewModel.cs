namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps
{
    using Unity;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using DraviTec.QCHTCorePlugins.Settings.Resources;
    using Advanced;
    using GlobalSetting;

    /// <summary>
    /// View model of the settings wizard: the global settings page, then the advanced settings page.
    /// </summary>
    public class SettingsWizardViewModel : FixedWizardViewModelBase, ISettingsWizardViewModel
    {
        private IGlobalSettingViewModel globalSettingViewModel;

        private IAdvancedViewModel advancedViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsWizardViewModel"/> class.
        /// </summary>
        /// <param name="container">A reference to the unity container.</param>
        public SettingsWizardViewModel(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Registers the two settings pages.
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            this.globalSettingViewModel = this.Container.Resolve<IGlobalSettingViewModel>();
            this.advancedViewModel = this.Container.Resolve<IAdvancedViewModel>();

            this.AddFixedPageViewModel(this.globalSettingViewModel);
            this.AddFixedPageViewModel(this.advancedViewModel);
        }

        /// <summary>
        /// Finishing is allowed only while every page is valid.
        /// </summary>
        protected override bool CanFinish()
        {
            return this.AreAllPagesValid;
        }

        /// <summary>
        /// Saves the settings of each page that has unsaved changes.
        /// </summary>
        protected override void OnFinishWizard()
        {
            if (this.globalSettingViewModel.AreSettingsChanged)
            {
                // The page only flags a support package export path that does not exist; its message is shown here.
                // The settings are saved all the same: the default folder is made by the first support package.
                if (!this.globalSettingViewModel.IsStandardExportPathValid)
                {
                    IInformationDialogViewModel information = this.Container.Resolve<IInformationDialogViewModel>();
                    information.ShowInformation(new RalsatraMessage(Messages.MessageKeys.Configuration_Settings_GlobalSettings_StandardExportPath_Validation_msg), Labels.Information_lbl);
                }

                this.globalSettingViewModel.SaveSettings();
            }

            if (this.advancedViewModel.AreSettingsChanged)
            {
                this.advancedViewModel.SaveSettings();
            }
        }
    }
}
