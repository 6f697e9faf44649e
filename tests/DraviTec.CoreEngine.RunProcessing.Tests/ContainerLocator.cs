/*
 * Adapts a Unity container to the CommonServiceLocator base class: a lookup by type and optional
 * key goes to the container's Resolve, and a lookup of all instances of a type goes to ResolveAll.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace DraviTec.CoreEngine.RunProcessing.Tests
{
    /// <summary>
    /// Service locator over the test's Unity container, as the engine's bootstrapper sets one.
    /// </summary>
    public class ContainerLocator : ServiceLocatorImplBase
    {
        /// <summary>
        /// Every lookup goes to this container, which the caller owns and sets up.
        /// </summary>
        private readonly IUnityContainer container;

        public ContainerLocator(IUnityContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return this.container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return this.container.ResolveAll(serviceType);
        }
    }
}
