/*
 * Holds a plug-in's list of StandardDirectory entries as a change-notifying property.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings.User
{
    using System;
    using System.Collections.Generic;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// The settings an application plug-in keeps per user; each plug-in derives its own.
    /// </summary>
    [Serializable]
    public abstract class PluginSettingsBase : ObjectModelBase
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts null.
        /// </summary>
        private List<StandardDirectory> standardDirectoryList = new List<StandardDirectory>();

        public List<StandardDirectory> StandardDirectoryList
        {
            get
            {
                return this.standardDirectoryList;
            }

            set
            {
                // Compares references, not contents: a new list with the same entries still
                // replaces and notifies, while adding to or removing from the held list notifies
                // nothing.
                if (this.standardDirectoryList != value)
                {
                    this.standardDirectoryList = value;
                    this.OnPropertyChanged("StandardDirectoryList");
                }
            }
        }
    }
}
