namespace Ralsatra.ApplicationFramework.Presentation.Regions
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;

    using Microsoft.Practices.Composite.Presentation.Regions;

    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// A base class for the different region behavior implementations that keep track of active views in regions and the
    /// relationship between the views and their view models.
    /// </summary>
    public abstract class ViewModelRegionBehaviorBase : RegionBehavior
    {
        /// <summary>
        /// Indicates if the behavior is updating the control in the current context.
        /// </summary>
        private bool isUpdatingControl;

        /// <summary>
        /// Collection of view models that were found in the region assigned to the behavior or in any views in the region.
        /// </summary>
        private readonly List<IViewModel> observedViewModels = new List<IViewModel>();

        /// <summary>
        /// Gets the collection of view models.
        /// </summary>
        /// <remarks>
        /// This may not be the same as the active view models since this collection also contains inactive view models.
        /// </remarks>
        protected List<IViewModel> ObservedViewModels
        {
            get
            {
                return this.observedViewModels;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is single active region.
        /// </summary>
        protected abstract bool IsSingleActiveRegion { get; }

        /// <summary>
        /// Gets a view model in the observed view models collection that is associated with the supplied view.
        /// </summary>
        /// <param name="view">The view to look for.</param>
        /// <returns>The view model associated with the supplied view if the view is in the observed view models collection or null.</returns>
        protected IViewModel GetViewModelByView(IView view)
        {
            // This uses reference equality on the view. If two view models share one view, the one
            // observed first wins. A view that no observed view model owns gives null.
            return this.ObservedViewModels.FirstOrDefault(vm => vm.View == view);
        }

        /// <summary>
        /// Sets the active views in a region based on the states of the view models in the observed view models collection.
        /// </summary>
        private void UpdateViewStatesBasedOnViewModelStates()
        {
            // Guard against re-entry. While the derived control update runs, view changes it
            // causes must not start another pass.
            if (this.isUpdatingControl)
            {
                return;
            }

            // Every observed view model is synchronised. Active ones are activated, and any other
            // state deactivates the view only if it is currently active, because Deactivate on an
            // inactive view is avoided.
            foreach (IViewModel observedViewModel in this.ObservedViewModels)
            {
                if (observedViewModel.State == ViewModelState.Active)
                {
                    this.Region.Activate(observedViewModel.View);
                }
                else
                {
                    if (this.Region.ActiveViews.Contains(observedViewModel.View))
                    {
                        this.Region.Deactivate(observedViewModel.View);
                    }
                }
            }

            // The flag is reset in finally, so an exception in a derived update does not leave the
            // behavior permanently ignoring updates.
            try
            {
                this.isUpdatingControl = true;
                this.OnUpdateAssociatedControl();
            }
            finally
            {
                this.isUpdatingControl = false;
            }
        }

        /// <summary>
        /// Hook the controlled region's views collection and look for view models.
        /// </summary>
        protected override void OnAttach()
        {
            // Only the views collection is hooked here. View models are picked up lazily on the
            // first collection change, so views present before attach are not observed until then.
            this.Region.Views.CollectionChanged += this.ViewsCollectionInControlledRegionChanged;
        }

        /// <summary>
        /// Remove or add event handlers and add or remove view models in the collection of observed view models based
        /// on the changed supplied.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Collection changed arguments.</param>
        /// <exception cref="InvalidOperationException" />
        private void ViewsCollectionInControlledRegionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Remove view models and their handlers that don't exist in the remaining region's views.
            var removedViewModels =
                this.ObservedViewModels.Where(observedViewModel => !this.Region.Views.Cast<IView>().Any(view => view.ViewModel == observedViewModel)).ToList();

            // The list was copied with ToList before this loop because the loop removes items from
            // ObservedViewModels. Enumerating the live query while removing would throw.
            foreach (var removedViewModel in removedViewModels)
            {
                // Don't react on state changes in the view model any longer since the view isn't in the region
                removedViewModel.ViewModelStateChanged -= this.ObservedViewModelStateChanged;

                // Remove the view model from the collection of observed view models
                this.ObservedViewModels.Remove(removedViewModel);
            }

            // Look for new views in the region's views and add their view models to the observed view models collection.
            foreach (IView view in this.Region.Views)
            {
                // This check prevents double subscription. A duplicate handler would run the
                // update twice for each state change.
                if (!this.ObservedViewModels.Contains(view.ViewModel))
                {
                    var viewModel = view.ViewModel;

                    // Add handler to be able to see when the view model state change
                    viewModel.ViewModelStateChanged += this.ObservedViewModelStateChanged;

                    // Add the view model if not already under observation
                    this.ObservedViewModels.Add(viewModel);
                }
            }

            // Update associated control (if any).
            this.UpdateViewStatesBasedOnViewModelStates();
        }

        /// <summary>
        /// Update the active views in the region.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Event arguments.</param>
        private void ObservedViewModelStateChanged(object sender, EventArgs e)
        {
            // Any state change re-evaluates all observed view models, not just the sender.
            this.UpdateViewStatesBasedOnViewModelStates();
        }

        /// <summary>
        /// Enables derived classes to implement their own handling of
        /// updating the user interface based on state changes in the
        /// view models.
        /// </summary>
        /// <remarks>
        /// Classes that have a dependency to the associated
        /// control or user interface, e.g. <see cref="ViewModelTabControllerRegionBehavior"/>
        /// needs to implement this method to enable interaction 
        /// between the user and the system.
        /// </remarks>
        protected virtual void OnUpdateAssociatedControl()
        {
        }
    }
}
