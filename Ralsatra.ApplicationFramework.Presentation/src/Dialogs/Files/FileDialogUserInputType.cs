namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// How the user submitted a file dialog: through the list selection (key or button),
    /// by a mouse double-click on the list, or without saying (the focus decides).
    /// </summary>
    public enum FileDialogUserInputType
    {
        None,
        Selection,
        ByMouse
    }
}
