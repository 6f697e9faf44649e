/*
 * Gathers the plug-in's user settings: three strings (a user name and two dialog paths) plus four
 * nested settings objects for reports, mail notification, the HEPA filter and alerts. Every setter
 * stores a value and calls OnPropertyChanged with the property's name, but only when the value
 * differs from the stored one. The two clone methods delegate to the base class and cast the
 * result back to PluginSettings.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings
{
    using System;

    using DraviTec.CoreApp.ObjectModel.Settings.User;

    /// <summary>
    /// Top-level settings. The four nested settings objects start as null and are never created in
    /// this class, so readers have to check for null.
    /// </summary>
    [Serializable]
    public class PluginSettings : PluginSettingsBase
    {
        private string userName;
        private string openDialogPath;
        private string saveDialogPath;
        private ReportSettings reportSettings;
        private MailNotificationSettings mailNotificationSettings;
        /// <summary>
        /// The field is named filterSettings but is exposed and reported as HEPAFilterSettings, and
        /// the string passed to OnPropertyChanged uses the property name.
        /// </summary>
        private HEPAFilterSettings filterSettings;
        private AlertSettings alertSettings;

        public PluginSettings()
        {
        }

        /// <summary>
        /// The three string properties are virtual, so a derived class can replace how they are
        /// stored or notified.
        /// </summary>
        public virtual string UserName
        {
            get { return this.userName; }
            set
            {
                if (this.userName != value)
                {
                    this.userName = value;
                    this.OnPropertyChanged("UserName");
                }
            }
        }

        public virtual string OpenDialogPath
        {
            get { return this.openDialogPath; }
            set
            {
                if (this.openDialogPath != value)
                {
                    this.openDialogPath = value;
                    this.OnPropertyChanged("OpenDialogPath");
                }
            }
        }

        public virtual string SaveDialogPath
        {
            get { return this.saveDialogPath; }
            set
            {
                if (this.saveDialogPath != value)
                {
                    this.saveDialogPath = value;
                    this.OnPropertyChanged("SaveDialogPath");
                }
            }
        }

        public ReportSettings ReportSettings
        {
            get
            {
                return this.reportSettings;
            }

            set
            {
                // The check uses !=, which is a reference comparison unless the type overloads it.
                // Changing a property inside the current ReportSettings goes through that object's
                // own setter and raises nothing here.
                if (this.reportSettings != value)
                {
                    this.reportSettings = value;
                    this.OnPropertyChanged("ReportSettings");
                }
            }
        }

        public MailNotificationSettings MailNotificationSettings
        {
            get
            {
                return this.mailNotificationSettings;
            }

            set
            {
                if (this.mailNotificationSettings != value)
                {
                    this.mailNotificationSettings = value;
                    this.OnPropertyChanged("MailNotificationSettings");
                }
            }
        }

        public HEPAFilterSettings HEPAFilterSettings
        {
            get
            {
                return this.filterSettings;
            }

            set
            {
                if (this.filterSettings != value)
                {
                    this.filterSettings = value;
                    this.OnPropertyChanged("HEPAFilterSettings");
                }
            }
        }

        public AlertSettings AlertSettings
        {
            get
            {
                return this.alertSettings;
            }

            set
            {
                if (this.alertSettings != value)
                {
                    this.alertSettings = value;
                    this.OnPropertyChanged("AlertSettings");
                }
            }
        }

        public PluginSettings DeepClone()
        {
            // The cast assumes base.Clone returns a PluginSettings. If it returned another type,
            // the cast would throw InvalidCastException.
            return (PluginSettings)base.Clone();
        }

        public PluginSettings DeepCloneWithoutPersistenceInformation()
        {
            // Applies the same cast as DeepClone to the base copy that leaves out persistence
            // information.
            return (PluginSettings)base.CloneWithoutPersistenceInformation();
        }
    }
}
