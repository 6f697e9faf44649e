namespace DraviTec.CoreApp.Infrastructure.Interfaces
{
    /// <summary>
    /// Keys of the permissions that give access to the settings pages.
    /// </summary>
    public static class AccessConstants
    {
        /// <summary>
        /// Permission to open the general settings page directly.
        /// </summary>
        public const string GeneralSettingsPermissionKey = "GeneralSettingsPermissionKey";
    }
}
