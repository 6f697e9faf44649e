/*
 * Builds the maintenance wizard through a Unity container, the way its tab does, and checks that a
 * user without the maintenance permission never sees pages 1 and 2 enabled. Engine, session and
 * dispatcher are RecordingProxy instances that answer calls by member name from their Answers
 * dictionaries. The service locator is pointed at the same container, so whatever is looked up
 * through it gets these registrations. The wizard is resolved, prepared and activated, and the
 * pages are checked both at that point and after an instrument status event reports Idle.
 */
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.HEPAFilter;
using DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance;
using DraviTec.CoreApp.CommonDialogs.Tests;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps;
using DraviTec.QCHTCorePlugins.Service.Dialogs.Maintenance.Steps.ReplaceVacuumFilter;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.Service.Tests
{
    /// <summary>
    /// The maintenance tab's wizard as the tab builds it (resolved, prepared, activated), with the
    /// types DraviTec.CoreApp.CommonDialogs and DraviTec.QCHTCorePlugins.Service register for it.
    /// </summary>
    public class MaintenanceWizardTests
    {
        [Fact]
        public void AUserWithoutMaintenanceUpdateKeepsTheMaintenancePagesDisabledWhenTheInstrumentTurnsIdle()
        {
            var session = new RecordingProxy<ISessionController>();
            // The session is active, so the permission answer is the only thing that can keep the
            // pages disabled.
            session.Answers["get_IsSessionActive"] = true;
            session.Answers["CurrentUserHasPermission"] = false;
            var robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
            robot.Answers["FetchConnectedInstrument"] = new Instrument { SerialNumber = "SN-1" };
            var dispatcher = new RecordingProxy<IDispatcher>();
            dispatcher.Answers["get_Thread"] = Thread.CurrentThread; // the status event reaches the wizard on this thread
            var eventAggregator = new EventAggregator();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            container.RegisterInstance(dispatcher.Proxy);
            container.RegisterInstance(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            container.RegisterFactory<IErrorDialogViewModel>(c => null); // names WPF's MessageBoxResult; shown on no path here
            container.RegisterInstance(robot.Proxy);
            container.RegisterInstance(new RecordingProxy<ICoreEngineMaintenanceProxy>().Proxy);
            container.RegisterInstance(session.Proxy);
            // The instrument starts Initialized, so the Idle event published later is a real
            // change of state.
            container.RegisterInstance<IGlobalVariableService>(new GlobalVariableService { InstrumentState = InstrumentState.Initialized });
            container.RegisterInstance<ILogAuditTrailMessageForSystemTestService>(new AuditTrail());
            // The maintenance and vacuum filter types are registered per interface; Unity builds a
            // new instance on each resolve because no lifetime is given.
            container.RegisterType<IRegularScheduleViewModel, RegularScheduleViewModel>();
            container.RegisterType<IHEPAFilterPageViewModel, HEPAFilterPageViewModel>();
            container.RegisterType<IHEPAFilterController, HEPAFilterController>();
            container.RegisterType<IReplaceVacuumFilterViewModel, ReplaceVacuumFilterViewModel>();
            container.RegisterType<IReplaceVacuumFilterController, ReplaceVacuumFilterController>();
            container.InjectMockViewType<RegularScheduleViewModel>();
            container.InjectMockViewType<HEPAFilterPageViewModel>();
            container.InjectMockViewType<ReplaceVacuumFilterViewModel>();
            container.InjectMockViewType<MaintenanceWizardViewModel>();
            // This is set before Resolve, so anything the wizard or its pages look up through the
            // locator while being built comes from this container.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));
            var wizard = container.Resolve<MaintenanceWizardViewModel>();
            // Prepare comes before Activate, in the tab's order; the pages exist once both have
            // run.
            wizard.Prepare(null, "PipetteVolumeTestLoadingSpinnerRegionName");
            wizard.Activate();
            // The page is already disabled before the event, so the later checks test that Idle
            // does not enable it.
            Assert.False(wizard.Pages[1].IsPageEnabled);

            // Publish runs synchronously, so the assertions below see the wizard's reaction.
            eventAggregator.GetEvent<InstrumentStatusEvent>().Publish(new InstrumentStatusEventArgs(InstrumentState.Idle));

            Assert.False(wizard.Pages[1].IsPageEnabled);
            // Only pages 1 and 2 are checked; page 0 is not asserted either way.
            Assert.False(wizard.Pages[2].IsPageEnabled);
        }
    }
}
