using Ralsatra.ApplicationFramework.Presentation.MVVM;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance
{
    /// <summary>
    /// Interface for the RegularScheduleView.
    /// </summary>
    public interface IRegularScheduleView : IView
    {
    }
}
