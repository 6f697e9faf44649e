/*
 * Adapts a Unity container to the service locator interface for tests. Each lookup goes straight
 * to the matching container resolve call, with no caching, fallback or extra state. So whatever a
 * test registers in the container is exactly what the locator returns.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using Unity;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	public class ServiceLocatorMock : IServiceLocator
	{
		private readonly IUnityContainer container;

		public ServiceLocatorMock(IUnityContainer container)
		{
			this.container = container;
		}

		#region IServiceLocator Members

		public IEnumerable<TService> GetAllInstances<TService>()
		{
			return this.container.ResolveAll<TService>();
		}

		public IEnumerable<object> GetAllInstances(Type serviceType)
		{
			return this.container.ResolveAll(serviceType);
		}

		public TService GetInstance<TService>(string key)
		{
			return this.container.Resolve<TService>(key);
		}

		public TService GetInstance<TService>()
		{
			return this.container.Resolve<TService>();
		}

		public object GetInstance(Type serviceType, string key)
		{
			return this.container.Resolve(serviceType, key);
		}

		public object GetInstance(Type serviceType)
		{
			return this.container.Resolve(serviceType);
		}

		/// <summary>
		/// The IServiceProvider entry point resolves the same way as GetInstance(Type), with no
		/// name.
		/// </summary>
		public object GetService(Type serviceType)
		{
			return this.container.Resolve(serviceType);
		}

		#endregion
	}
}
