namespace DraviTec.CoreApp.Configuration
{
    /// <summary>
    /// The permissions the configuration tabs check; each permission's name is its key.
    /// </summary>
    public enum RalsatraPermission
    {
        CalibrationConfigurationTabAccess,
        InstallationRecordsInstallInstrument
    }

    /// <summary>
    /// Permission keys of the labware manager tab.
    /// </summary>
    public static class SecuredPermissions
    {
        public const string ViewLabwareManagerTabPermission = "ViewLabwareManagerTabPermission";
    }
}
