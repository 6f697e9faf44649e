using System;
using System.Collections.Generic;
using Microsoft.Practices.Composite.Regions;
using Unity;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	/// <summary>
	/// Registers views straight into region mocks on the given region manager instead of deferring
	/// them, so registered content can be seen in the region as soon as registration returns.
	/// </summary>
	public class RegionViewRegistryMock : IRegionViewRegistry
	{
		#region Fields

		private IRegionManager regionManager;
		private IUnityContainer container;

		#endregion


		public RegionViewRegistryMock(IUnityContainer container, IRegionManager regionManager)
		{
			this.regionManager = regionManager;
			this.container = container;
		}

		#region Implementation of IRegionViewRegistry

		/// <summary>
		/// Occurs when a new content object is registered for a given region name.
		/// </summary>
		public event EventHandler<ViewRegisteredEventArgs> ContentRegistered = delegate { };

		/// <summary>
		/// Gets an enumeration of objects associated to the region. Each time
		/// the delegate is executed, it generates a new set
		/// of instances of that content type. Caller should cache
		/// the return value if it wishes repeated calls.
		/// </summary>
		public IEnumerable<object> GetContents(string regionName)
		{
			// Reads the live views of the region. An unknown region name fails here instead of
			// giving an empty list, because this method does not create missing regions.
			return this.regionManager.Regions[regionName].Views;
		}

		/// <summary>
		/// Registers a content with a region.
		/// </summary>
		public void RegisterViewWithRegion(string regionName, Func<object> getContentDelegate)
		{
			// Missing regions are created on demand, so tests need not set up every region before
			// modules register views.
			if (!this.regionManager.Regions.ContainsRegionWithName(regionName))
			{
				this.regionManager.Regions.Add(new RegionMock(this.regionManager, regionName));
			}

			// The delegate runs once, right away, and its single result is added; later reads do
			// not call it again.
			this.regionManager.Regions[regionName].Add(getContentDelegate.Invoke());
		}

		/// <summary>
		/// Registers a content with a region.
		/// </summary>
		public void RegisterViewWithRegion(string regionName, Type viewType)
		{
			if (!this.regionManager.Regions.ContainsRegionWithName(regionName))
			{
				this.regionManager.Regions.Add(new RegionMock(this.regionManager, regionName));
			}

			// The view is built through the container, so its dependencies come from whatever the
			// test registered.
			this.regionManager.Regions[regionName].Add(this.container.Resolve(viewType));
		}

		#endregion
	}
}
