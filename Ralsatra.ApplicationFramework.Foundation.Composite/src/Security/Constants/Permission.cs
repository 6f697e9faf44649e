namespace Ralsatra.ApplicationFramework.Foundation.Composite.Security.Constants
{
    /// <summary>
    /// Names of the permissions checked with ISessionController.CurrentUserHasPermission.
    /// </summary>
    public static class Permission
    {
        /// <summary>
        /// Permission to update the maintenance records.
        /// </summary>
        public const string Maintenance_Update = "Maintenance_Update";
    }
}
