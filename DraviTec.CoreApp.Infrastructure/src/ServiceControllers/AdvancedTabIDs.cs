namespace DraviTec.CoreApp.Infrastructure.ServiceControllers
{
    /// <summary>
    /// Names used by the advanced tab of the service environment.
    /// </summary>
    public static class AdvancedTabIDs
    {
        /// <summary>The region the advanced wizard of the service plug-in is shown in.</summary>
        public const string AdvancedViewId = "AdvancedTab";
    }
}
