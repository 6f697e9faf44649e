using Unity;
using Unity.Lifetime;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.Foundation;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.PersistenceAccess.Repositories;
using DraviTec.CoreEngine.PersistenceAccess.Services;
using System;
using System.Data.SqlServerCe;

namespace DraviTec.CoreEngine.PersistenceAccess
{
    /// <summary>
    /// Encapsulates persistence access functionality.
    /// </summary>
    public class PersistenceAccessModule : IModule, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the container that manages this module.
        /// </summary>
        /// <value>The Unity container.</value>
        public IUnityContainer Container { get; set; }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="PersistenceAccessModule"/> class.
        /// </summary>
        /// <param name="container">The Unity container that hosts this module.</param>
        public PersistenceAccessModule(IUnityContainer container)
        {
            // The module does not own the container it is given, so Dispose(true) only drops this
            // module's reference to it and leaves the shared container running for every other
            // module that uses it.
            Container = container;
        }

        #endregion

        #region Method(s)
        
        /// <summary>
        /// Initialization method.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Diagnostics.EventLog.WriteEntry(System.String,System.String)", Justification = "rs:Needed.")]
        public void Initialize()
        {
            // Each service is a single container-owned instance behind a transparent proxy, so the
            // policy-injection handlers run around every call to it.
            {
                // Register PersistenceInitializationService
                Container.RegisterType<IPersistenceInitializationService, PersistenceInitializationService>(new ContainerControlledLifetimeManager(),
                                                                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                                                                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                                                                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                                                                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register TubeRepository
                Container.RegisterType<ITubeRepository, TubeRepository>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register AdapterRepository
                Container.RegisterType<IAdapterRepository, AdapterRepository>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register PlateRepository
                Container.RegisterType<IPlateRepository, PlateRepository>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register CalibrationDataRepository
                Container.RegisterType<ICalibrationDataRepository, CalibrationDataRepository>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register MethodExecutionRepository
                Container.RegisterType<IMethodExecutionRepository, MethodExecutionRepository>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());

                // Register AuditTrailRepositoryProxy
                Container.RegisterType<IAuditTrailProxy, AuditTrailRepositoryProxy>(new ContainerControlledLifetimeManager(),
                new Microsoft.Practices.Unity.InterceptionExtension.Interceptor
                    <Microsoft.Practices.Unity.InterceptionExtension.TransparentProxyInterceptor>(),
                new Microsoft.Practices.Unity.InterceptionExtension.InterceptionBehavior
                    <Microsoft.Practices.Unity.InterceptionExtension.PolicyInjectionBehavior>());
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Internal resources cleanup.
        /// </summary>
        [TagAttribute("ServiceCall")]
        public void Dispose()
        {
            // Both the public Dispose and the finalizer come here, and the isDisposed flag makes
            // calls after the first do nothing.
            Dispose(true);
            // Dispose(true) has already done the cleanup, so telling the GC to skip the finalizer
            // spares a second, unneeded pass.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources;
        /// false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing here, so the container reference is released at most once.
            if (!isDisposed)
            {
                // The container is shared with other modules, so only this module's reference to it
                // is released; the container and its singletons stay alive. It is skipped on the
                // finalizer path because the container may already have been finalized by then.
                if (disposing)
                {
                    Container = null;
                }
                // The flag is set on both paths, so a Dispose that follows the finalizer, or the
                // other way round, does not repeat the work.
                isDisposed = true;
            }
        }
        /// <summary>
        /// Provides the finalization (destruction) code by calling <see cref="Dispose(bool)"/>.
        /// </summary>
        ~PersistenceAccessModule()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Stays false until the first Dispose(bool) call and is never set back.
        /// </summary>
        private bool isDisposed;
        #endregion
    }
}
