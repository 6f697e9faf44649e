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
    /// A <see cref="RegionAdapterBase{T}" /> that provides a
    /// region type for a <see cref="ContentControl" />.
    /// </summary>
    public class ViewModelContentControlRegionAdapter : RegionAdapterBase<ContentControl>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelContentControlRegionAdapter"/> class.
        /// </summary>
        /// <param name="regionBehaviorFactory">The region behavior factory.</param>
        public ViewModelContentControlRegionAdapter(IRegionBehaviorFactory regionBehaviorFactory)
            : base(regionBehaviorFactory)
        {
        }

        /// <summary>
        /// Adapters <see cref="IRegion">regions</see>
        /// for a <see cref="ContentControl" />.
        /// </summary>
        /// <param name="region">The region being supplied.</param>
        /// <param name="regionTarget">The content control.</param>
        protected override void Adapt(IRegion region, ContentControl regionTarget)
        {
            // A region adapter needs sole control of Content. Existing content, or a binding on
            // Content, would conflict with what the behavior assigns, so both are rejected.
            if ((regionTarget.Content != null) || (BindingOperations.GetBinding(regionTarget, ContentControl.ContentProperty) != null))
            {
                var message = StringFormatter.Format(CultureInfo.InvariantCulture, TechnicalMessages.ViewModelContentControlRegionAdapter_ContentAlreadySetException);
                // This exception prevents the region from being created for this control.
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Builds the behavior list, but does not attach it.
        /// </summary>
        /// <param name="region">The region for the adapter.</param>
        /// <param name="regionTarget">The content control.</param>
        protected override void AttachBehaviors(IRegion region, ContentControl regionTarget)
        {
            // The behavior is added under its key before the base attaches the others. Adding a
            // second behavior under the same key throws.
            region.Behaviors.Add(
                ViewModelContentControlRegionBehavior.BehaviorKey,
                new ViewModelContentControlRegionBehavior { HostControl = regionTarget });

            base.AttachBehaviors(region, regionTarget);
        }

        /// <summary>
        /// Creates a new instance of IRegion.
        /// </summary>
        /// <returns>A new instance of IRegion.</returns>
        protected override IRegion CreateRegion()
        {
            // A plain Region is created here. Single activation is left to the behavior, which
            // shows only the last active view.
            return new Region();
        }
    }
}
