/*
 * Keeps start-page details per user in an XML file and caches them in memory between calls.
 * GetCurrentUserFavorites, GetLastLoggedInUser and SetLastLoggedInUser first call Deserialize. On
 * first use Deserialize loads the file, creating it with default content if it is absent, and
 * later calls reuse the cached object. Changes made through GetCurrentUserFavorites or
 * SetLastLoggedInUser exist only in the cache until SaveUserDetails writes it back and clears it,
 * so the next call reloads from disk. In design mode no file is touched and an in-memory default
 * object is used instead.
 */
using Microsoft.Practices.Composite.Events;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreApp.CommonDialogs.Home.ObjectModel;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace DraviTec.CoreApp.CommonDialogs.Home.Services
{
    public class UserExpDetails : ServiceBase, IUserExpDetails
    {
        #region Fields
        private IXmlSerializationService xmlService;

        private IUnityContainer container;

        /// <summary>
        /// Cached file content. Null means it is not loaded yet or was just saved, which makes the
        /// next Deserialize read the file again.
        /// </summary>
        private StartPageDetails startPageDetails = null;

        /// <summary>
        /// Set by Deserialize outside design mode and reused by SaveUserDetails as the target file.
        /// </summary>
        private string path;

        #endregion

        #region Constructor

        public UserExpDetails(IEventAggregator eventAggregator, IRalsatraLoggerFacade logger, IUnityContainer container, IXmlSerializationService xmlService)
             : base(eventAggregator, logger)
        {
            this.xmlService = xmlService;
            this.container = container;
        }
        #endregion
        #region Public Methods

        [Tag("ServiceCall")]
        public UserFavorites GetCurrentUserFavorites()
        {
            this.Deserialize();

            string currentUserName = string.Empty;
            // The session controller is resolved from the container on each call. Without an
            // active session the user name stays empty, so favorites are looked up and created
            // under the empty name.
            ISessionController sessionController = this.container.Resolve<ISessionController>();
            if (sessionController.IsSessionActive)
            {
                currentUserName = sessionController.CurrentSession.CurrentUser.UserName;
            }

            // Matching uses exact, case-sensitive string equality, and only the first match is
            // used if the list holds duplicates.
            UserFavorites myFavs = this.startPageDetails.UserFavorites.Where(m => m.UserName == currentUserName).FirstOrDefault();
            if (myFavs == null)
            {
                // The new entry is added to the cache only and reaches the file when
                // SaveUserDetails runs.
                myFavs = new UserFavorites() { UserName = currentUserName };
                this.startPageDetails.UserFavorites.Add(myFavs);
            }

            return myFavs;
        }

        [Tag("ServiceCall")]
        public void SaveUserDetails()
        {
            try
            {
                // If nothing is cached, the file is read back so the write below has content.
                if (this.startPageDetails == null)
                {
                    this.startPageDetails = this.xmlService.Deserialize<StartPageDetails>(this.path, false);
                }

                this.xmlService.Serialize<StartPageDetails>(this.startPageDetails, this.path, true);
                // Clearing the cache forces the next public call to reload from the file just
                // written. If serialization throws, this line is skipped and the cache stays set.
                this.startPageDetails = null;
            }
            catch (RalsatraException ex)
            {
                // Failures are logged at Information level and not rethrown to the caller.
                Logger.Log(RalsatraLogCategory.Information, ex);
            }
        }
        public string GetLastLoggedInUser()
        {
            this.Deserialize();
            // In design mode or after a failed load this reads default content.
            return this.startPageDetails.LastLoggedInUser;
        }
        public void SetLastLoggedInUser()
        {
            this.Deserialize();
            ISessionController sessionController = this.container.Resolve<ISessionController>();
            // Unlike GetCurrentUserFavorites, this does not check IsSessionActive first. The new
            // name stays in the cache until SaveUserDetails persists it.
            this.startPageDetails.LastLoggedInUser = sessionController.CurrentSession.CurrentUser.UserName;
        }

        #endregion

        #region Private Methods

        private void Deserialize()
        {
            // Design mode skips file access and uses default content in memory.
            if (DesignMode.DesignModeEnabled)
            {
                // An existing cached object is kept, so edits made in design mode survive between
                // calls.
                this.startPageDetails = this.startPageDetails ?? new StartPageDetails();
                return;
            }

            if (this.startPageDetails == null)
            {
                string dir = ConfigurationManager.AppSettings[AppSettingsKeyMapping.BaseFolder];
                // The QIAcubeHT instrument type switches to its own base folder; any other value
                // keeps BaseFolder.
                if (ConfigurationManager.AppSettings[AppSettingsKeyMapping.IstrumentTypeKey].Equals(InstrumentType.QIAcubeHT.ToString()))
                {
                    dir = ConfigurationManager.AppSettings[AppSettingsKeyMapping.BaseFolderQHT];
                }

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                this.path = Path.Combine(dir, "ExpWizardDetails.xml");
                try
                {
                    if (!File.Exists(this.path))
                    {
                        // A missing file is first written with default content, so the read below
                        // always finds a file.
                        this.xmlService.Serialize<StartPageDetails>(new StartPageDetails(), this.path, true);
                    }

                    this.startPageDetails = this.xmlService.Deserialize<StartPageDetails>(this.path, false);
                }
                catch (RalsatraException ex)
                {
                    Logger.Log(RalsatraLogCategory.Information, ex);
                    // On a read or write failure the error is logged and defaults are used in
                    // memory. The path stays set, so a later SaveUserDetails writes these defaults
                    // to the file.
                    this.startPageDetails = new StartPageDetails();
                }
            }
        }
        #endregion
    }
}
