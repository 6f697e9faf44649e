using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.GlobalSetting
{
    /// <summary>
    /// The view of the global settings page, as it is registered in the container.
    /// </summary>
    public interface IGlobalSettingView : IView
    {
    }
}
