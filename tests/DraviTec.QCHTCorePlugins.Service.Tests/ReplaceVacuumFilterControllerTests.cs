/*
 * Runs the vacuum filter replacement state machine against a GlobalVariableService whose
 * InstrumentState the test changes between triggers, so each CheckInstrumentConnection depends on
 * the state at that moment. From Idle, the first check leads to InstrumentConnected. A second
 * check then goes to ReplacingVacuumFilter if the instrument is NotConnected, or to the final
 * InstrumentDisconnectError if it is still connected.
 */
using System.Linq;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter;
using Microsoft.Practices.Composite.Events;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Service.Tests
{
    public class ReplaceVacuumFilterControllerTests
    {
        private readonly AuditTrail auditTrail = new AuditTrail();
        /// <summary>
        /// The controller reads this same instance through the container, so changing it after
        /// construction changes what the next check sees.
        /// </summary>
        private readonly GlobalVariableService globals = new GlobalVariableService { InstrumentState = InstrumentState.Idle };

        private ReplaceVacuumFilterController StartWithInstrumentConnected()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<ILogAuditTrailMessageForSystemTestService>(auditTrail);
            container.RegisterInstance<IGlobalVariableService>(globals);
            var controller = new ReplaceVacuumFilterController(new EventAggregator(), new NullLogger(), container);

            // Every test starts here, and the helper fails the test at once if the first check
            // does not end in InstrumentConnected.
            controller.PerformTransition(ReplaceVacuumFilterTrigger.CheckInstrumentConnection);
            Assert.Equal(ReplaceVacuumFilterState.InstrumentConnected, controller.CurrentState);
            return controller;
        }

        [Fact]
        public void FilterIsReplacedOnceTheInstrumentIsDisconnected()
        {
            ReplaceVacuumFilterController controller = StartWithInstrumentConnected();

            globals.InstrumentState = InstrumentState.NotConnected;
            controller.PerformTransition(ReplaceVacuumFilterTrigger.CheckInstrumentConnection);
            Assert.Equal(ReplaceVacuumFilterState.ReplacingVacuumFilter, controller.CurrentState);
            // This trigger ends the replacement and moves the controller into Finished.
            controller.PerformTransition(ReplaceVacuumFilterTrigger.HEPAFilterReplacementComplete);

            Assert.True(controller.IsInFinalState);
            Assert.Equal(ReplaceVacuumFilterState.Finished, controller.HistoryPath.Last().State);
            // The full path from first check to finish leaves three audit messages.
            Assert.Equal(3, auditTrail.Messages.Count);
        }

        [Fact]
        public void AnInstrumentStillConnectedEndsInTheDisconnectError()
        {
            ReplaceVacuumFilterController controller = StartWithInstrumentConnected();

            controller.PerformTransition(ReplaceVacuumFilterTrigger.CheckInstrumentConnection);

            Assert.Equal(ReplaceVacuumFilterState.InstrumentDisconnectError, controller.CurrentState);
            Assert.True(controller.IsInFinalState);
            // The error state permits no triggers at all, so the only way out is a new controller.
            Assert.Empty(controller.PermittedTriggers);
        }
    }
}
