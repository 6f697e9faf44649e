namespace DraviTec.CoreApp.Infrastructure.ServiceControllers
{
    /// <summary>
    /// Texts of the service environment's tabs.
    /// </summary>
    public static class ServiceControllerResources
    {
        /// <summary>Gets the caption of the advanced tab.</summary>
        public static string AdvancedTab
        {
            get { return "Advanced"; }
        }
    }
}
