/*
 * Builds the calibration wizard in a Unity container whose engine, session, dialog and page
 * dependencies are fakes, then drives it through preparation, the tip-rack page and that page's
 * calibrate and save commands. The constructor registers everything before any test resolves
 * anything, and it points the global service locator at the same container. Engine<T> wraps the
 * calibration contract so that tests can read back the string arguments of each call, and its
 * canned tip-rack answer depends on the socket last asked for. CalibrateAndSaveTheFirstRack runs
 * the wizard steps in order and counts busy-dialog events; two tests share it with different save
 * answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Model;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Environments;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.ApplicationFramework.TestSupport.Utility;
using Ralsatra.GalteLin.Model;
using Unity;
using Xunit;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Tests
{
    using DraviTec.CoreApp.Configuration.Tests;

    /// <summary>
    /// The calibration wizard as the calibration tab prepares it, with its volume and tip-rack
    /// pages (the labware page, another part's, stands in) and the engine's contracts as fakes.
    /// </summary>
    public class CalibrationWizardTests
    {
        /// <summary>
        /// Each test class instance gets its own container, so the singleton tip-rack page and the
        /// recorded calls do not carry over between tests.
        /// </summary>
        private readonly IUnityContainer container = new UnityContainer();
        private readonly IEventAggregator events = new EventAggregator();
        /// <summary>
        /// Its Proxy is registered as ICoreEngineCalibrationProxy, so every calibration call the
        /// wizard makes is recorded here and answered from Answers.
        /// </summary>
        private readonly Engine<ICoreEngineCalibrationProxy> calibration = new Engine<ICoreEngineCalibrationProxy>();
        /// <summary>
        /// The pipettor view factory fills this list in resolution order, so index 0 is the first
        /// view the tip-rack page obtained.
        /// </summary>
        private readonly List<ServiceFake<IPipettorPositionViewModel>> pipettorViews = new List<ServiceFake<IPipettorPositionViewModel>>();

        public CalibrationWizardTests()
        {
            container.RegisterInstance<IRalsatraLoggerFacade>(new ConsoleLogger());
            container.RegisterInstance(events);
            container.RegisterInstance<IDispatcher>(new InlineDispatcher());
            container.RegisterInstance(calibration.Proxy);
            foreach (var fake in new object[]
            {
                new ServiceFake<ICoreEngineRunControlProxy>(), new ServiceFake<ICoreEngineMaintenanceProxy>(), new ServiceFake<ICoreEngineMonitoringProxy>(),
                new ServiceFake<IWaitCursorEndpoint>(), new ServiceFake<IBusyDialogViewModel>(), new ServiceFake<IMostRecentlyUsedService>(),
            })
            {
                // The fakes sit in an object array, so each one's contract and proxy are read
                // through reflection; one loop then registers fakes of different generic types.
                Type contract = fake.GetType().GetGenericArguments()[0];
                container.RegisterInstance(contract, fake.GetType().GetProperty("Proxy").GetValue(fake));
            }

            // The message dialogs name WPF's MessageBoxResult: none is shown on these paths.
            container.RegisterFactory<IErrorDialogViewModel>(c => null);
            container.RegisterFactory<IInformationDialogViewModel>(c => null);
            container.RegisterFactory<IConfirmationDialogViewModel>(c => null);

            var robot = new ServiceFake<ICoreEngineRobotAccessProxy>();
            // The robot contract reports a connected instrument in the Initialised state.
            robot.Answers["FetchConnectedInstrument"] = () => new DraviTec.Common.Infrastructure.Instrument { InstrumentState = InstrumentState.Initialised };
            container.RegisterInstance(robot.Proxy);
            var labware = new ServiceFake<ICoreEngineLabwareManagementProxy>();
            labware.Answers["IsLabwareAvailable"] = () => true;
            container.RegisterInstance(labware.Proxy);
            var session = new ServiceFake<ISessionController>();
            // Answers are keyed by method name, so the session properties are answered under their
            // getter names get_IsSessionActive and get_CurrentSession.
            var technician = new Session(new UserInfo("tech", DateTime.Now, true), new ApplicationMode("Standard", "Standard"));
            session.Answers["get_IsSessionActive"] = () => true;
            session.Answers["get_CurrentSession"] = () => technician;
            container.RegisterInstance(session.Proxy);
            var labwarePage = new ServiceFake<ILabwareForQIACubeViewModel>();
            container.RegisterInstance(labwarePage.Proxy);
            // Each resolve makes a fresh view that can be activated and deactivated, and records
            // it. The last test uses these records to check which view the page switched on and
            // which it switched off.
            container.RegisterFactory<IPipettorPositionViewModel>(c =>
            {
                var view = new ServiceFake<IPipettorPositionViewModel>();
                view.Answers["get_CanActivate"] = () => true;
                view.Answers["get_CanDeactivate"] = () => true;
                pipettorViews.Add(view);
                return view.Proxy;
            });
            container.RegisterType<IVolumeViewModel, VolumeViewModel>();
            // The container-controlled lifetime makes the tip-rack page a singleton, so the
            // instance in the wizard's Pages is the same one the tests resolve and drive.
            container.RegisterType<ITipRacksForQIACubeViewModel, TipRacksForQIACubeViewModel>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.InjectMockViewType<VolumeViewModel>();
            container.InjectMockViewType<TipRacksForQIACubeViewModel>();
            container.InjectMockViewType<CalibrationWizardViewModel>();
            // Code that resolves through the global service locator gets the same registrations as
            // constructor injection.
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));

            // Preparation is answered with a volume calibration holding a single value, and with a
            // volume calibration status of true.
            var volume = new VolumeCalibration { Id = 3, CalibratedInstrumentId = 7 };
            volume.VolumeCalibrationValues.Add(new VolumeCalibrationValue { TargetVolume = 10, PValue = 1.0 });
            calibration.Answers["GetCurrentVolumeCalibration"] = () => volume;
            calibration.Answers["VolumeCalibrationStatus"] = () => true;
            // The answer depends on the socket of the latest request: A1 gives TR50 and any other
            // socket gives TR200. Engine.Invoke records a call before answering it, so Last
            // already sees the current request's socket.
            calibration.Answers["GetTipRackForTipRackCalibration"] = () => new TipRack { TipRackId = calibration.Last("GetTipRackForTipRackCalibration") == "A1" ? "TR50" : "TR200" };
        }

        [Fact]
        public void TheCalibrationWizardPreparesWithItsTipRackPageOnTheEngineTipRackSockets()
        {
            var wizard = container.Resolve<CalibrationWizardViewModel>();

            wizard.Prepare(null);

            Assert.Contains(container.Resolve<ITipRacksForQIACubeViewModel>(), wizard.Pages);
            // Preparation asks for the calibration status of exactly A1 and then A2, the two
            // tip-rack sockets, in that order.
            Assert.Equal(new[] { "A1", "A2" }, calibration.Arguments("TipRackCalibrationStatus"));
        }

        /// <summary>
        /// In the configuration environment, as the environment selector names it, Perform
        /// Calibration moves to the selected rack's socket and Save stores it there.
        /// </summary>
        [Fact]
        public void TipRackCalibrationCalibratesAndSavesTheSelectedRack()
        {
            var tipRacks = CalibrateAndSaveTheFirstRack();

            // Perform Calibration moved to A1 only, the socket of the first rack.
            Assert.Equal(new[] { "A1" }, calibration.Arguments("MoveToSocket"));
            // Index 1 is the save's second argument, and it must be TR50, the rack the answer
            // above gives for socket A1.
            Assert.Equal("TR50", calibration.Arguments("SaveOrUpdateTipRackCalibration", 1).Single());
            // A successful save marks the first socket as loaded.
            Assert.True(tipRacks.Worktable.Sockets[0].IsLoaded);
        }

        /// <summary>
        /// A save the engine cannot be reached for stores nothing: the rack is not calibrated and
        /// its pickup cannot be tested. (The error dialog, which names WPF's MessageBoxResult, is
        /// not shown here.)
        /// </summary>
        [Fact]
        public void ASaveTheEngineCannotBeReachedForLeavesTheRackUncalibrated()
        {
            // Every save now throws, as a lost connection to the engine would.
            calibration.Answers["SaveOrUpdateTipRackCalibration"] = () => { throw new CommunicationException(); };

            var tipRacks = CalibrateAndSaveTheFirstRack();

            // After the failed save, the socket stays unloaded and the pickup test stays disabled.
            Assert.False(tipRacks.Worktable.Sockets[0].IsLoaded);
            Assert.False(tipRacks.TestTipPickupCommand.CanExecute(EmptyCommandArgument.Empty));
        }

        /// <summary>
        /// Perform Calibration and Save on the first rack, in the configuration environment; returns
        /// once both have ended (each closes the busy dialog).
        /// </summary>
        private TipRacksForQIACubeViewModel CalibrateAndSaveTheFirstRack()
        {
            // Interlocked is used because the busy-dialog event may be published from a worker
            // thread while this thread spins on the count.
            int ended = 0;
            events.GetEvent<ShowBusyDialogEvent>().Subscribe(args => Interlocked.Increment(ref ended), ThreadOption.PublisherThread, true, null);
            var wizard = container.Resolve<CalibrationWizardViewModel>();
            wizard.Prepare(null);
            var tipRacks = (TipRacksForQIACubeViewModel)container.Resolve<ITipRacksForQIACubeViewModel>();
            // Registering a scheme that is already known throws, and the registration lasts for
            // the rest of the process, so it is made only once across tests.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }

            var environments = new EnvironmentRegistry();
            new EnvironmentConfigurationProvider(environments, events).ConfigureBasicEnvironments();
            // The calibration check event takes the environment's display name, so the name is
            // looked up through the key Config.
            string configuration = environments.RegisteredEnvironments.Single(e => e.EnvironmentKey == "Config").DisplayName;
            events.GetEvent<CheckCalibrationForCurrentEnvironmentEvent>().Publish(new CheckCalibrationForCurrentEnvironmentEventArgs(configuration));
            // Next moves the wizard to the tip-rack page. Activate and ViewLoaded are then called
            // by hand, as the view would call them.
            wizard.NextCommand.Execute(EmptyCommandArgument.Empty);
            tipRacks.Activate();
            tipRacks.ViewLoaded();

            events.GetEvent<PerformCalibrationClickEvent>().Publish(new PerformCalibrationClickEventArgs());
            // Save starts only after calibration has closed its busy dialog, which keeps the two
            // operations in order. Each wait allows 5000 ms.
            Assert.True(SpinWait.SpinUntil(() => ended == 1, 5000));
            tipRacks.SaveXYPositionCommand.Execute(EmptyCommandArgument.Empty);
            Assert.True(SpinWait.SpinUntil(() => ended == 2, 5000));
            return tipRacks;
        }

        /// <summary>
        /// The wizard's Next selects the second rack on the page's worktable. The page's handler of
        /// that choice asks about an unsaved position with WPF's MessageBoxResult, so Mono runs
        /// none of it: that the page hears the choice is read from its worktable's listeners, and
        /// the switch of the pipettor view it makes runs on its own.
        /// </summary>
        [Fact]
        public void ThePageHearsTheSecondRackChosenAndShowsItsOwnPipettorView()
        {
            var tipRacks = (TipRacksForQIACubeViewModel)container.Resolve<ITipRacksForQIACubeViewModel>();
            tipRacks.Prepare(null);
            tipRacks.Activate();
            tipRacks.ViewLoaded();

            // PropertyChanged is a field-like event declared on PropertyChangedBase, so its
            // delegate is read from that base type's non-public field of the same name.
            var listeners = (Delegate)typeof(PropertyChangedBase).GetField("PropertyChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tipRacks.Worktable);
            Assert.Contains(listeners.GetInvocationList(), listener => listener.Target == tipRacks);
            // The page's reaction to choosing the second sorted socket is called directly, as the
            // wizard's Next would trigger it.
            typeof(TipRacksForQIACubeViewModel).GetMethod("CheckSocketName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tipRacks, new object[] { tipRacks.SortedSockets[1] });
            Assert.Equal(SocketName.A2, tipRacks.SortedSockets[1].SocketName.Single());
            // The first view was activated and then deactivated in that order when the second
            // socket's view took over, and the second view was activated.
            Assert.Equal(new[] { "Activate", "Deactivate" }, pipettorViews[0].Calls.Where(c => c == "Activate" || c == "Deactivate"));
            Assert.Contains("Activate", pipettorViews[1].Calls);
        }

        /// <summary>An engine contract that also keeps the arguments of each call.</summary>
        private class Engine<T> : ServiceFake<T> where T : class
        {
            /// <summary>
            /// The list is locked on every access because calls may arrive on worker threads while
            /// a test reads them.
            /// </summary>
            private readonly List<Tuple<string, object[]>> calls = new List<Tuple<string, object[]>>();

            public List<string> Arguments(string method, int index = 0)
            {
                lock (calls)
                {
                    // The argument at index is cast to string, so only string arguments can be
                    // read. The list returned is a copy taken under the lock.
                    return calls.Where(c => c.Item1 == method).Select(c => (string)c.Item2[index]).ToList();
                }
            }

            public string Last(string method)
            {
                // This throws if the method has not been called yet.
                return Arguments(method).Last();
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                lock (calls)
                {
                    // The call is recorded before the base answers it, so an answer delegate can
                    // read its own call through Last.
                    calls.Add(Tuple.Create(call.MethodName, call.Args));
                }

                return base.Invoke(msg);
            }
        }
    }
}
