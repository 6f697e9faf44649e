namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System.Windows.Controls;

    using Microsoft.Practices.Composite.Presentation.Regions;
    using Microsoft.Practices.Composite.Regions;

    /// <summary>
    /// A <see cref="RegionAdapterBase{T}" /> that provides a
    /// region type for a <see cref="TabControl" />.
    /// </summary>
    public class ViewModelTabControllerRegionAdapter : RegionAdapterBase<TabControl>
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ViewModelTabControllerRegionAdapter" /> class.
        /// </summary>
        /// <param name="regionBehaviorFactory">The region behavior factory.</param>
        public ViewModelTabControllerRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        /// <summary>
        /// Adapters <see cref="IRegion">regions</see>
        /// for a <see cref="TabControl" />.
        /// </summary>
        /// <param name="region">The region being supplied.</param>
        /// <param name="regionTarget">The tab control.</param>
        protected override void Adapt(IRegion region, TabControl regionTarget)
        {
        }

        /// <summary>
        /// Builds the behavior list, but does not attach it.
        /// </summary>
        /// <param name="region">The region for the adapter.</param>
        /// <param name="regionTarget">The tab control.</param>
        protected override void AttachBehaviors(IRegion region, TabControl regionTarget)
        {
            // This is registered before the base behaviors. OnAttach of this behavior later needs
            // HostControl to be a TabControl.
            region.Behaviors.Add(
                ViewModelTabControllerRegionBehavior.BehaviorKey,
                new ViewModelTabControllerRegionBehavior { HostControl = regionTarget });

            base.AttachBehaviors(region, regionTarget);
        }

        /// <summary>
        /// Creates a new instance of 
        /// <see cref="IRegion" />.
        /// </summary>
        /// <returns>
        /// A new instance of
        /// <see cref="TabViewModelRegion" />.
        /// </returns>
        protected override IRegion CreateRegion()
        {
            // The behavior casts its region to ITabViewModelRegion, so this adapter must create a
            // TabViewModelRegion.
            return new TabViewModelRegion();
        }
    }
}
