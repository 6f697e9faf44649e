namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// The action that asks the user about unsaved data; it selects the warning text.
    /// </summary>
    public enum UnsavedChangesCaller
    {
        Logout,
        Lock,
        Exit
    }
}
