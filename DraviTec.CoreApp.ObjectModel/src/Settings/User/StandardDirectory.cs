/*
 * Holds one directory setting of a user. Each setter raises a change notification through
 * ObjectModelBase only when the new value differs from the stored one, so assigning the same value
 * again notifies no one. IsDefault has no field of its own and is worked out from DirectoryType
 * each time it is read.
 */
namespace DraviTec.CoreApp.ObjectModel.Settings.User
{
    using System;
    using Ralsatra.ApplicationFramework.Foundation.Model;

    /// <summary>
    /// A directory a user keeps for one kind of file.
    /// </summary>
    [Serializable]
    public class StandardDirectory : ObjectModelBase
    {
        private DirectoryType directoryType;
        private string directoryPath;
        private string name;
        private bool isPathInvalid;

        public DirectoryType DirectoryType
        {
            get
            {
                return this.directoryType;
            }

            set
            {
                // The static Equals compares values, so setting the current type again raises
                // nothing.
                if (!Equals(this.directoryType, value))
                {
                    this.directoryType = value;
                    // The name passed must match the property name exactly, or bindings to it will
                    // not refresh.
                    this.OnPropertyChanged("DirectoryType");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is the default folder of experiments (the
        /// Experiment directory).
        /// </summary>
        public bool IsDefault
        {
            // For example, Report gives false and Experiment gives true.
            get { return this.directoryType == DirectoryType.Experiment; }
        }

        /// <summary>
        /// Gets or sets the name the plug-in looks the directory up by.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // String equality is case-sensitive, so changing "Data" to "data" raises a
                // notification; null equals null.
                if (!Equals(this.name, value))
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public string DirectoryPath
        {
            get
            {
                return this.directoryPath;
            }

            set
            {
                if (!Equals(this.directoryPath, value))
                {
                    this.directoryPath = value;
                    this.OnPropertyChanged("DirectoryPath");
                }
            }
        }

        /// <summary>
        /// Only stores the flag; nothing in this class checks DirectoryPath to set it.
        /// </summary>
        public bool IsPathInvalid
        {
            get
            {
                return this.isPathInvalid;
            }

            set
            {
                if (!Equals(this.isPathInvalid, value))
                {
                    this.isPathInvalid = value;
                    this.OnPropertyChanged("IsPathInvalid");
                }
            }
        }
    }
}
