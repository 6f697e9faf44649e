namespace DraviTec.CoreApp.ObjectModel.Settings.User
{
    using System;
    using System.Collections.Generic;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The user settings file of a plug-in: the plug-in settings of each of its users.
    /// </summary>
    [Serializable]
    public class UserSettings : ObjectModelBase
    {
        public UserSettings()
        {
            this.UserSpecificPluginSettings = new List<UserSpecificPluginSettings>();
        }

        /// <summary>
        /// Gets or sets the name of the plug-in the file belongs to (null when it is not recorded).
        /// </summary>
        public string Plugin { get; set; }

        /// <summary>
        /// Gets or sets the plug-in settings of each user.
        /// </summary>
        public List<UserSpecificPluginSettings> UserSpecificPluginSettings { get; set; }
    }
}
