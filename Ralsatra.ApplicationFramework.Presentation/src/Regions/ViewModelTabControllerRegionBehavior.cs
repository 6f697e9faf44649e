namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Microsoft.Practices.Composite.Presentation.Regions.Behaviors;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// A region behavior for regions created by
    /// the <see cref="ViewModelTabControllerRegionAdapter" />
    /// </summary>
    public class ViewModelTabControllerRegionBehavior : ViewModelRegionBehaviorBase, IHostAwareRegionBehavior
    {
        /// <summary>
        /// Gets the key that is used during registration of
        /// the region behavior, as well as when the behavior
        /// is retrevied using the accessor methods.
        /// </summary>
        public static readonly string BehaviorKey = "ViewModelTabControllerRegionBehavior";

        /// <summary>
        /// Indicates if the behavior is updating the tab control in
        /// the current context.
        /// </summary>
        private bool isUpdatingControl;

        /// <summary>
        /// Contains the associated <see cref="TabControl" />.
        /// </summary>
        private TabControl hostControl;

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
                this.hostControl = value as TabControl;
            }
        }

        /// <summary>
        /// Gets the view model associated with the controlled region.
        /// </summary>
        private ITabControllerViewModel ViewModel
        {
            get
            {
                // This is the hosting view model assigned to the region. It is null until
                // assigned, and selection handling then throws.
                return ((ITabViewModelRegion)this.Region).HostingViewModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single active region.
        /// </summary>
        protected override bool IsSingleActiveRegion
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Hooks the region's views collection and the selection changed event of the tab control.
        /// </summary>
        protected override void OnAttach()
        {
            base.OnAttach();
            // The base hook must run first so that views are observed. A host that is not a
            // TabControl makes this line throw.
            this.hostControl.SelectionChanged += this.HostControl_SelectionChanged;
        }

        /// <summary>
        /// When the user clicks around in the user interface this handler handles the
        /// selection changed event and updates the view model.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Selection changed arguments.</param>
        private void HostControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection changed event may be from other child controls and we want to ignore that.
            if (e.OriginalSource != hostControl)
            {
                // SelectionChanged bubbles, so selections in nested selectors such as lists inside
                // a tab would otherwise be treated as tab changes.
                return;
            }

            // If we are changing the UI. Due to state changes in the view models.
            if (this.isUpdatingControl)
            {
                // Selection set by OnUpdateAssociatedControl must not be written back as a user
                // choice, or it would loop into the view model.
                return;
            }

            if (this.hostControl.SelectedItem != null)
            {
                // User select a tab, set the view model associated with the tab as the active view model.
                this.ViewModel.SetActiveViewModel(this.Region.Name, ((IView)this.hostControl.SelectedItem).ViewModel);
            }
            else
            {
                // When nothing is selected, as when the last tab is removed, the region gets no
                // active view model.
                this.ViewModel.SetActiveViewModel(this.Region.Name, null);
            }
        }

        /// <summary>
        /// Updates the tab control by adding and removing the active views (after clearing out old ones). The first view
        /// that was found to be in the observed views collection will be made active.
        /// </summary>
        protected override void OnUpdateAssociatedControl()
        {
            try
            {
                // The flag is set before any Items change, because removing a selected tab raises
                // SelectionChanged.
                this.isUpdatingControl = true;

                // Clean up any old tabs
                var viewsToRemove =
                    this.hostControl.Items.Cast<IView>().Where(view => !this.ObservedViewModels.Any(vm => vm.View == view)).ToList();

                // The list was copied before removal so that Items is not modified while it is
                // being enumerated.
                viewsToRemove.ForEach(view => this.hostControl.Items.Remove(view));

                // Look for new views in active views and add them as tabs. 
                foreach (var viewModel in this.ObservedViewModels)
                {
                    if (!this.hostControl.Items.Contains(viewModel.View))
                    {
                        this.hostControl.Items.Add(viewModel.View);
                    }
                }

                // Make the first view active in the user interface.
                this.hostControl.SelectedItem = this.Region.ActiveViews.FirstOrDefault();
            }
            finally
            {
                this.isUpdatingControl = false;
            }
        }
    }
}
