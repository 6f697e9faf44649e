/*
 * Hosts a duplex monitoring service over TCP in process and checks that a message the service
 * pushes back through the client's callback channel is published on an EventAggregator the test
 * owns. AnsweringMonitoring answers each Subscribe by calling ReportNonContinuationMessage on the
 * caller's callback. The test first registers a BackgroundDispatcher and a NullLogger in a
 * process-wide service locator. It then opens the host and subscribes to
 * CoreEngineAsynchronousMessageEvent. It registers an InstanceContext wrapping a
 * CoreEngineCallback around that aggregator, and resolves the proxy that the infrastructure module
 * registers. It then waits, with a time limit, for the event.
 */
using System;
using System.ServiceModel;
using System.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Xunit;

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    /// <summary>The engine's monitoring as the test hosts it: a subscription is answered with a message.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AnsweringMonitoring : ICoreEngineMonitoringProxy
    {
        /// <summary>
        /// Runs inside the service call, so OperationContext.Current holds the caller's duplex
        /// channel. The reply is a warning StatusMessage that carries back the class the caller
        /// subscribed to, and the test asserts on both of these.
        /// </summary>
        public void Subscribe(MessageClass messageClass)
        {
            IMonitoringCallback callback = OperationContext.Current.GetCallbackChannel<IMonitoringCallback>();
            callback.ReportNonContinuationMessage(new StatusMessage { MessageClass = messageClass, IsWarningMessage = true });
        }

        /// <summary>
        /// The other operations do nothing or return fixed values, and the test calls none of them.
        /// </summary>
        public void Unsubscribe(MessageClass messageClass) { }
        public string GetCoreEngineVersion() { return "1.0"; }
        public bool GetIsSimulationMode() { return true; }

        /// <summary>
        /// The connection members of the contract are not used on the service side: the host only
        /// dispatches operations to this object, and the client's channel supplies its own State,
        /// events, Open and Close.
        /// </summary>
        public CommunicationState State { get { throw new NotSupportedException(); } }
        public event EventHandler Closed { add { } remove { } }
        public event EventHandler Closing { add { } remove { } }
        public event EventHandler Faulted { add { } remove { } }
        public event EventHandler Opened { add { } remove { } }
        public event EventHandler Opening { add { } remove { } }
        public void Abort() { throw new NotSupportedException(); }
        public void Close() { throw new NotSupportedException(); }
        public void Close(TimeSpan timeout) { throw new NotSupportedException(); }
        public IAsyncResult BeginClose(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndClose(IAsyncResult result) { throw new NotSupportedException(); }
        public void Open() { throw new NotSupportedException(); }
        public void Open(TimeSpan timeout) { throw new NotSupportedException(); }
        public IAsyncResult BeginOpen(AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public IAsyncResult BeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
        public void EndOpen(IAsyncResult result) { throw new NotSupportedException(); }
    }

    public class CoreEngineMonitoringTests
    {
        [Fact]
        public void EngineMessagesReachTheApplicationsEventAggregator()
        {
            // The locator provider is static, so setting it here affects any later code in the
            // process that resolves through ServiceLocator, until another test replaces it.
            IUnityContainer locatorContainer = new UnityContainer();
            locatorContainer.RegisterInstance<IDispatcher>(new BackgroundDispatcher());
            locatorContainer.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            UnityServiceLocator locator = new UnityServiceLocator(locatorContainer);
            ServiceLocator.SetLocatorProvider(() => locator);

            // InstanceContextMode.Single lets the host be built on this existing object.
            // ConcurrencyMode.Multiple allows the service to call back into the client while
            // Subscribe is still running.
            using (ServiceHost host = new ServiceHost(new AnsweringMonitoring()))
            {
                // SecurityMode.None leaves the TCP binding without authentication. The proxy
                // resolved below has to reach this address, or no message arrives and the wait
                // times out.
                host.AddServiceEndpoint(typeof(ICoreEngineMonitoringProxy), new NetTcpBinding(SecurityMode.None), "net.tcp://127.0.0.1:18742/DraviTecCoreEngine/Monitoring");
                host.Open();

                EventAggregator eventAggregator = new EventAggregator();
                StatusMessage received = null;
                // The handler runs on another thread, so the test blocks on this event instead of
                // reading received straight away.
                ManualResetEvent arrived = new ManualResetEvent(false);
                // Passing true keeps a strong reference to the lambda, so it cannot be collected
                // before the message comes in. The null filter lets every event through.
                eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(args => { received = args.Message; arrived.Set(); }, ThreadOption.UIThread, true, null);

                IUnityContainer container = new UnityContainer();
                new CoreAppInfrastructureModule(container).Initialize();
                // Registered before the proxy is resolved, so the callback wrapping this test's
                // aggregator is already in the container when the duplex proxy is built.
                container.RegisterInstance(new InstanceContext(new CoreEngineCallback(eventAggregator)));
                ICoreEngineMonitoringProxy proxy = container.Resolve<ICoreEngineMonitoringProxy>();
                proxy.Subscribe(MessageClass.Information);

                // The wait is bounded at ten seconds. If it times out, received is still null and
                // the next assertion would not be meaningful.
                Assert.True(arrived.WaitOne(10000));
                Assert.True(received.IsWarningMessage);
                Assert.Equal(MessageClass.Information, received.MessageClass);

                // Mono's duplex TCP channel completes no graceful close (Close waits out its
                // one-minute timeout), so the test ends the connection by aborting it.
                proxy.Abort();
                // The host is aborted as well, for the same reason given above for the proxy.
                host.Abort();
            }
        }
    }
}
