using System.ComponentModel;
using System.Data.SqlServerCe;
using System.ServiceModel;
using System.ServiceProcess;
using Ralsatra.ApplicationFramework.Foundation;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// WCF service host class which can be started as system service
    /// </summary>
    internal class WCFServiceHost : ServiceBase
    {
        /// <summary>
        /// Created anew on every Start and null until the first one, so OnStop and Dispose must
        /// check it before use.
        /// </summary>
        private CoreEngineBootstrapper _bootstrapper;

        /// <summary>
        /// Designer components container
        /// </summary>
        private IContainer _components;

        /// <summary>
        /// Indicates whether the instance has already been disposed
        /// </summary>
        private bool _disposed;
        
        /// <summary>
        /// WCF service host object
        /// </summary>
        private static ServiceHost _serviceHost;

        /// <summary>
        /// Gets or sets the current WCF service host.
        /// </summary>
        internal static ServiceHost CurrentServiceHost
        {
            get { return _serviceHost; }
            set { _serviceHost = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WCFServiceHost"/> class.
        /// </summary>
        public WCFServiceHost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets called, when service is started.
        /// </summary>
        /// <param name="args">The arguments.</param>
        protected override void OnStart(string[] args)
        {
            Start();
        }

        /// <summary>
        /// Start core engine
        /// </summary>
        public void Start()
        {
            try
            {
                _bootstrapper = new CoreEngineBootstrapper();
                // The engine is bootstrapped before the endpoint opens, so no client call can
                // arrive before the engine runs.
                _bootstrapper.Run();

                // if already running, close it first
                if (_serviceHost != null)
                {
                    // The host is static and so outlives this instance; a previous host is closed
                    // before being replaced.
                    _serviceHost.Close();
                }

                // No endpoints are added in code, so addresses and bindings must come from the
                // application configuration.
                _serviceHost = new ServiceHost(typeof(IEApplicationController));
                _serviceHost.Open();
            }
            catch (SqlCeException)
            {
                // Rethrown so that the service control manager logs the error and reports a failed start.
                throw;
            }
        }

        /// <summary>
        /// Gets called, when service is stopped.
        /// </summary>
        protected override void OnStop()
        {
            // The endpoint closes before the engine stops, so clients cannot reach a stopping
            // engine.
            if(_serviceHost != null)
            {
                _serviceHost.Close();
            }

            if (_bootstrapper != null)
            {
                _bootstrapper.Stop();
                _bootstrapper.Dispose();
            }
        }

        /// <summary>
        /// Releases the resources used by the service.
        /// </summary>
        /// <param name="disposing">true to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops.
            if (!_disposed)
            {
                if (disposing && _components != null)
                {
                    _components.Dispose();
                }

                if (_bootstrapper != null)
                {
                    _bootstrapper.Dispose();
                }

                base.Dispose(disposing);
                _disposed = true;
            }
        }

        /// <summary>
        /// Sets up the service properties.
        /// </summary>
        private void InitializeComponent()
        {
            CanPauseAndContinue = true;
            CanShutdown = true;
            ServiceName = "DraviTecCoreEngineService";
        }
    }
}
