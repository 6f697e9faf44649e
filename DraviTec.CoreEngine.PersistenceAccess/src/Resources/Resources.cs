/*
 * Reads the localized texts of the persistence access from the Resources resources of this
 * assembly. Each text property asks the one shared ResourceManager for the entry of its own name.
 * The lookup uses the calling thread's UI culture at the time of the call, so the same property
 * can return different texts on threads with different cultures.
 */
namespace DraviTec.CoreEngine.PersistenceAccess.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The texts of the persistence access (service task names and states), read from its
    /// Resources resources.
    /// </summary>
    public static class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first read and kept in the static field, and every
                // later read reuses it.
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DraviTec.CoreEngine.PersistenceAccess.Resources.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        public static string Cycles
        {
            // GetString returns null when neither the current UI culture, nor its parent cultures,
            // nor the neutral resources hold an entry of this name.
            get { return ResourceManager.GetString("Cycles", CultureInfo.CurrentUICulture); }
        }

        public static string DaysAndCycles
        {
            get { return ResourceManager.GetString("DaysAndCycles", CultureInfo.CurrentUICulture); }
        }

        public static string HEPAFilterChange
        {
            get { return ResourceManager.GetString("HEPAFilterChange", CultureInfo.CurrentUICulture); }
        }

        public static string Overdue
        {
            get { return ResourceManager.GetString("Overdue", CultureInfo.CurrentUICulture); }
        }

        public static string PinchValveService
        {
            get { return ResourceManager.GetString("PinchValveService", CultureInfo.CurrentUICulture); }
        }

        public static string PipettorHeadService
        {
            get { return ResourceManager.GetString("PipettorHeadService", CultureInfo.CurrentUICulture); }
        }

        public static string VacuumFilterChange
        {
            get { return ResourceManager.GetString("VacuumFilterChange", CultureInfo.CurrentUICulture); }
        }

        public static string XAxis
        {
            get { return ResourceManager.GetString("XAxis", CultureInfo.CurrentUICulture); }
        }

        public static string YAxis
        {
            get { return ResourceManager.GetString("YAxis", CultureInfo.CurrentUICulture); }
        }

        public static string ZAxis
        {
            get { return ResourceManager.GetString("ZAxis", CultureInfo.CurrentUICulture); }
        }
    }
}
