using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Advanced
{
    /// <summary>
    /// Interface for the AdvancedWizardView.
    /// </summary>
    public interface IAdvancedWizardView : IView
    {
    }
}
