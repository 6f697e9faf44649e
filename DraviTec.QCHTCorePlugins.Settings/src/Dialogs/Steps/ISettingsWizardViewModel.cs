using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps
{
    /// <summary>
    /// The settings wizard of the plug-in: the global and the advanced settings pages.
    /// </summary>
    public interface ISettingsWizardViewModel : IPluginViewModel, IViewModel
    {
    }
}
