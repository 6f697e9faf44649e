namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager
{
    /// <summary>
    /// Names of the labware manager view model's properties, for change notification.
    /// </summary>
    internal static class PropertyName
    {
        public const string IsInvalid = "IsInvalid";
    }
}
