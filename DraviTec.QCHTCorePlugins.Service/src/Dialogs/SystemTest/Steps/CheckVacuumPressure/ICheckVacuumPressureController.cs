/*
 * Ties the vacuum pressure check controller to its state and trigger enums.
 */
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Interfaces;

namespace DraviTec.QCHTCorePlugins.Service.Dialogs.SystemTest.Steps.CheckVacuumPressure
{
    public interface ICheckVacuumPressureController : IWorkflowControllerBase<CheckVacuumPressureState, CheckVacuumPressureTrigger>
    {
        /// <summary>
        /// Has a public setter, so callers can replace the result as well as read it.
        /// </summary>
        SystemCheckTestResultEventArgs SystemCheckTestResultEventArgs { get; set; }
    }
}
