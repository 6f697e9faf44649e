using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.TestSupport.Resources;

namespace Ralsatra.ApplicationFramework.TestSupport.Mocks
{
	/// <summary>
	/// A region without a host control: it keeps its views and active views in lists, so tests
	/// can check what view models put into a region and which views they activate. A view can be
	/// added once; removing a view that is not in the region throws. With
	/// <c>singleActiveRegion</c> activating a view deactivates the others, like a content control
	/// region.
	/// </summary>
	public class RegionMock : IRegion
	{
		private readonly bool singleActiveRegion;
		private readonly ViewsCollectionMock views = new ViewsCollectionMock();
		private readonly ViewsCollectionMock activeViews = new ViewsCollectionMock();
		private readonly Dictionary<object, IRegionManager> viewMap = new Dictionary<object, IRegionManager>();

		public RegionMock(IRegionManager regionManager, string regionName)
			: this(regionManager, regionName, false)
		{
		}

		public RegionMock(IRegionManager regionManager, string regionName, bool singleActiveRegion)
		{
			this.RegionManager = regionManager;
			this.Name = regionName;
			this.singleActiveRegion = singleActiveRegion;
		}

		public IViewsCollection Views
		{
			get { return this.views; }
		}

		public IViewsCollection ActiveViews
		{
			get { return this.activeViews; }
		}

		public string Name { get; set; }

		public IRegionManager RegionManager { get; set; }

		public IRegionBehaviorCollection Behaviors
		{
			get { throw new NotSupportedException(); }
		}

		public IRegionManager Add(object view)
		{
			return this.Add(view, null, false);
		}

		/// <summary>
		/// Adds the view; with <paramref name="createRegionManagerScope"/> the view gets a region
		/// manager of its own, which is returned, else the region's manager is returned.
		/// </summary>
		public IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
		{
			if (this.viewMap.ContainsKey(view))
			{
				throw new InvalidOperationException(StringFormatter.Format(CultureInfo.InvariantCulture, Strings.RegionMock_ViewAlreadyRegisteredException));
			}

			var regionManager = createRegionManagerScope ? this.RegionManager.CreateRegionManager() : this.RegionManager;
			this.viewMap.Add(view, regionManager);
			this.views.Add(view);
			return regionManager;
		}

		public void Remove(object view)
		{
			if (!this.viewMap.ContainsKey(view))
			{
				throw new ArgumentException(StringFormatter.Format(CultureInfo.InvariantCulture, Strings.RegionMock_ViewIsNotContainedInViewMapException), "view");
			}

			this.viewMap.Remove(view);
			this.activeViews.Remove(view);
			this.views.Remove(view);
		}

		public void Activate(object view)
		{
			if (!this.viewMap.ContainsKey(view))
			{
				throw new ArgumentException(StringFormatter.Format(CultureInfo.InvariantCulture, Strings.RegionMock_ViewIsNotContainedInViewMapException), "view");
			}

			if (this.singleActiveRegion)
			{
				foreach (var activeView in new List<object>(this.activeViews))
				{
					if (!ReferenceEquals(activeView, view))
					{
						this.activeViews.Remove(activeView);
					}
				}
			}

			if (!this.activeViews.Contains(view))
			{
				this.activeViews.Add(view);
			}
		}

		public void Deactivate(object view)
		{
			this.activeViews.Remove(view);
		}

		private class ViewsCollectionMock : IViewsCollection
		{
			private readonly ObservableCollection<object> items = new ObservableCollection<object>();

			public event NotifyCollectionChangedEventHandler CollectionChanged
			{
				add { this.items.CollectionChanged += value; }
				remove { this.items.CollectionChanged -= value; }
			}

			public bool Contains(object value)
			{
				return this.items.Contains(value);
			}

			public void Add(object value)
			{
				this.items.Add(value);
			}

			public void Remove(object value)
			{
				this.items.Remove(value);
			}

			public IEnumerator<object> GetEnumerator()
			{
				return this.items.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}
		}
	}
}
