using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest
{
    /// <summary>
    /// Interface for the SystemCheckWizardView.
    /// </summary>
    public interface ISystemCheckWizardView : IView
    {
    }
}
