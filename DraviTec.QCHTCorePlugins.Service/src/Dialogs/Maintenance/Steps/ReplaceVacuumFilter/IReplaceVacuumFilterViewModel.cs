using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// Interface for the ReplaceVacuumFilterViewModel.
    /// </summary>
    public interface IReplaceVacuumFilterViewModel : IFixedPageViewModel
    {
    }
}
