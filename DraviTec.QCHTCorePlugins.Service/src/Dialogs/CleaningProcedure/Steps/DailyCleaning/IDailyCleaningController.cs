/*
 * Ties the daily cleaning controller to its state and trigger enums and adds a read-only
 * DecontaminationTime.
 */
using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.CleaningProcedure.Steps.DailyCleaning
{
    public interface IDailyCleaningController : IWorkflowControllerBase<DailyCleaningState, DailyCleaningTrigger>
    {
        int DecontaminationTime { get; }
    }
}
