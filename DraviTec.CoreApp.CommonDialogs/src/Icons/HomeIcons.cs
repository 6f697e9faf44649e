using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace DraviTec.CoreApp.CommonDialogs.Icons
{
    /// <summary>
    /// Common invokable methods (Home)
    /// </summary>
    public static class HomeIcons
    {
        /// <summary>
        /// These Uri fields are built once, when the class is first used, and every property below
        /// reads its own field. Changing an image means changing only its field.
        /// </summary>
        private static readonly Uri FavoriteIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri AddFavoriteEnabledIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri RecentHeaderIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri RecentExperimentIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri RecentExperimentMouseOverIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri AddFavoriteDisabledIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri FavoriteTemplateIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);
        private static readonly Uri UserFavoriteMouseHoverIcon = new Uri(string.Empty, UriKind.RelativeOrAbsolute);

            /// <summary>
            /// Grabs the Favorite Icon
            /// </summary>
        public static ImageSource FavoriteIconUri
        {
            // Each read builds a new BitmapImage and loads it again, so callers never share one
            // instance; cache the result if a screen reads this often.
            get { return new BitmapImage(FavoriteIcon); }
        }

        /// <summary>
        /// Grabs the Add Favorite (enabled) Icon
        /// </summary>
        public static ImageSource AddFavoriteEnabledIconUri
        {
            // The enabled and disabled add-favourite images are separate fields, so the two states
            // can be swapped without touching the other.
            get { return new BitmapImage(AddFavoriteEnabledIcon); }
        }

        /// <summary>
        /// Grabs the RecentHeaderIcon Icon
        /// </summary>
        public static ImageSource RecentHeaderIconUri
        {
            get { return new BitmapImage(RecentHeaderIcon); }
        }

        /// <summary>
        /// Grabs the RecentExperimentIcon Icon
        /// </summary>
        public static ImageSource RecentExperimentIconUri
        {
            get { return new BitmapImage(RecentExperimentIcon); }
        }

        /// <summary>
        /// Grabs the MouseOverRecentExperimentIcon Icon
        /// </summary>
        public static ImageSource RecentExperimentMouseOverIconUri
        {
            // This is the hover variant of RecentExperimentIcon. Keep the two in step when one
            // changes.
            get { return new BitmapImage(RecentExperimentMouseOverIcon); }
        }

        /// <summary>
        /// Grabs the Add Favorite (disabled) Icon
        /// </summary>
        public static ImageSource AddFavoriteDisabledIconUri
        {
            get { return new BitmapImage(AddFavoriteDisabledIcon); }
        }

        /// <summary>
        /// Grabs the Favorite Template Icon
        /// </summary>
        public static ImageSource FavoriteTemplateIconUri
        {
            get { return new BitmapImage(FavoriteTemplateIcon); }
        }

        /// <summary>
        /// Grabs the Favorite Mouse Hover Icon
        /// </summary>
        public static ImageSource UserFavoriteMouseHoverIconUri
        {
            // This is the hover image for user favourites. It is named apart from FavoriteIcon and
            // does not read that field.
            get { return new BitmapImage(UserFavoriteMouseHoverIcon); }
        }
    }
}
