/*
 * Wires the infrastructure layer's services into the Unity container passed to the constructor;
 * Initialize does the actual registration.
 */
using Unity;
using Unity.Lifetime;
using DraviTec.CoreEngine.Infrastructure.Interfaces;


namespace DraviTec.CoreEngine.Infrastructure
{
    public class CoreEngineInfrastructureModule : IModule
    {
        public CoreEngineInfrastructureModule(IUnityContainer container)
        {
            Container = container;
        }

        public IUnityContainer Container { get; set; }

        public void Initialize()
        {
            // Container-controlled lifetime makes every resolve from this container return the
            // same RobotConstants instance.
            Container.RegisterType<IRobotConstants, RobotConstants>(new ContainerControlledLifetimeManager());
        }
    }
}
