using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.CleaningAfterRun
{
    /// <summary>
    /// Controller for the cleaning-after-run workflow.
    /// </summary>
    public interface ICleaningAfterRunController : IWorkflowControllerBase<CleaningAfterRunState, CleaningAfterRunTrigger>
    {
    }
}
