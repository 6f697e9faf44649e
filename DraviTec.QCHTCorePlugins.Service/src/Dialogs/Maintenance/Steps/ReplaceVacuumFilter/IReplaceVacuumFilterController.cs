using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter
{
    /// <summary>
    /// Controller for the vacuum filter replacement workflow.
    /// </summary>
    public interface IReplaceVacuumFilterController : IWorkflowControllerBase<ReplaceVacuumFilterState, ReplaceVacuumFilterTrigger>
    {
    }
}
