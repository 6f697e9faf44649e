namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// The buttons of a confirmation dialog.
    /// </summary>
    public enum ConfirmationDialogType
    {
        OkCancel,
        YesNo
    }
}
