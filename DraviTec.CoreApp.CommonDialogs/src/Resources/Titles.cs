/*
 * Reads the Service_Troubleshooting_Tests_ViewModel_title string from the Titles resource table,
 * which is loaded lazily from this assembly on first use.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed Titles strings of the common dialogs.
    /// </summary>
    public static class Titles
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    // The base name must equal the embedded resource's full name, or lookups
                    // cannot find the table.
                    resourceManager = new ResourceManager("DraviTec.CoreApp.CommonDialogs.Resources.Titles", typeof(Titles).Assembly);
                }

                return resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string Service_Troubleshooting_Tests_ViewModel_title
        {
            // Passing Culture lets callers fix the language, and while it is null the current UI
            // culture applies.
            get { return ResourceManager.GetString("Service_Troubleshooting_Tests_ViewModel_title", Culture); }
        }
    }
}
