using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.ReportGeneration;
using DraviTec.CoreApp.Infrastructure.Services;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;

namespace DraviTec.CoreApp.Infrastructure
{
    /// <summary>
    /// The application's infrastructure module: registers the shared global variables, the
    /// application's own services and the client proxies to the core engine, so that each
    /// <c>Resolve</c> of an <c>ICoreEngine*Proxy</c> opens a new connection that the caller closes
    /// when done.
    /// </summary>
    public class CoreAppInfrastructureModule : IModule
    {
        private readonly IUnityContainer container;

        public CoreAppInfrastructureModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            this.container.RegisterType<IGlobalVariableService, GlobalVariableService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IMostRecentlyUsedService, MostRecentlyUsedService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<ICoreEngineStatusCheckService, CoreEngineStatusCheckService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IEmailNotification, EmailNotification>();
            this.container.RegisterType<ISoundNotification, SoundNotification>();
            this.container.RegisterType<ILogAuditTrailMessageForSystemTestService, LogAuditTrailMessageForSystemTestService>();
            this.container.RegisterType<ISupportPackageService, SupportPackageService>();
            this.container.RegisterType<IReportGenerationService, ReportGenerationService>();

            CoreEngineProxyFactory proxyFactory = new CoreEngineProxyFactory();
            this.container.RegisterInstance(proxyFactory);
            this.container.RegisterFactory<ICoreEngineCalibrationProxy>(c => proxyFactory.Create<ICoreEngineCalibrationProxy>());
            this.container.RegisterFactory<ICoreEngineLabwareManagementProxy>(c => proxyFactory.Create<ICoreEngineLabwareManagementProxy>());
            this.container.RegisterFactory<ICoreEngineMaintenanceProxy>(c => proxyFactory.Create<ICoreEngineMaintenanceProxy>());
            this.container.RegisterFactory<ICoreEngineRobotAccessProxy>(c => proxyFactory.Create<ICoreEngineRobotAccessProxy>());
            this.container.RegisterFactory<ICoreEngineRunControlProxy>(c => proxyFactory.Create<ICoreEngineRunControlProxy>());
            this.container.RegisterFactory<ICoreEngineRunPlanningProxy>(c => proxyFactory.Create<ICoreEngineRunPlanningProxy>());

            // The monitoring contract is duplex: its callbacks go to the InstanceContext that the
            // plug-in registers (around a CoreEngineCallback).
            this.container.RegisterFactory<ICoreEngineMonitoringProxy>(c => proxyFactory.CreateDuplex<ICoreEngineMonitoringProxy>(c.Resolve<InstanceContext>()));
        }
    }
}
