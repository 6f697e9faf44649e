using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Settings
{
    /// <summary>
    /// Interface for the PrinterDialogView.
    /// </summary>
    public interface IPrinterDialogView : IView
    {
    }
}
