// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): RegionManager, with the
// RegionName and RegionManager attached properties that XAML sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using CommonServiceLocator;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>
    /// Holds regions by name. A control that gets a RegionName becomes a region as soon as a region
    /// manager is found on it or up its logical (else visual) tree: when the control is loaded, on
    /// <see cref="UpdateRegions"/>, or when a region manager's regions are looked up.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        private static readonly List<RegionTarget> regionTargets = new List<RegionTarget>();

        [ThreadStatic]
        private static bool updatingRegions;

        private readonly RegionCollection regions;

        public RegionManager()
        {
            regions = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return regions; }
        }

        public IRegionManager CreateRegionManager()
        {
            return new RegionManager();
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        /// <summary>
        /// Creates the regions whose controls can now find a region manager, and moves a region
        /// to the manager its control now finds (after the control was given another scope).
        /// </summary>
        public static void UpdateRegions()
        {
            if (updatingRegions)
            {
                return;
            }

            try
            {
                updatingRegions = true;
                List<RegionTarget> targets;
                lock (regionTargets)
                {
                    regionTargets.RemoveAll(entry => !entry.Target.IsAlive);
                    targets = regionTargets.ToList();
                }

                // Prism raises its static UpdatingRegions event at this point so that pending
                // regions create themselves, while this stub updates its own weakly held list of
                // region controls.
                foreach (RegionTarget entry in targets)
                {
                    var target = entry.Target.Target as DependencyObject;
                    if (target != null)
                    {
                        entry.Update(target);
                    }
                }
            }
            finally
            {
                updatingRegions = false;
            }
        }

        private static void OnRegionNameChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(target) || e.NewValue == null)
            {
                return;
            }

            lock (regionTargets)
            {
                regionTargets.Add(new RegionTarget(target));
            }

            var element = target as FrameworkElement;
            if (element != null)
            {
                element.Loaded += OnRegionTargetLoaded;
            }
        }

        private static void OnRegionTargetLoaded(object sender, RoutedEventArgs e)
        {
            UpdateRegions();
        }

        private static IRegionManager FindRegionManager(DependencyObject target)
        {
            for (DependencyObject current = target; current != null; current = GetParent(current))
            {
                IRegionManager regionManager = GetRegionManager(current);
                if (regionManager != null)
                {
                    return regionManager;
                }
            }

            return null;
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            DependencyObject parent = LogicalTreeHelper.GetParent(element);
            if (parent == null && (element is Visual || element is Visual3D))
            {
                parent = VisualTreeHelper.GetParent(element);
            }

            return parent;
        }

        /// <summary>A control named as a region, and its region once created.</summary>
        private class RegionTarget
        {
            private IRegion region;

            public RegionTarget(DependencyObject target)
            {
                Target = new WeakReference(target);
            }

            public WeakReference Target { get; private set; }

            public void Update(DependencyObject target)
            {
                IRegionManager regionManager = FindRegionManager(target);
                if (regionManager == null)
                {
                    return;
                }

                if (region == null)
                {
                    IRegionAdapter adapter = ServiceLocator.Current.GetInstance<RegionAdapterMappings>().GetMapping(target.GetType());
                    region = adapter.Initialize(target, GetRegionName(target));
                }

                if (region.RegionManager == regionManager)
                {
                    return;
                }

                if (region.RegionManager != null)
                {
                    region.RegionManager.Regions.Remove(region.Name);
                }

                if (!regionManager.Regions.ContainsRegionWithName(region.Name))
                {
                    regionManager.Regions.Add(region);
                }
            }
        }

        /// <summary>The regions of one manager; looking them up first creates pending regions.</summary>
        private class RegionCollection : IRegionCollection
        {
            private readonly IRegionManager owner;
            private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

            public RegionCollection(IRegionManager owner)
            {
                this.owner = owner;
            }

            public IRegion this[string regionName]
            {
                get
                {
                    UpdateRegions();
                    IRegion region;
                    if (!regions.TryGetValue(regionName, out region))
                    {
                        throw new KeyNotFoundException("The region manager does not contain the region " + regionName + ".");
                    }

                    return region;
                }
            }

            public void Add(IRegion region)
            {
                if (region == null)
                {
                    throw new ArgumentNullException("region");
                }

                if (region.Name == null)
                {
                    throw new InvalidOperationException("A region must have a name to be added to a region manager.");
                }

                if (regions.ContainsKey(region.Name))
                {
                    throw new ArgumentException("A region named " + region.Name + " is already registered.", "region");
                }

                regions.Add(region.Name, region);
                region.RegionManager = owner;
            }

            public bool Remove(string regionName)
            {
                IRegion region;
                if (!regions.TryGetValue(regionName, out region))
                {
                    return false;
                }

                regions.Remove(regionName);
                region.RegionManager = null;
                return true;
            }

            public bool ContainsRegionWithName(string regionName)
            {
                UpdateRegions();
                return regions.ContainsKey(regionName);
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return regions.Values.ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
