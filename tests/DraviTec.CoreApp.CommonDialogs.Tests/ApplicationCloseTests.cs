using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.ObjectModel;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Services;
using Microsoft.Practices.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.TestSupport.Mocks;
using Unity;
using Xunit;
using MessageKeys = DraviTec.Common.ObjectModel.Resources.Messages.MessageKeys;

namespace DraviTec.CoreApp.CommonDialogs.Tests
{
    public class ApplicationCloseTests
    {
        /// <summary>
        /// Closing with the robot initialised waits, after DoSafeShutdown, for the message the
        /// engine's safe shutdown ends with: the close subscribes the monitoring proxy to the class
        /// the engine reports it in, and the engine's callback hands it on as the
        /// ApplicationCloseEvent the close waits for. (File > Exit's checks and the close on the
        /// event, EndApplication, name WPF's MessageBoxResult, so the UV lamp's close, which waits
        /// in the same way, is run here, and the event is taken on an aggregator of the test's.)
        /// </summary>
        [Fact]
        public void TheSafeShutdownWaitsForTheMessageTheEngineEndsItWith()
        {
            var monitoring = new RecordingProxy<ICoreEngineMonitoringProxy>();
            var robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
            IUnityContainer container = EngineRunning(monitoring, robot);
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));

            CloseBehavior(container).ApplicationCloseOfUVLamp();

            // As the engine's safe shutdown reports its end (RobotControlManager.DoWork).
            var shutdownComplete = new StatusMessage(MessageClass.Information, false, MessageKeys.CoreEngine_ShutdownComplete.Id);
            Assert.Contains("DoSafeShutdown", robot.Calls);
            Assert.Contains(shutdownComplete.MessageClass, monitoring.Arguments.Where((args, i) => monitoring.Calls[i] == "Subscribe").Select(args => args[0]));

            var events = new EventAggregator();
            ApplicationCloseEventArgs close = null;
            events.GetEvent<ApplicationCloseEvent>().Subscribe(args => close = args, true);
            new CoreEngineCallback(events).ReportNonContinuationMessage(shutdownComplete);
            Assert.NotNull(close);
            Assert.Equal(MessageKeys.CoreEngine_ShutdownComplete.Id, close.Message.Message.MessageId);
        }

        /// <summary>
        /// When the engine's monitoring cannot be subscribed for its shutdown message (a
        /// communication failure), the UV lamp's close does not wait for it: it closes the
        /// application at once, as File > Exit does on the same failure.
        /// </summary>
        [Fact]
        public void TheUVLampsCloseClosesAtOnceWhenTheShutdownMessageCannotBeSubscribed()
        {
            var monitoring = new RecordingProxy<ICoreEngineMonitoringProxy>();
            monitoring.Throws["Subscribe"] = new CommunicationException();
            var robot = new RecordingProxy<ICoreEngineRobotAccessProxy>();
            var applicationManager = new RecordingProxy<IApplicationManager>();
            IUnityContainer container = EngineRunning(monitoring, robot);
            container.RegisterInstance<IApplicationManager>(applicationManager.Proxy);
            ServiceLocator.SetLocatorProvider(() => new ServiceLocatorMock(container));

            CloseBehavior(container).ApplicationCloseOfUVLamp();

            Assert.Contains("Subscribe", monitoring.Calls);
            Assert.DoesNotContain("DoSafeShutdown", robot.Calls);
            Assert.Equal(new[] { "CloseApplication" }, applicationManager.Calls);
        }

        /// <summary>
        /// A container with the engine running and the test's proxies of its monitoring and robot.
        /// </summary>
        private static IUnityContainer EngineRunning(RecordingProxy<ICoreEngineMonitoringProxy> monitoring, RecordingProxy<ICoreEngineRobotAccessProxy> robot)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            var dispatcher = new RecordingProxy<IDispatcher>();
            dispatcher.Answers["get_Thread"] = Thread.CurrentThread;
            container.RegisterInstance<IDispatcher>(dispatcher.Proxy);
            container.RegisterInstance<ICoreEngineStatusCheckService>(new EngineStatus { IsCoreEngineRunning = true });
            container.RegisterInstance<IBusyDialogViewModel>(new RecordingProxy<IBusyDialogViewModel>().Proxy);
            container.RegisterInstance<ICoreEngineMonitoringProxy>(monitoring.Proxy);
            container.RegisterInstance<ICoreEngineRobotAccessProxy>(robot.Proxy);
            return container;
        }

        /// <summary>
        /// The close behaviour on the test's container (the class keeps the container of its first
        /// instance for all later ones).
        /// </summary>
        private static ApplicationCloseBehavior CloseBehavior(IUnityContainer container)
        {
            typeof(ApplicationCloseBehavior).GetField("_container", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, container);
            return new ApplicationCloseBehavior();
        }
    }
}
