using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.QCHTCorePlugins.Settings.Dialogs.Steps.Advanced
{
    /// <summary>
    /// The view of the advanced settings page, as it is registered in the container.
    /// </summary>
    public interface IAdvancedView : IView
    {
    }
}
