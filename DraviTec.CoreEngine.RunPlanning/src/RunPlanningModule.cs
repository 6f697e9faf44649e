namespace DraviTec.CoreEngine.RunPlanning
{
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using Unity;
    using Unity.Lifetime;

    /// <summary>
    /// The run planning module: registers the run planning manager and the worktable planning
    /// algorithm.
    /// </summary>
    public class RunPlanningModule : IModule
    {
        private IUnityContainer container;

        /// <summary>
        /// Initializes a new instance of the <see cref="RunPlanningModule"/> class.
        /// </summary>
        /// <param name="container">The container of the engine.</param>
        public RunPlanningModule(IUnityContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Registers the services of the module. Both are wrapped in a transparent proxy so the
        /// service call policy applies to their tagged members.
        /// </summary>
        public void Initialize()
        {
            // One manager keeps the busy state of the run planning for every caller.
            this.container.RegisterType<IRunPlanningManager, RunPlanningManager>(
                new ContainerControlledLifetimeManager(),
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());

            // The algorithm keeps the state of one planning, so every planning gets its own.
            this.container.RegisterType<IWorktablePlanningAlgorithm, WorktablePlanningAlgorithm>(
                new Interceptor<TransparentProxyInterceptor>(),
                new InterceptionBehavior<PolicyInjectionBehavior>());
        }
    }
}
