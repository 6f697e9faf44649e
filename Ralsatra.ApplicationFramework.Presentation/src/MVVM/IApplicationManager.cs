using System.Collections.Generic;
using Ralsatra.ApplicationFramework.Internationalization;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Closes the application and answers what stands in the way of closing it.
    /// </summary>
    public interface IApplicationManager
    {
        void CloseApplication();

        void CloseApplication(bool showConfirmationDialog);

        void CloseApplication(bool showConfirmationDialog, RalsatraMessageBase message);

        List<string> GetUnsavedDialogs();

        bool IsRunInProgress();
    }
}
