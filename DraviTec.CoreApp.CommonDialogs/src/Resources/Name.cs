/*
 * Lazily creates the ResourceManager for the Name resource table of this assembly and reads
 * Calibration_Title from it.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed Name strings of the common dialogs.
    /// </summary>
    public static class Name
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // Created on first access only, then reused for every later lookup.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreApp.CommonDialogs.Resources.Name", typeof(Name).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// Left null unless set, and GetString then uses the current thread's UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string Calibration_Title
        {
            get { return ResourceManager.GetString("Calibration_Title", Culture); }
        }
    }
}
