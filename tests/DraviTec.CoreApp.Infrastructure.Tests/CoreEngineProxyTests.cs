using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Windows.Threading;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Microsoft.Practices.Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Unity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTec.CoreApp.Infrastructure.Tests
{
    /// <summary>The engine's run control as the test hosts it: it records the calls it gets.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class RecordingRunControl : ICoreEngineRunControlProxy
    {
        /// <summary>
        /// A public field, so that Interlocked can update it by reference. It goes up by one for
        /// each StopRun the host delivers.
        /// </summary>
        public int StopRunCalls;

        public void UpdateWorkTableWithCalibrationItem(CalibrationWorkList calibrationWorkListItem) { }
        public WorktableSetup GetWorktableSetupFromLastRun() { return null; }
        /// <summary>
        /// Incremented with Interlocked because the host may dispatch the call on a thread other
        /// than the one the test reads from.
        /// </summary>
        public void StopRun() { Interlocked.Increment(ref this.StopRunCalls); }
        public void PauseRun() { }
        public void ResumeRun() { }
        public void UpdateWorkTableWithSocket(WorktableSocket workTableSocket) { }
        public void UpdateWorkTableWithSocketList(List<WorktableSocket> workTableSocketList) { }

        // The contract's connection members belong to the client's channel, not to the service.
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

    /// <summary>
    /// Accepts every logging call and reports logging as disabled for every level and category. The
    /// other test classes in this namespace use it too.
    /// </summary>
    internal class NullLogger : IRalsatraLoggerFacade
    {
        public void Log(RalsatraLogLevel level, RalsatraLogCategory category, Ralsatra.ApplicationFramework.Internationalization.RalsatraMessageBase messageWrapper) { }
        public void Log(RalsatraLogCategory category, Exception ex, bool ignoreException) { }
        public void Log(RalsatraLogCategory category, Exception ex) { }
        public bool IsLogEnabled(RalsatraLogLevel level, RalsatraLogCategory category) { return false; }
        public void RegisterLogSink(ILogSink sink, IList<RalsatraLogSinkConfiguration> logSinkConfigurations) { }
        public void UnregisterLogSink(ILogSink sink) { }
    }

    /// <summary>A "UI" thread of its own: what is begun on it runs there, later.</summary>
    internal class BackgroundDispatcher : IDispatcher
    {
        public bool HasShutdownStarted { get { return false; } }
        public bool HasShutdownFinished { get { return false; } }
        public Thread Thread { get { return null; } }
        /// <summary>
        /// Invoke runs the delegate at once on the caller's thread, so synchronous dispatches
        /// behave as if they were already on the UI thread.
        /// </summary>
        public object Invoke(DispatcherPriority priority, Delegate method) { return method.DynamicInvoke(); }
        public object Invoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
        public DispatcherOperation BeginInvoke(Delegate method, params object[] args)
        {
            // Each call starts its own background thread, so the posted work runs alongside the
            // caller and does not keep the process alive. The null return leaves callers nothing
            // to wait on.
            new Thread(() => method.DynamicInvoke(args)) { IsBackground = true }.Start();
            return null;
        }

        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method, params object[] args) { return null; }
        public void PushFrame(DispatcherFrame dispatcherFrame) { }
    }

    public class CoreEngineProxyTests
    {
        [Fact]
        public void ResolvedProxyCallsTheEngineAtTheConfiguredAddressAndCloses()
        {
            // Kept in a variable so the test reads the count from the same instance the host
            // serves.
            RecordingRunControl engine = new RecordingRunControl();
            using (ServiceHost host = new ServiceHost(engine))
            {
                // BasicHttpBinding on a fixed loopback port. The test passes only if the proxy the
                // module registers reaches this address.
                host.AddServiceEndpoint(typeof(ICoreEngineRunControlProxy), new BasicHttpBinding(), "http://127.0.0.1:18741/DraviTecCoreEngine/RunControl");
                host.Open();

                IUnityContainer container = new UnityContainer();
                new CoreAppInfrastructureModule(container).Initialize();
                ICoreEngineRunControlProxy proxy = container.Resolve<ICoreEngineRunControlProxy>();
                proxy.StopRun();
                // On a healthy channel, CloseConnection must leave the proxy in the Closed state
                // asserted below.
                ProxyCloseConnection.CloseConnection(proxy, new NullLogger());

                // Exactly one call reached the service, so the proxy made a single request.
                Assert.Equal(1, engine.StopRunCalls);
                Assert.Equal(CommunicationState.Closed, proxy.State);
                host.Close();
            }
        }

        [Fact]
        public void CloseConnectionAbortsAProxyThatCannotReachTheEngine()
        {
            // Created directly from a ChannelFactory rather than the container, for a port with no
            // host listening, so the call is bound to fail.
            ICoreEngineRunControlProxy proxy = new ChannelFactory<ICoreEngineRunControlProxy>(new BasicHttpBinding(), "http://127.0.0.1:18749/Nothing").CreateChannel();
            // ThrowsAny also accepts exceptions derived from CommunicationException, such as
            // EndpointNotFoundException.
            Assert.ThrowsAny<CommunicationException>(() => proxy.StopRun());

            ProxyCloseConnection.CloseConnection(proxy, new NullLogger());

            // Opened or Faulted would mean the helper left the failed channel in place; any other
            // state passes.
            Assert.NotEqual(CommunicationState.Opened, proxy.State);
            Assert.NotEqual(CommunicationState.Faulted, proxy.State);
        }

        [Fact]
        public void ContinuationMessageWaitsForTheOperatorsAnswer()
        {
            // The same locator setup as in the monitoring test, since CoreEngineCallback is
            // exercised here without a host.
            IUnityContainer locatorContainer = new UnityContainer();
            locatorContainer.RegisterInstance<IDispatcher>(new BackgroundDispatcher());
            locatorContainer.RegisterInstance<IRalsatraLoggerFacade>(new NullLogger());
            UnityServiceLocator locator = new UnityServiceLocator(locatorContainer);
            ServiceLocator.SetLocatorProvider(() => locator);

            EventAggregator eventAggregator = new EventAggregator();
            // IsUserInterventionMessage marks this as a message that needs an operator's answer.
            StatusMessage message = new StatusMessage { IsUserInterventionMessage = true };
            StatusMessage answered = null;
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(args =>
            {
                // The delay means that a ReportContinuationMessage which did not wait would return
                // before answered is set, and the first assertion would fail.
                Thread.Sleep(200);
                answered = args.Message;
                // IsAcknowledged is set before the blocker is released, so it is in place when the
                // waiting caller resumes.
                args.IsAcknowledged = true;
                args.Blocker.Set();
            }, ThreadOption.UIThread, true, null);

            // Called directly, without WCF. It must not return before the subscriber has set the
            // blocker.
            StatusMessage returned = new CoreEngineCallback(eventAggregator).ReportContinuationMessage(message);

            Assert.Same(message, answered);
            // Assert.Same requires the very instance that was passed in to come back.
            Assert.Same(message, returned);
        }
    }
}
