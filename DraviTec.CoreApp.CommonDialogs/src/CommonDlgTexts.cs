namespace DraviTec.CoreApp.CommonDialogs
{
    /// <summary>
    /// Display names of the common dialogs.
    /// </summary>
    public static class CommonDlgTexts
    {
        public static string DisplayName_RunMessageHelpDialog
        {
            get { return "Help"; }
        }
    }
}
