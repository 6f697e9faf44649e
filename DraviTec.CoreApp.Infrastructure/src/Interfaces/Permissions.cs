namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Names of the settings permissions checked with ISessionController.CurrentUserHasPermission.
    /// </summary>
    public static class Permissions
    {
        /// <summary>
        /// Permission to update the advanced settings.
        /// </summary>
        public const string AdvancedSettingsUpdatePermissionName = "AdvancedSettingsUpdatePermissionName";
    }
}
