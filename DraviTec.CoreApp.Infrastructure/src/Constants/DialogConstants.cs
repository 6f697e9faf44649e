namespace DraviTec.CoreApp.Infrastructure.Constants.Dialog
{
    /// <summary>
    /// Constants of the file dialogs.
    /// </summary>
    public static class DialogConstants
    {
        /// <summary>The pattern of the file type filter that shows all files.</summary>
        public const string AllFiles = "*.*";
    }
}
