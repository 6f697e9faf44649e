/*
 * Holds one file entry as an observable model. Each property setter changes its field and raises a
 * change notification only when the new value differs. The constructors fill the fields directly
 * and raise no notification.
 */
#region Imports
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using DraviTec.CoreApp.ObjectModel.Plugin;
using Ralsatra.ApplicationFramework.Foundation.Model;

#endregion

namespace DraviTec.CoreApp.CommonDialogs.Home.ObjectModel
{
    /// <summary>
    /// A recent or favorite experiment or template file: its path, the plugin it belongs to and the
    /// image shown for it; Image is excluded from XML serialization.
    /// </summary>
    public class RecentFileDetails : ObjectModelBase
    {
        #region Fields

        /// <summary>
        /// NonSerialized keeps the image out of binary serialization, matching the XmlIgnore on its
        /// property, so the image is left out of both.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        private ImageSource image;

        private string fileName;

        private AppPluginKey pluginKey;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills the properties.
        /// </summary>
        public RecentFileDetails()
        {
        }

        public RecentFileDetails(string fileName)
        {
            this.fileName = fileName;
        }

        public RecentFileDetails(string fileName, AppPluginKey pluginKey)
        {
            this.fileName = fileName;
            this.pluginKey = pluginKey;
        }

        #endregion Constructor

        #region Properties

        [XmlIgnore]
        public ImageSource Image
        {
            get { return this.image; }
            set
            {
                // ImageSource is compared by reference, so assigning the same image instance again
                // raises nothing.
                if (this.image != value)
                {
                    this.image = value;
                    OnPropertyChanged("Image");
                }
            }
        }

        public string FileName
        {
            get { return this.fileName; }
            set
            {
                // Strings compare by value: setting "a.xml" when the field already holds "a.xml"
                // raises no FileName notification.
                if (this.fileName != value)
                {
                    this.fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        public AppPluginKey PluginKey
        {
            get { return this.pluginKey; }
            set
            {
                if (this.pluginKey != value)
                {
                    this.pluginKey = value;
                    OnPropertyChanged("PluginKey");
                }
            }
        }

        #endregion Properties
    }
}
