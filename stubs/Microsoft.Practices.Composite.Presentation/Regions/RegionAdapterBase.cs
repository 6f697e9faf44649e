// Stand-in for Prism 2 (Microsoft.Practices.Composite.Presentation.dll): RegionAdapterBase<T>.
using System;
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;
using Microsoft.Practices.Composite.Regions;

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    /// <summary>
    /// Base of region adapters: creates the region, names it, lets the subclass adapt the control
    /// and attach its behaviours, then attaches the factory's default behaviours.
    /// </summary>
    public abstract class RegionAdapterBase<T> : IRegionAdapter where T : class
    {
        protected RegionAdapterBase(IRegionBehaviorFactory regionBehaviorFactory)
        {
            RegionBehaviorFactory = regionBehaviorFactory;
        }

        public IRegionBehaviorFactory RegionBehaviorFactory { get; set; }

        public IRegion Initialize(T regionTarget, string regionName)
        {
            if (regionTarget == null)
            {
                throw new ArgumentNullException("regionTarget");
            }

            IRegion region = CreateRegion();
            region.Name = regionName;
            Adapt(region, regionTarget);
            AttachBehaviors(region, regionTarget);
            return region;
        }

        IRegion IRegionAdapter.Initialize(object regionTarget, string regionName)
        {
            var target = regionTarget as T;
            if (target == null)
            {
                throw new InvalidOperationException("The adapter for " + typeof(T).Name + " cannot adapt " + (regionTarget == null ? "null" : regionTarget.GetType().Name) + ".");
            }

            return Initialize(target, regionName);
        }

        /// <summary>Attaches the default behaviours whose keys the region does not have yet.</summary>
        protected virtual void AttachBehaviors(IRegion region, T regionTarget)
        {
            // In Prism, AttachBehaviors is an empty hook and a separate step attaches the
            // factory's default behaviours. This stub attaches the defaults here, so a subclass
            // that overrides this method without calling the base leaves the region without them.
            if (RegionBehaviorFactory == null)
            {
                return;
            }

            foreach (string behaviorKey in RegionBehaviorFactory)
            {
                if (!region.Behaviors.ContainsKey(behaviorKey))
                {
                    IRegionBehavior behavior = RegionBehaviorFactory.CreateFromKey(behaviorKey);
                    var hostAware = behavior as IHostAwareRegionBehavior;
                    if (hostAware != null)
                    {
                        hostAware.HostControl = regionTarget as DependencyObject;
                    }

                    region.Behaviors.Add(behaviorKey, behavior);
                }
            }
        }

        protected abstract void Adapt(IRegion region, T regionTarget);

        protected abstract IRegion CreateRegion();
    }
}
