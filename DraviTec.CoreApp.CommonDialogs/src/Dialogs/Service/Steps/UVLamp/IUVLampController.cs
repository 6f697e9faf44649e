using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.UVLamp
{
    /// <summary>
    /// State machine controller for the UVLamp workflow.
    /// </summary>
    public interface IUVLampController : IWorkflowControllerBase<UVLampState, UVLampTrigger>
    {
    }
}
