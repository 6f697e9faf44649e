using System;

namespace DraviTec.QCHTCorePlugins.Service.Icons
{
    /// <summary>
    /// Provides the uris of the service icons.
    /// </summary>
    public static class ServiceIcon
    {
        #region Fields

        /// <summary>
        /// These are relative URIs, so they must be resolved against a base location before the
        /// XAML resources can be loaded.
        /// </summary>
        private static readonly Uri WasteBottleNearlyFullUriField = new Uri("/31.Svc_Whea_WasteBtlIndA.xaml", UriKind.Relative);
        private static readonly Uri WasteBottleFullUriField = new Uri("/32.Svc_Whea_WasteBtlIndB.xaml", UriKind.Relative);
        /// <summary>
        /// The three waste bottle states are nearly full, full and empty, and each maps to its own
        /// icon resource.
        /// </summary>
        private static readonly Uri WasteBottleEmptyUriField = new Uri("/33.Svc_Whea_WasteBtlIndC.xaml", UriKind.Relative);
        #endregion //Fields

        #region Properties
        /// <summary>
        /// Gets the "wasteBottleNearlyFullUriField" Uri.
        /// </summary>
        public static Uri WasteBottleNearlyFullUri
        {
            // The same shared instance is returned on every call, so callers must not rely on
            // getting a fresh object.
            get { return WasteBottleNearlyFullUriField; }
        }

        /// <summary>
        /// Gets the "wasteBottleFullUriField" Uri.
        /// </summary>
        public static Uri WasteBottleFullUri
        {
            get { return WasteBottleFullUriField; }
        }

        /// <summary>
        /// Gets the "wasteBottleEmptyUriField" Uri.
        /// </summary>
        public static Uri WasteBottleEmptyUri
        {
            get { return WasteBottleEmptyUriField; }
        }
        #endregion //Properties
    }

}
