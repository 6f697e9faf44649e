using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The kind of an entry in the file list of a file dialog.
    /// </summary>
    public enum ItemType
    {
        [EnumDisplayName("File_lbl", typeof(Labels))]
        File,

        [EnumDisplayName("Folder_lbl", typeof(Labels))]
        Folder
    }
}
