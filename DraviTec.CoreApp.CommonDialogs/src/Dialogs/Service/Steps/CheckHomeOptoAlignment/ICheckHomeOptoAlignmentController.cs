/*
 * Workflow controller typed by the home opto alignment state and trigger enums, also holding a
 * settable system check test result.
 */
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.CheckHomeOptoAlignment
{
  public interface ICheckHomeOptoAlignmentController : IWorkflowControllerBase<CheckHomeOptoAlignmentState, CheckHomeOptoAlignmentTrigger>
  {
    SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs { get; set; }
  }
}
