using System.Collections.Generic;
using System.Windows;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace Ralsatra.ApplicationFramework.Presentation.Dialogs
{
    /// <summary>
    /// A modal dialog that lists the dialogs with unsaved data.
    /// </summary>
    public interface IUnsavedDataViewModel : IViewModel
    {
        MessageBoxResult ShowDialog(List<string> unsavedChanges, UnsavedChangesCaller unsavedChangesAccessedFrom);
    }
}
