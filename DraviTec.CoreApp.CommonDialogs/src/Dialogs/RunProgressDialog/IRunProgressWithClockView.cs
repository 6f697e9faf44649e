using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    /// <summary>
    /// Interface for the RunProgressWithClockView.
    /// </summary>
    public interface IRunProgressWithClockView : IView
    {
    }
}
