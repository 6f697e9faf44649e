using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the GeneralView.
    /// </summary>
    public interface IGeneralView : IView
    {
    }
}
