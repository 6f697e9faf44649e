namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;

    /// <summary>
    /// A region behavior for regions created by
    /// the <see cref="ViewModelContentControlRegionAdapter" />
    /// </summary>
    public class ViewModelContentControlRegionBehavior : ViewModelRegionBehaviorBase, IHostAwareRegionBehavior
    {
        /// <summary>
        /// Gets the key that is used during registration of
        /// the region behavior, as well as when the behavior
        /// is retrevied using the accessor methods.
        /// </summary>
        public static readonly string BehaviorKey = "ViewModelContentControlRegionBehavior";

        /// <summary>
        /// Contains the associated <see cref="ContentControl" />.
        /// </summary>
        private ContentControl hostControl;

        /// <summary>
        /// Gets or sets the associated host object for a region.
        /// </summary>
        public DependencyObject HostControl
        {
            // The getter returns null if a non-ContentControl was assigned, because the setter
            // casts with "as".
            get
            {
                return this.hostControl;
            }

            set
            {
                this.hostControl = value as ContentControl;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single active region.
        /// </summary>
        protected override bool IsSingleActiveRegion
        {
            get
            {
                // False even though only one view is displayed. Several views may be active at
                // once, and the control shows the most recently active one.
                return false;
            }
        }

        /// <summary>
        /// Updates the host content control (if any) by setting its
        /// value to the current active view.
        /// </summary>
        protected override void OnUpdateAssociatedControl()
        {
            // The last active view is shown, and null clears the content when nothing is active.
            // This throws if HostControl was never set to a ContentControl.
            this.hostControl.Content = this.Region.ActiveViews.LastOrDefault();
        }
    }
}
