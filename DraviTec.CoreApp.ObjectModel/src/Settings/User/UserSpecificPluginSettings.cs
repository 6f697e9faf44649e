/*
 * Holds one user's plug-in settings as a serializable model object that pairs a user ID with a
 * settings object. Each setter stores the new value and raises a change notification named after
 * the property, but only when Equals reports that the value differs, so assigning an equal value
 * again stays silent.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings.User
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The plug-in settings of one user.
    /// </summary>
    [Serializable]
    public class UserSpecificPluginSettings : ObjectModelBase
    {
        private string userID;
        private PluginSettingsBase pluginSettings;

        public string UserID
        {
            get
            {
                return this.userID;
            }

            set
            {
                if (!Equals(this.userID, value))
                {
                    this.userID = value;
                    // This string must be kept equal to the property's name if the property is
                    // renamed.
                    this.OnPropertyChanged("UserID");
                }
            }
        }

        public PluginSettingsBase PluginSettings
        {
            get
            {
                return this.pluginSettings;
            }

            set
            {
                if (!Equals(this.pluginSettings, value))
                {
                    this.pluginSettings = value;
                    this.OnPropertyChanged("PluginSettings");
                }
            }
        }
    }
}
