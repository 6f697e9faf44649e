namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using Microsoft.Practices.Composite.Presentation.Regions;
    using Microsoft.Practices.Composite.Regions;

    using Ralsatra.ApplicationFramework.Internationalization;

    using TechnicalMessages = Ralsatra.ApplicationFramework.Presentation.Resources.TechnicalMessages;

    /// <summary>
    /// A <see cref="RegionAdapterBase{T}"/> that provides a region type
    /// for an <see cref="ItemsControl"/>.
    /// </summary>
    public class ViewModelItemsControlRegionAdapter : RegionAdapterBase<ItemsControl>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelItemsControlRegionAdapter"/> class.
        /// </summary>
        /// <param name="regionBehaviorFactory">The region behavior factory.</param>
        public ViewModelItemsControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        /// <summary>
        /// Adapts <see cref="IRegion"/>s for a <see cref="ItemsControl"/>.
        /// </summary>
        /// <param name="region">The region being supplied.</param>
        /// <param name="regionTarget">The items control.</param>
        protected override void Adapt(IRegion region, ItemsControl regionTarget)
        {
            // ItemsSource is taken over by the region below. An existing source or binding would
            // be overwritten, so this is rejected instead.
            if ((regionTarget.ItemsSource != null) || (BindingOperations.GetBinding(regionTarget, ItemsControl.ItemsSourceProperty) != null))
            {
                var message = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.ViewModelItemsControlRegionAdapter_ItemsControlHasItemsSourceException);

                // This stops the region from being created for this control.
                throw new InvalidOperationException(message);
            }
            
            // The control observes ActiveViews directly, so activation changes appear without an
            // explicit update from the behavior.
            regionTarget.ItemsSource = region.ActiveViews;
        }

        /// <summary>
        /// Builds the behavior list, but does not attach it.
        /// </summary>
        /// <param name="region">The region for the adapter.</param>
        /// <param name="regionTarget">The items control.</param>
        protected override void AttachBehaviors(IRegion region, ItemsControl regionTarget)
        {
            // This is registered under the fixed key before the default behaviors are attached by
            // the base. A duplicate key throws.
            region.Behaviors.Add(
                ViewModelItemsControlRegionBehavior.BehaviorKey,
                new ViewModelItemsControlRegionBehavior { HostControl = regionTarget });

            base.AttachBehaviors(region, regionTarget);
        }

        /// <summary>
        /// Creates a new instance of IRegion that supports registration with <strong>ViewModels</strong>.
        /// </summary>
        /// <returns>A new instance of Region</returns>
        protected override IRegion CreateRegion()
        {
            // A plain Region is used, and several views may be active and listed together.
            return new Region();
        }
    }
}
