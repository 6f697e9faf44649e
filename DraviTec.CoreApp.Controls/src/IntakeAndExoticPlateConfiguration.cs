namespace DraviTec.CoreApp.Controls
{
    using System.Configuration;

    /// <summary>
    /// The configuration section of the intake and exotic plates, loaded once from the
    /// application configuration.
    /// </summary>
    public static class IntakeAndExoticPlateConfiguration
    {
        private static readonly object SyncRoot = new object();
        private static bool loaded;

        private static object plateConfigSection;

        /// <summary>
        /// Loads the IntakeAndExoticPlateConfiguration section on the first call; later calls keep
        /// what was loaded.
        /// </summary>
        public static void LoadPlateConfigSection()
        {
            lock (SyncRoot)
            {
                if (!loaded)
                {
                    plateConfigSection = ConfigurationManager.GetSection("IntakeAndExoticPlateConfiguration");
                    loaded = true;
                }
            }
        }
    }
}
