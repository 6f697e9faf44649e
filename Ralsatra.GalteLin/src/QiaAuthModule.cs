/*
 * Registers, when the module is initialized, the wrappers over the membership, role and profile
 * stores and the services built on them in the Unity container, each as one shared instance per
 * container. The authentication and user management services resolve the wrappers from this same
 * container when they are constructed, so the wrappers must be registered before either service is
 * first resolved.
 */
#region Using Directives

using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;
using Ralsatra.GalteLin.Services;
using Ralsatra.GalteLin.Wrapper;

#endregion

namespace Ralsatra.GalteLin
{
    /// <summary>
    /// Registers the sign-in and user management services of this library and the wrappers of
    /// the membership, role and profile stores they work on.
    /// </summary>
    public class QiaAuthModule : IModule
    {
        #region Private Fields

        private readonly IUnityContainer container;

        #endregion

        #region Constructors and Destructor

        public QiaAuthModule(IUnityContainer container)
        {
            this.container = container;
        }

        #endregion

        #region IModule Members

        public void Initialize()
        {
            // ContainerControlledLifetimeManager makes the container create the first instance on
            // demand and hand out that same one afterwards, so every service shares one wrapper.
            this.container.RegisterType<IMembershipWrapper, MembershipWrapper>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IRolesWrapper, RolesWrapper>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IProfileBaseWrapper, ProfileBaseWrapper>(new ContainerControlledLifetimeManager());

            this.container.RegisterType<IDataEncryptionService, DataEncryptionService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IPinValidationService, PinValidationService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IPasswordGenerator, PasswordGenerator>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IPasswordHistoryService, PasswordHistoryService>(new ContainerControlledLifetimeManager());
            // Both services below take the container itself and resolve their dependencies from
            // it.
            this.container.RegisterType<IUserManagementService, UserManagementService>(new ContainerControlledLifetimeManager());
            this.container.RegisterType<IAuthenticationService, AuthenticationService>(new ContainerControlledLifetimeManager());
        }

        #endregion
    }
}
