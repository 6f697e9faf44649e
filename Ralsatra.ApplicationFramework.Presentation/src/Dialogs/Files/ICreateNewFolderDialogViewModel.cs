using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs.Files
{
    /// <summary>
    /// The dialog that asks for the name of a new folder and creates it.
    /// </summary>
    public interface ICreateNewFolderDialogViewModel : IViewModel
    {
        /// <summary>The path of the folder created, after OK.</summary>
        string CreatedFolderPath { get; }

        MessageBoxResult ShowDialog(string parentPath);
    }
}
