using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps
{
    /// <summary>
    /// The view of the settings wizard, as it is registered in the container.
    /// </summary>
    public interface ISettingsWizardView : IView
    {
    }
}
