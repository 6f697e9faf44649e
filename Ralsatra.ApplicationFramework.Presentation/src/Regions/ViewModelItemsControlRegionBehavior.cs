namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System.Windows;
    using System.Windows.Controls;

    using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;

    /// <summary>
    /// A region behavior for regions created by
    /// the <see cref="ViewModelItemsControlRegionAdapter" />
    /// </summary>
    public class ViewModelItemsControlRegionBehavior : ViewModelRegionBehaviorBase, IHostAwareRegionBehavior
    {
        /// <summary>
        /// Gets the key that is used during registration of
        /// the region behavior, as well as when the behavior
        /// is retrevied using the accessor methods.
        /// </summary>
        public static readonly string BehaviorKey = "ViewModelItemsControlRegionBehavior";

        /// <summary>
        /// Contains the associated <see cref="ItemsControl" />.
        /// </summary>
        private ItemsControl hostControl;

        /// <summary>
        /// Gets or sets the associated host object for a region.
        /// </summary>
        public DependencyObject HostControl
        {
            get
            {
                return this.hostControl;
            }

            set
            {
                // The "as" cast leaves the field null for any non-ItemsControl host.
                this.hostControl = value as ItemsControl;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single active region.
        /// </summary>
        protected override bool IsSingleActiveRegion
        {
            get
            {
                // All active views are listed at once in the items control.
                return false;
            }
        }

        /// <summary>
        /// Since an items control always observes its items source there's
        /// no need to do any updates.
        /// </summary>
        protected override void OnUpdateAssociatedControl()
        {
        }
    }
}
