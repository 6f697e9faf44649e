/*
 * Workflow controller typed by the step loss state and trigger enums, exposing a settable system
 * check test result.
 */
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckStepLoss
{
  public interface ICheckStepLossController : IWorkflowControllerBase<CheckStepLossState, CheckStepLossTrigger>
  {
    SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs { get; set; }
  }
}
