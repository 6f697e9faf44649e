using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
    /// <summary>
    /// Interface for the CheckHomeOptoAlignmentPageView.
    /// </summary>
    public interface ICheckHomeOptoAlignmentPageView : IView
    {
    }
}
