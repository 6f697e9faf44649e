using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CyclePipettorHead
{
    /// <summary>
    /// State machine controller for the CyclePipettorHead workflow.
    /// </summary>
    public interface ICyclePipettorHeadController : IWorkflowControllerBase<CyclePipettorHeadState, CyclePipettorHeadTrigger>
    {
    }
}
