using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog
{
    /// <summary>
    /// Interface for the RunProgressView.
    /// </summary>
    public interface IRunProgressView : IView
    {
    }
}
