using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance
{
    /// <summary>
    /// Interface for the RegularScheduleViewModel.
    /// </summary>
    public interface IRegularScheduleViewModel : IFixedPageViewModel
    {
    }
}
