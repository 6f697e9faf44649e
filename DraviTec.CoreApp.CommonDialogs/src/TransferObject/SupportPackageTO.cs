using Ralsatra.ApplicationFramework.Foundation.Model;

namespace DraviTec.CoreApp.CommonDialogs.TransferObject
{
    /// <summary>
    /// S/w Upgrade Service Support Package List Data Grid Transfer Object
    /// </summary>
    public class SupportPackageTO : ObjectModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SupportPackageTO class.
        /// </summary>
        public SupportPackageTO()
        {
            // No setup is done. All strings start as null and IsChecked starts false, so bound
            // cells show blank until filled.
            ;
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Holds a boolean value indicating whether the support package is currently checked.
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Holds the value of creation date of support package.
        /// </summary>
        private string dateCreated;

        /// <summary>
        /// Holds the value of the time of creation of support package.
        /// </summary>
        private string timeCreated;

        /// <summary>
        /// Holds the value of bundle name of support package.
        /// </summary>
        private string bundleName;

        /// <summary>
        /// Holds the value of status of a support package.
        /// </summary>
        private string status;

        /// <summary>
        /// Holds the value of the aboslute file path of any support package.
        /// </summary>
        private string filePath;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a boolean value indicating whether the support package is currently checked.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }

            set
            {
                // The guard keeps repeated clicks that set the same state from raising events.
                // Selection logic listening to IsChecked sees real changes only.
                if (value != this.isChecked)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value of creation date of support package.
        /// </summary>
        public string Date
        {
            get
            {
                // Backed by a field named dateCreated, but the property and the event both use
                // "Date". Bindings must use the property name.
                return this.dateCreated;
            }

            set
            {
                if (value != this.dateCreated)
                {
                    // Date is kept as display text, so sorting or filtering on it is by string,
                    // not by calendar order.
                    this.dateCreated = value;
                    this.OnPropertyChanged("Date");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value of the time of creation of support package.
        /// </summary>
        public string Time
        {
            get
            {
                // Time of creation is held separately from Date as text. Both are needed to show
                // the full moment.
                return this.timeCreated;
            }

            set
            {
                if (value != this.timeCreated)
                {
                    this.timeCreated = value;
                    this.OnPropertyChanged("Time");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value of bundle name of support package.
        /// </summary>
        public string Name
        {
            get
            {
                // Exposed as Name, while the field holds the bundle name. The event name matches
                // the property, not the field.
                return this.bundleName;
            }

            set
            {
                if (value != this.bundleName)
                {
                    this.bundleName = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value of status of a support package.
        /// </summary>
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                if (value != this.status)
                {
                    // Status is free text. No set of allowed values is enforced here.
                    this.status = value;
                    this.OnPropertyChanged("Status");
                }
            }
        }
        /// <summary>
        /// Gets or sets the value of the aboslute file path of any support package.
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }

            set
            {
                if (value != this.filePath)
                {
                    // Expected to be an absolute path. Nothing here checks that, or that the file
                    // exists.
                    this.filePath = value;
                    this.OnPropertyChanged("FilePath");
                }
            }
        }
        #endregion
    }
}
