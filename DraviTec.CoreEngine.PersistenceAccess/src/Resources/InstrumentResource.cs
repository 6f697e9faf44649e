/*
 * Looks up the localized adapter-not-used text of the calibration history. The first read of
 * ResourceManager creates a manager over the InstrumentResource resources of this assembly and
 * keeps it, and AdapterNotUsed reads its entry in the calling thread's current UI culture.
 */
namespace DraviTec.CoreEngine.PersistenceAccess
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The texts of the calibration history, read from the InstrumentResource resources.
    /// </summary>
    public static class InstrumentResource
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreEngine.PersistenceAccess.Resources.InstrumentResource", typeof(InstrumentResource).Assembly);
                }

                return resourceManager;
            }
        }

        public static string AdapterNotUsed
        {
            get { return ResourceManager.GetString("AdapterNotUsed", CultureInfo.CurrentUICulture); }
        }
    }
}
