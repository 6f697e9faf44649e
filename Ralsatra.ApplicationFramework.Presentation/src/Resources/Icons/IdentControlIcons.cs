namespace Ralsatra.ApplicationFramework.Presentation.Resources.Icons
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    ///  Helper class to store the URIs to the dynamic UI elements (i.e. revertButton, deleteButton).
    /// </summary>
    public static class IdentControlIcons
    {
        /// <summary>
        /// Uri of edit icon button down.
        /// </summary>
        private static readonly Uri editButtonDownIconUri = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-edit_enabled.png");

        /// <summary>
        /// Uri of edit icon disabled.
        /// </summary>
        private static readonly Uri editDisabledIconUri = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-edit_disabled.png");

        /// <summary>
        /// Uri of edit icon enabled.
        /// </summary>
        private static readonly Uri editEnabledIconUri = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-edit_enabled.png");

        /// <summary>
        /// Uri of deactivated grid icon.
        /// </summary>
        private static readonly Uri configurationDeactivatedGrid = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-deactivated-grid.png");

        /// <summary>
        /// Uri of valid grid icon.
        /// </summary>
        private static readonly Uri configurationValidGrid = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-valid-grid.png");

        /// <summary>
        /// Uri of delete button enabled icon.
        /// </summary>
        private static readonly Uri deleteButtonEnabledIconUri = new Uri("pack://application:,,,/Ralsatra.ApplicationFramework.Presentation;component/Resources/Icons/ic-remove19_enabled.png");

        /// <summary>
        /// Gets the edit disabled icon URI.
        /// </summary>
        public static ImageSource EditDisabledIconUri
        {
            get
            {
                // Each call creates a new BitmapImage, so callers never share an instance.
                // Repeated reads load the image again.
                return new BitmapImage(editDisabledIconUri);
            }
        }

        /// <summary>
        /// Gets the edit enabled icon URI.
        /// </summary>
        public static ImageSource EditEnabledIconUri
        {
            get
            {
                return new BitmapImage(editEnabledIconUri);
            }
        }

        /// <summary>
        /// Gets the delete enabled icon URI.
        /// </summary>
        public static ImageSource DeleteEnabledIconUri
        {
            get
            {
                return new BitmapImage(deleteButtonEnabledIconUri);
            }
        }

        /// <summary>
        /// Gets the edit button down icon URI.
        /// </summary>
        public static ImageSource EditButtonDownIconUri
        {
            get
            {
                // This resolves the same file as the enabled edit icon, so the pressed state looks
                // the same as the enabled one.
                return new BitmapImage(editButtonDownIconUri);
            }
        }

        /// <summary>
        /// Gets the deactivated grid icon URI.
        /// </summary>
        public static ImageSource ConfigurationDeactivatedGridIconUri
        {
            get
            {
                return new BitmapImage(configurationDeactivatedGrid);
            }
        }

        /// <summary>
        /// Gets the valid grid icon URI.
        /// </summary>
        public static ImageSource ConfigurationValidGridIconUri
        {
            get
            {
                return new BitmapImage(configurationValidGrid);
            }
        }
    }
}
