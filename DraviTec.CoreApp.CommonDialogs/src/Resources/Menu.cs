/*
 * Lazily loads the Menu resource table from this assembly and reads its strings in the culture set
 * on Culture.
 */
namespace DraviTec.CoreApp.CommonDialogs.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed Menu strings of the common dialogs.
    /// </summary>
    public static class Menu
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
                    resourceManager = new ResourceManager("DraviTec.CoreApp.CommonDialogs.Resources.Menu", typeof(Menu).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// Null until set, and a null culture makes GetString use the current UI culture.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public static string Troubleshooting_Tests_menu_title
        {
            get { return ResourceManager.GetString("Troubleshooting_Tests_menu_title", Culture); }
        }
    }
}
