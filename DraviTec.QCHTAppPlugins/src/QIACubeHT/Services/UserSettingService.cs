/*
 * Keeps each user's plug-in settings in an XML file named after the user, inside a settings
 * directory under the configured ReportedDirectory, and builds default settings for users who have
 * none yet. The public Save and Fetch methods each resolve the XML serializer and recompute the
 * directory into shared fields before calling the private helpers, which read those fields, so the
 * helpers must run only after one of them. Fetch writes defaults through Save whenever the
 * directory, the file or the user's entry is missing, then reads the file back. Defaults combine
 * fixed report and HEPA values with the global email setting from the settings plug-in, standard
 * directories and an XSLT template path. While services are enabled, saving does nothing and
 * fetching returns null.
 */
using UserSettings = DraviTec.CoreApp.ObjectModel.Settings.User.UserSettings;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.CoreApp.Infrastructure;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.Plugin;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
using System.Configuration;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.CoreApp.Infrastructure.Exceptions;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public class UserSettingService : ServiceBase, IUserSettingService
    {

        #region Fields

        /// <summary>
        /// Used to resolve the session controller, serializer, error dialog and plug-in manager on
        /// demand; the constructor only stores it.
        /// </summary>
        private IUnityContainer _Container;
        /// <summary>
        /// Assigned anew by each Save or Fetch call before the private helpers use it.
        /// </summary>
        private IXmlSerializationService _XmlSerializationService;
        /// <summary>
        /// Holds the settings directory path, not a file name; GetUserSettingFilePath joins it with
        /// a per-user file name, so it must be set before that helper runs.
        /// </summary>
        private string _SettingsFileName;
        private ISessionController _SessionController;

        private string _SettingsFilePath;

        #endregion Fields



        #region Constructors

        public UserSettingService(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container)
            : base(eventAggregator, logger)
        {
            this._Container = container;
        }

        #endregion Constructors



        #region Properties

        /// <summary>
        /// Resolved from the container on first use and cached for the life of this service.
        /// </summary>
        private ISessionController SessionController => this._SessionController ?? (this._SessionController = this._Container.Resolve<ISessionController>());

        private string SettingsFilePath
        {
            get
            {
                // An unset or empty value is not cached, so the configuration is read again on
                // each access until a non-empty value appears; a missing key yields null, and the
                // Path.Combine calls that use it then throw ArgumentNullException.
                if (string.IsNullOrEmpty(_SettingsFilePath))
                {
                    this._SettingsFilePath = ConfigurationManager.AppSettings["ReportedDirectory"];
                }

                return this._SettingsFilePath;
            }
        }

        #endregion Properties

        #region Methods

        #region Public methods

        public void SaveUserSettings(InstrumentType instrumentType, PluginSettingsBase pluginSettings)
        {
            // The user name is the key for both the file name and the entry inside that file.
            var userId = this.SessionController.CurrentSession.CurrentUser.UserName;

            this.SaveUserSettings(instrumentType, pluginSettings, userId);
        }

        public void SaveUserSettings(InstrumentType instrumentType, PluginSettingsBase pluginSettings, string userId)
        {
            // While services are enabled the whole save is skipped without any error.
            if (!DraviTec.CoreApp.Infrastructure.ServicesConfigurableVariables.IsServicesEnabled)
            {
                _XmlSerializationService = this._Container.Resolve<IXmlSerializationService>();
                _SettingsFileName = System.IO.Path.Combine(SettingsFilePath, Convert.ToString(ServicesConfigurableVariables.CConfigurableDirectoryForPluginSpecifiUserSettings));

                // Creating the directory here is what lets Fetch rely on Save to prepare a
                // first-run layout.
                if (!Directory.Exists(_SettingsFileName))
                {
                    Directory.CreateDirectory(_SettingsFileName);
                }

                UserSettings userProfilePluginSettings = null;
                if (File.Exists(this.GetUserSettingFilePath(userId)))
                {
                    userProfilePluginSettings = this.LoadUserSettingsFromFile(userId);
                    // Every entry with a matching UserID receives the new settings, so duplicate
                    // entries stay in step; an existing entry takes pluginSettings exactly as
                    // passed, with no default substitution when it is null.
                    if (userProfilePluginSettings.UserSpecificPluginSettings.Where(m => m.UserID == userId).FirstOrDefault() != null)
                    {
                        foreach (var settings in userProfilePluginSettings.UserSpecificPluginSettings)
                        {
                            if (settings.UserID == userId)
                            {
                                settings.PluginSettings = pluginSettings;
                            }
                        }
                    }
                    else
                    {
                        // A null pluginSettings is replaced by freshly built defaults in
                        // GetUserSpecificPluginSettings; the same holds for the new-file branch
                        // below.
                        userProfilePluginSettings.UserSpecificPluginSettings.Add(this.GetUserSpecificPluginSettings(pluginSettings, userId));
                    }
                }
                else
                {
                    userProfilePluginSettings = new UserSettings();
                    userProfilePluginSettings.Plugin = null;
                    userProfilePluginSettings.UserSpecificPluginSettings.Add(this.GetUserSpecificPluginSettings(pluginSettings, userId));
                }

                // The whole UserSettings object is written back, so entries for other user IDs
                // read from the file are kept.
                this._XmlSerializationService.Serialize(userProfilePluginSettings, this.GetUserSettingFilePath(userId), true);
            }
        }

        public PluginSettingsBase FetchUserSettings(InstrumentType instrumentType)
        {
            var userId = this.SessionController.CurrentSession.CurrentUser.UserName;

            return this.FetchUserSettings(instrumentType, userId);
        }

        public PluginSettingsBase FetchUserSettings(InstrumentType instrumentType, string userId)
        {
            // Callers get no local settings at all while services are enabled.
            if (DraviTec.CoreApp.Infrastructure.ServicesConfigurableVariables.IsServicesEnabled)
            {
                return null;
            }

            this._XmlSerializationService = this._Container.Resolve<IXmlSerializationService>();
            this._SettingsFileName = Path.Combine(SettingsFilePath, Convert.ToString(ServicesConfigurableVariables.CConfigurableDirectoryForPluginSpecifiUserSettings));

            // Save with null settings creates the directory and a file with default settings for
            // this user, so the file check below then finds it.
            if (!Directory.Exists(this._SettingsFileName))
            {
                this.SaveUserSettings(instrumentType, null, userId);
            }

            if (!File.Exists(this.GetUserSettingFilePath(userId)))
            {
                this.SaveUserSettings(instrumentType, null, userId);
            }

            var userSettings = this.LoadUserSettingsFromFile(userId);

            var userProfilePluginSettings = userSettings.UserSpecificPluginSettings.Where(m => m.UserID == userId).FirstOrDefault();

            // A file can exist without an entry for this user; Save then appends a default entry
            // and the file is read again, so the returned settings come from the deserialized
            // file.
            if (userProfilePluginSettings == null)
            {
                this.SaveUserSettings(instrumentType, null, userId);
                userSettings = this.LoadUserSettingsFromFile(userId);
                userProfilePluginSettings = userSettings.UserSpecificPluginSettings.Where(m => m.UserID == userId).FirstOrDefault();
            }

            return userProfilePluginSettings.PluginSettings;
        }
        #endregion Public methods

        #region private methods

        /// <summary>
        /// Pairs the user ID with settings, building defaults when none are given.
        /// </summary>
        private UserSpecificPluginSettings GetUserSpecificPluginSettings(PluginSettingsBase pluginSettings, string user)
        {
            var userSpecificPluginSettings = new UserSpecificPluginSettings();
            userSpecificPluginSettings.UserID = user;

            if (pluginSettings == null)
            {
                userSpecificPluginSettings.PluginSettings = this.FetchDefaultUserSettings();
            }
            else
            {
                userSpecificPluginSettings.PluginSettings = pluginSettings;
            }

            return userSpecificPluginSettings;
        }

        private UserSettings LoadUserSettingsFromFile(string user)
        {
            var filePath = this.GetUserSettingFilePath(user);

            try
            {
                return this._XmlSerializationService.Deserialize<UserSettings>(filePath, false);
            }
            catch (XmlSerializationServiceException exception)
            {
                // Only the tamper-detection error, recognised by comparing the message with a
                // resource string, ends the process: an error dialog is shown and the process
                // exits with code 1. Any other serialization error is rethrown with its stack
                // trace kept.
                if (exception.Message == Properties.Resources.L_Constant_UnauthorisedChangesToConfigFile_ErrorDialog)
                {
                    var dlgSevice = this._Container.Resolve<IErrorDialogViewModel>();
                    dlgSevice.ShowError(new RalsatraMessage(MessageKeys.ConfigFileTampered_msg), Messages.Error);
                    Environment.Exit(1);
                }

                throw;
            }
        }

        private string GetUserSettingFilePath(string user)
        {
            // For user "operator1" this is the settings directory plus "operator1" followed by the
            // resource extension; GetFullPath then turns a relative directory into an absolute one
            // based on the current working directory.
            string filePath = Path.Combine(this._SettingsFileName, user + Properties.Resources.C_Plugin_XmlFileExtension);
            filePath = System.IO.Path.GetFullPath(filePath);
            return filePath;
        }

        private PluginSettings FetchDefaultUserSettings()
        {
            if (DraviTec.CoreApp.Infrastructure.ServicesConfigurableVariables.IsServicesEnabled)
            {
                return null;
            }

            // Read from the container's session controller directly; service users never get the
            // mail flags switched on below.
            var serviceUser = this._Container.Resolve<ISessionController>().CurrentSession.CurrentUser.IsServiceUser;

            var globalSettings = this.LoadGlobalSettings();
            var userSettings = new PluginSettings
                {
                    ReportSettings = new DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings.ReportSettings
                        {
                            IsDisplayReport = true,
                            IsReportSaveToOriginDirectory = false,
                            IsReportSaveToStandardDirectory = true,
                            IsSampleSaveToOriginDirectory = false,
                            IsSampleSaveToStandardDirectory = true,
                            ReportType = ReportType.BasicReport,
                            ReportFormat = ReportFormat.A4
                        },
                    HEPAFilterSettings = new HEPAFilterSettings
                    {
                        IsHepaFilterSwitchOn = true
                    },
                    AlertSettings = new AlertSettings()
                };

            userSettings.HEPAFilterSettings.IsImmediately = false;
            userSettings.HEPAFilterSettings.IsLidOpen = true;

            // Each of the four *Mail flags is true only when global email notifications are
            // enabled and the current user is not a service user; every *Send flag starts false.
            userSettings.MailNotificationSettings = new MailNotificationSettings
            {
                SendErrorNotification = DraviTec.QCHTCorePlugins.ObjectModel.ServicesConfigurableVariables.CConfigurableForWarningErrorNotification,
                SendRunNotification = DraviTec.QCHTCorePlugins.ObjectModel.ServicesConfigurableVariables.CConfigurableForNotification,
                SendUserNotification = DraviTec.QCHTCorePlugins.ObjectModel.ServicesConfigurableVariables.CConfigurableForNotification,
                SendWarningNotification = DraviTec.QCHTCorePlugins.ObjectModel.ServicesConfigurableVariables.CConfigurableForServiceWarningNotification,
                IsErrorMail = globalSettings.EnableEmailNotifications && (!serviceUser),
                IsErrorSend = false,
                IsRunCompletedMail = globalSettings.EnableEmailNotifications && (!serviceUser),
                IsRunCompletedSend = false,
                IsUserInteractionMail = globalSettings.EnableEmailNotifications && (!serviceUser),
                IsUserInteractionSend = false,
                IsWarningMail = globalSettings.EnableEmailNotifications && (!serviceUser),
                IsWarningSend = false
            };

            // Appends one standard directory per DirectoryType value to the list on the new
            // settings.
            userSettings.StandardDirectoryList.AddRange(this.GetStandardDirectories());

            var sXsltTPath = ConfigurationManager.AppSettings["ReportXsltTFilePath"];

            var reportPath = string.Empty;
            // A rooted template path is used as given; a relative one is resolved against the
            // current working directory, so "Templates" becomes cwd\Templates followed by the
            // report directory and template file names.
            if (Path.IsPathRooted(sXsltTPath))
            {
                reportPath = Path.GetFullPath(Path.Combine(sXsltTPath, Properties.Resources.C_Directory_Report, Properties.Resources.L_FileName_XsltTemplateFile));
            }
            else
            {
                reportPath = Path.GetFullPath(Path.Combine(Directory.GetCurrentDirectory(),
                    sXsltTPath, Properties.Resources.C_Directory_Report, Properties.Resources.L_FileName_XsltTemplateFile));
            }

            // The template path is assigned only when that file exists, so a missing template
            // leaves XsltTFilePath empty.
            if ((userSettings.ReportSettings != null) && String.IsNullOrEmpty(userSettings.ReportSettings.XsltTFilePath))
            {
                if (File.Exists(reportPath))
                {
                    userSettings.ReportSettings.XsltTFilePath = reportPath;
                }
            }

            return userSettings;
        }

        private QCHTGlobalSettings LoadGlobalSettings()
        {
            var pluginManager = this._Container.Resolve<IPluginManager>();
            // The settings plug-in, which serves the global settings: "Settings", in "Config".
            var pluginModule = pluginManager.CorePlugins.Where(c => c.AvailableInEnvironments.Any(d => d == "Config")
            && c.Name == "Settings" && c.PluginKey.Instrument == DraviTec.CoreApp.ObjectModel.DataType.Instrument.QIAcubeHT).FirstOrDefault();
            // Takes the first matching plug-in; if none matches, pluginModule is null and this
            // line throws NullReferenceException.
            var settingsService = pluginManager.Resolve<ISettingsService>((pluginModule.PluginKey as CorePluginKey));

            // The as cast turns global settings of any other type into null.
            return settingsService.LoadGlobalSettings() as QCHTGlobalSettings;
        }

        private List<StandardDirectory> GetStandardDirectories()
        {
            var standardDirectories = new List<StandardDirectory>();
            StandardDirectory standardDirectory;

            // Builds one entry per DirectoryType value, in the order Enum.GetValues returns them.
            foreach (DirectoryType item in Enum.GetValues(typeof(DirectoryType)))
            {
                standardDirectory = new StandardDirectory();
                standardDirectory.DirectoryType = item;
                // ConsumableTracking and MaintenanceLog share the databases directory; every other
                // type gets a subdirectory named after its enum member, so a member named X maps
                // to ReportedDirectory\X.
                if ((standardDirectory.DirectoryType == DirectoryType.ConsumableTracking)
                    || (standardDirectory.DirectoryType == DirectoryType.MaintenanceLog))
                {
                    standardDirectory.DirectoryPath = Path.GetFullPath(Path.Combine(this.SettingsFilePath, Properties.Resources.L_General_DatabasesDirectoryName));
                }
                else
                {
                    standardDirectory.DirectoryPath = Path.GetFullPath(Path.Combine(this.SettingsFilePath, item.ToString()));
                }

                standardDirectories.Add(standardDirectory);
            }

            return standardDirectories;
        }

        #endregion private methods

        #endregion Methods
    }
}
