namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    using CommonServiceLocator;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;

    /// <summary>
    /// The application's session as the maintenance pages ask it.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Whether a session is active and its user has the permission.
        /// </summary>
        /// <param name="permission">The name of the permission.</param>
        /// <returns>True if the current user has the permission.</returns>
        public static bool HasPermission(string permission)
        {
            ISessionController sessionController = ServiceLocator.Current.GetInstance<ISessionController>();
            return sessionController.IsSessionActive && sessionController.CurrentUserHasPermission(permission);
        }
    }

    /// <summary>
    /// Names of the permissions the maintenance pages check.
    /// </summary>
    public static class Permission
    {
        public static class Services
        {
            /// <summary>Permission to execute maintenance tasks.</summary>
            public const string Maintenance_Execute = "Maintenance_Execute";
        }
    }
}
