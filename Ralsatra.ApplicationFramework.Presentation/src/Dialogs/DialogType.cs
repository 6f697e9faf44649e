namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// The kind of a basic modal dialog; it selects the frame style and icon.
    /// </summary>
    public enum DialogType
    {
        ConfirmationDialog,
        ErrorDialog,
        InformationDialog,
        WarningDialog
    }
}
