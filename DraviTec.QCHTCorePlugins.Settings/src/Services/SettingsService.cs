/*
 * Supplies the product-specific parts of settings handling on top of SettingsServiceBase: where
 * the settings data lives, and default global and advanced settings built as QCHTGlobalSettings
 * and QCHTAdvancedSettings. The ISettingsPersistenceService and ISettingsService members are
 * explicit implementations that only forward to the inherited load and save methods, so callers
 * holding either interface reach the same base logic. Callers that need QCHT-specific fields cast
 * the loaded objects, as AdvancedSettingsService does.
 */
using DraviTec.CoreApp.Infrastructure.BaseClasses;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.Settings;
using Unity;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System.Configuration;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using System.IO;

namespace DraviTec.QCHTCorePlugins.Settings.Services
{
    public class SettingsService : SettingsServiceBase , ISettingsPersistenceService, ISettingsService
    {
        /// <summary>
        /// Cache behind DataPath; it stays null until the property is first read.
        /// </summary>
        private string dataPath;
        public SettingsService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            : base(eventAggregator, logger, container) { }

        protected override string DataPath
        {
            get
            {
                // The configured value is cached only once it is non-empty; if the
                // ApplicationDataPath key is missing or empty, the lookup repeats on every access
                // and that null or empty value is returned.
                if (string.IsNullOrEmpty(dataPath))
                {
                    dataPath = ConfigurationManager.AppSettings["ApplicationDataPath"];
                }

                return dataPath;
            }
        }

        protected override DraviTec.CoreApp.ObjectModel.Settings.GlobalSettings GetDefaultGlobalSettings()
        {
            // SupportPackageExportPath depends on DataPath: Path.Combine throws
            // ArgumentNullException when it is null, and GetFullPath resolves a relative data path
            // against the current directory, so a value of Data gives an absolute path ending in
            // Data and SupportPackages.
            var globalSettings = new QCHTGlobalSettings
                                     {
                                        UVLampCleaningDuration = 30,
                                        DecontaminationTime = 5,
                                        ConfirmCleaningAfterRun = true,
                                        ConfirmCleaningBeforeShutdown = true,
                                        PasswordPolicy = Ralsatra.GalteLin.Model.PasswordPolicyType.Strict,
                                        DeactivateUserAfterFailedAttempts = false,
                                        DeactivateUserAttempts = null,
                                        SupportPackageExportPath = Path.GetFullPath(Path.Combine(DataPath, "SupportPackages")),
                                        BarcodeType = DraviTec.CoreApp.ObjectModel.DataType.BarcodeType.Code128,
                                        BarcodePrinter = "None"
                                     };

            // Each nested email object is created before its properties are set, so the default
            // tree has no null links: the SMTP server gets the standard SMTP port 25, and the
            // proxy has type None while its server entry still carries port 8080 and no
            // authentication.
            globalSettings.EnableEmailNotifications = false;
            globalSettings.EmailSettings = new DraviTec.CoreApp.ObjectModel.Settings.EmailSettings();
            globalSettings.EmailSettings.SmtpSettings = new DraviTec.CoreApp.ObjectModel.Settings.SmtpSettings();
            globalSettings.EmailSettings.SmtpSettings.ServerSettings = new DraviTec.CoreApp.ObjectModel.Settings.ServerSettings();
            globalSettings.EmailSettings.SmtpSettings.ServerSettings.Port = 25;
            globalSettings.EmailSettings.ProxySettings = new DraviTec.CoreApp.ObjectModel.Settings.ProxySettings();
            globalSettings.EmailSettings.ProxySettings.ProxyType = DraviTec.CoreApp.ObjectModel.DataType.ProxyType.None;
            globalSettings.EmailSettings.ProxySettings.ServerSettings = new DraviTec.CoreApp.ObjectModel.Settings.ServerSettings();
            globalSettings.EmailSettings.ProxySettings.ServerSettings.Port = 8080;
            globalSettings.EmailSettings.ProxySettings.RequiresAuthentication = false;
            return globalSettings;
        }

        protected override DraviTec.CoreApp.ObjectModel.Settings.AdvancedSettings
            GetDefaultAdvancedSettings()
        {
            // If these defaults are what LoadAdvancedSettings returns, AdvancedSettingsService
            // sends, for example, a PipettorHeadUsageLimit of 300000 and a PinchValveUsageLimit of
            // 5000; the three iteration counts are not part of that transfer.
            var advancedSettings = new QCHTAdvancedSettings
                                       {
                                           HEPAFilterServicesDuration = 6,
                                           PipettorHeadServicesDuration = 12,
                                           MaxPipettorHeadOperations = 300000,
                                           ConnectionCheckIterations = 20000,
                                           LossOfStepsIterations = 5,
                                           CyclerPipettorHeadIterations = 200,
                                           VacuumFilterServicesDuration = 6,
                                           PinchValveServicesDuration = 12,
                                           MaxPinchValveOperations = 5000
                                       };
          return advancedSettings;
        }

        #region ISettingsPersistenceService Members

        void ISettingsPersistenceService.SaveGlobalSettings(DraviTec.CoreApp.ObjectModel.Settings.GlobalSettings settings)
        {
            // The unqualified call binds to the inherited SaveGlobalSettings rather than back to
            // this explicit implementation, because explicit interface members can't be called by
            // simple name, so there is no recursion.
            SaveGlobalSettings(settings);
        }

        /// <summary>
        /// Passes the onlyUpdateDataDescription flag unchanged to the inherited two-argument
        /// overload.
        /// </summary>
        void ISettingsPersistenceService.SaveGlobalSettings(DraviTec.CoreApp.ObjectModel.Settings.GlobalSettings settings, bool onlyUpdateDataDescription)
        {
            SaveGlobalSettings(settings, onlyUpdateDataDescription);
        }

        void ISettingsPersistenceService.SaveAdvancedSettings(DraviTec.CoreApp.ObjectModel.Settings.AdvancedSettings settings)
        {
            // Same forwarding as the global save, to the inherited SaveAdvancedSettings.
            SaveAdvancedSettings(settings);
        }

        #endregion

        #region ISettingsService Members
        /// <summary>
        /// Loads the existing global settings file.
        /// </summary>
        /// <returns>
        /// An <see cref="QCHTGlobalSettings"/> object containing the current global settings.
        /// </returns>
        DraviTec.CoreApp.ObjectModel.Settings.GlobalSettings ISettingsService.LoadGlobalSettings()
        {
            // base. makes the inherited LoadGlobalSettings the target; the result is typed as
            // GlobalSettings, so callers cast it to reach QCHT fields.
            return base.LoadGlobalSettings() ;
        }

        /// <summary>
        /// Loads the existing advanced settings file.
        /// </summary>
        /// <returns>
        /// An <see cref="QCHTAdvancedSettings"/> object containing the current advanced settings.
        /// </returns>
        DraviTec.CoreApp.ObjectModel.Settings.AdvancedSettings ISettingsService.LoadAdvancedSettings()
        {
            // Forwards to the inherited loader; AdvancedSettingsService casts this result to
            // QCHTAdvancedSettings.
            return base.LoadAdvancedSettings();
        }

        #endregion
    }
}
