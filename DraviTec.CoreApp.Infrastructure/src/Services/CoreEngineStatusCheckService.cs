namespace DraviTec.CoreApp.Infrastructure.Services
{
    using System;
    using System.ServiceModel;
    using System.Threading;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using Microsoft.Practices.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Unity;

    /// <summary>
    /// Asks the core engine for its version at each heartbeat. The engine runs while it answers;
    /// when that changes, the new state is published as a <see cref="CoreEngineStatusCheckEvent"/>
    /// (so a restarted engine is announced once, and a lost one once). The state starts as not
    /// running, so the first answer after <see cref="StartHeartbeat"/> announces the engine.
    /// Registered once (by <see cref="CoreAppInfrastructureModule"/>).
    /// </summary>
    public class CoreEngineStatusCheckService : ICoreEngineStatusCheckService
    {
        private static readonly TimeSpan HeartbeatInterval = TimeSpan.FromSeconds(5);

        private readonly object syncRoot = new object();

        private readonly IUnityContainer container;

        private readonly IEventAggregator eventAggregator;

        private readonly IRalsatraLoggerFacade logger;

        private Timer heartbeatTimer;

        private volatile bool isCoreEngineRunning;

        public CoreEngineStatusCheckService(IUnityContainer container, IEventAggregator eventAggregator, IRalsatraLoggerFacade logger)
        {
            this.container = container;
            this.eventAggregator = eventAggregator;
            this.logger = logger;
        }

        public bool IsCoreEngineRunning
        {
            get { return this.isCoreEngineRunning; }
        }

        /// <summary>
        /// Checks the engine now and then every heartbeat interval; the next check is set only when
        /// one has ended, so a slow answer never overlaps the next check.
        /// </summary>
        public void StartHeartbeat()
        {
            lock (this.syncRoot)
            {
                if (this.heartbeatTimer == null)
                {
                    this.heartbeatTimer = new Timer(this.OnHeartbeat, null, TimeSpan.Zero, Timeout.InfiniteTimeSpan);
                }
            }
        }

        public void StopHeartbeat()
        {
            lock (this.syncRoot)
            {
                if (this.heartbeatTimer != null)
                {
                    this.heartbeatTimer.Dispose();
                    this.heartbeatTimer = null;
                }
            }
        }

        private void OnHeartbeat(object state)
        {
            bool isRunning = this.CheckCoreEngine();
            if (isRunning != this.isCoreEngineRunning)
            {
                this.isCoreEngineRunning = isRunning;
                this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Publish(new CoreEngineStatusCheckEventArgs(isRunning));
            }

            lock (this.syncRoot)
            {
                if (this.heartbeatTimer != null)
                {
                    this.heartbeatTimer.Change(HeartbeatInterval, Timeout.InfiniteTimeSpan);
                }
            }
        }

        private bool CheckCoreEngine()
        {
            ICoreEngineMonitoringProxy monitoringProxy = null;
            try
            {
                monitoringProxy = this.container.Resolve<ICoreEngineMonitoringProxy>();
                monitoringProxy.GetCoreEngineVersion();
                return true;
            }
            catch (CommunicationException)
            {
                // EndpointNotFoundException included: the engine is not there.
                return false;
            }
            catch (TimeoutException)
            {
                return false;
            }
            finally
            {
                ProxyCloseConnection.CloseConnection(monitoringProxy, this.logger);
            }
        }
    }
}
