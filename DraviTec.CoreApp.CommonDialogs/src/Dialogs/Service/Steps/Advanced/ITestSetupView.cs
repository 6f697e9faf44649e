using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the TestSetupView.
    /// </summary>
    public interface ITestSetupView : IView
    {
    }
}
