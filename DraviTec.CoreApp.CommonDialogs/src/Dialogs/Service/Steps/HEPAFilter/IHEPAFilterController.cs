using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter
{
    /// <summary>
    /// State machine controller for the HEPAFilter workflow.
    /// </summary>
    public interface IHEPAFilterController : IWorkflowControllerBase<HEPAFilterState, HEPAFilterTrigger>
    {
    }
}
