using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Advanced
{
    /// <summary>
    /// Interface for the StressTestsView.
    /// </summary>
    public interface IStressTestsView : IView
    {
    }
}
