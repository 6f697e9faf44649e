using Ralsatra.ApplicationFramework.Foundation.Composite.Events;

namespace Ralsatra.ApplicationFramework.Presentation.Events
{
    /// <summary>
    /// Is called when file or folder path is selected in save/open/import dialog
    /// </summary>
    public class ValidateFileDialogSelectedPathEvent : EventAggregatorEventBase<ValidateFileDialogSelectedPathEventArgs>
    {
    }
}
