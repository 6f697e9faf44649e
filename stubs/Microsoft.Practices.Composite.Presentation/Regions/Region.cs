// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): Region.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>A region: its views in the order added, any number of them active.</summary>
    public class Region : IRegion
    {
        private readonly List<ItemMetadata> items = new List<ItemMetadata>();
        private readonly ViewsCollection views;
        private readonly ViewsCollection activeViews;

        public Region()
        {
            views = new ViewsCollection(items, item => true);
            activeViews = new ViewsCollection(items, item => item.IsActive);
            Behaviors = new RegionBehaviorCollection(this);
        }

        public IViewsCollection Views
        {
            get { return views; }
        }

        public IViewsCollection ActiveViews
        {
            get { return activeViews; }
        }

        public string Name { get; set; }

        public IRegionManager RegionManager { get; set; }

        public IRegionBehaviorCollection Behaviors { get; private set; }

        public IRegionManager Add(object view)
        {
            return Add(view, null, false);
        }

        /// <summary>
        /// Adds the view. A view that is a DependencyObject gets the returned region manager
        /// attached, so regions inside it register there.
        /// </summary>
        public IRegionManager Add(object view, string viewName, bool createRegionManagerScope)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (viewName != null && items.Any(item => item.Name == viewName))
            {
                throw new InvalidOperationException("The region " + Name + " already contains a view named " + viewName + ".");
            }

            IRegionManager manager = createRegionManagerScope ? RegionManager.CreateRegionManager() : RegionManager;
            var dependencyObject = view as DependencyObject;
            if (dependencyObject != null && manager != null)
            {
                Microsoft.Practices.Composite.Presentation.Regions.RegionManager.SetRegionManager(dependencyObject, manager);
            }

            // This stub accepts a view that is already in the region and lists it a second time,
            // unlike Prism's Region, which throws InvalidOperationException for it.
            items.Add(new ItemMetadata(view, viewName));
            views.OnChanged();
            return manager;
        }

        public void Remove(object view)
        {
            ItemMetadata item = Find(view);
            items.Remove(item);
            var dependencyObject = view as DependencyObject;
            if (dependencyObject != null)
            {
                dependencyObject.ClearValue(Microsoft.Practices.Composite.Presentation.Regions.RegionManager.RegionManagerProperty);
            }

            views.OnChanged();
            if (item.IsActive)
            {
                activeViews.OnChanged();
            }
        }

        public virtual void Activate(object view)
        {
            ItemMetadata item = Find(view);
            if (!item.IsActive)
            {
                item.IsActive = true;
                activeViews.OnChanged();
            }
        }

        public virtual void Deactivate(object view)
        {
            ItemMetadata item = Find(view);
            if (item.IsActive)
            {
                item.IsActive = false;
                activeViews.OnChanged();
            }
        }

        private ItemMetadata Find(object view)
        {
            ItemMetadata item = items.FirstOrDefault(candidate => Equals(candidate.Item, view));
            if (item == null)
            {
                throw new ArgumentException("The view is not in the region " + Name + ".", "view");
            }

            return item;
        }
    }
}
