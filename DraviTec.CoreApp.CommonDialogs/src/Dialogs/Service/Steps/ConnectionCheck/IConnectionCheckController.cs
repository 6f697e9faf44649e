using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.ConnectionCheck
{
    /// <summary>
    /// State machine controller for the ConnectionCheck workflow.
    /// </summary>
    public interface IConnectionCheckController : IWorkflowControllerBase<ConnectionCheckState, ConnectionCheckTrigger>
    {
    }
}
