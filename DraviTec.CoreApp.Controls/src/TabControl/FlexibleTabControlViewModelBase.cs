namespace DraviTec.CoreApp.Controls.TabControl
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using Unity;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Abstract base class for Flexible tab control view model.
    /// </summary>
    public abstract class FlexibleTabControlViewModelBase : TabControllerViewModelBase, IFlexibleTabControlViewModel
    {
        private readonly string _regionName;

        private readonly ICollection<IViewModel> _addedViewModels;

        private bool _orderingCurrently;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexibleTabControlViewModelBase"/> class.
        /// </summary>
        /// <param name="container">An instance of an Unity container.</param>
        /// <param name="regionName">The name of the region.</param>
        protected FlexibleTabControlViewModelBase(IUnityContainer container, string regionName)
            : base(container)
        {
            _regionName = regionName;
            // Ordered oldest to most recent: additions and selections go to the end, and
            // LastOrDefault picks from the end.
            _addedViewModels = new LinkedList<IViewModel>();
            _orderingCurrently = false;
        }

        /// <summary>
        /// The method that is executed when the view model is prepared.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
        }

        /// <summary>
        /// The method that is executed when the view model is released.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
        }

        /// <summary>
        /// Gets the number of the <see cref="IViewModel"/>s added to this tab controller.
        /// </summary>
        public int TabCount => _addedViewModels.Count;

        /// <inheritdoc/>
        protected override void AddChildViewModel(string regionName, IViewModel childViewModel)
        {
            base.AddChildViewModel(regionName, childViewModel);
            // Appended last, so a newly added tab counts as the most recent one.
            _addedViewModels.Add(childViewModel);
        }

        /// <inheritdoc/>
        public virtual void FlexibleAddChildViewModel(IViewModel childViewModel)
        {
            this.AddChildViewModel(_regionName, childViewModel);
            // Prepared only after it is registered in the region and the list, then made the
            // active tab.
            childViewModel.Prepare(this.ScopedRegionManager, _regionName, true);
            this.SetActiveViewModel(_regionName, childViewModel);
        }

        /// <inheritdoc/>
        protected override void RemoveChildViewModel(string regionName, IViewModel childViewModel)
        {
            base.RemoveChildViewModel(regionName, childViewModel);
            _addedViewModels.Remove(childViewModel);
        }

        /// <inheritdoc/>
        public virtual void FlexibleRemoveChildViewModel(IViewModel childViewModel)
        {
            if (childViewModel.State == ViewModelState.Active)
            {
                childViewModel.Deactivate();
            }

            childViewModel.Release();
            this.RemoveChildViewModel(_regionName, childViewModel);
            // Runs after removal, so the closed tab can never be chosen again.
            this.ActivateMostRecentlyActiveChildViewModel();
        }

        /// <summary>
        /// Attempts to activate the most recently added view which is active or which can be activated.
        /// </summary>
        protected void ActivateMostRecentlyActiveChildViewModel()
        {
            // Yields null when no tab is active or can be activated, including when none remain.
            var viewModel = _addedViewModels.LastOrDefault(vm => vm.IsActive || vm.CanActivate);
            this.SetActiveViewModel(_regionName, viewModel);
        }

        /// <summary>
        /// Close the current tab.
        /// </summary>
        /// <param name="viewModel">The target view model.</param>
        public virtual void CloseTab(IViewModel viewModel)
        {
            // Removing a tab can raise a selection change; the flag stops that change from
            // reordering the list mid-close.
            _orderingCurrently = true;
            this.FlexibleRemoveChildViewModel(viewModel);
            _orderingCurrently = false;
        }

        private void SelectedTabChanged(IViewModel viewModel)
        {
            if (!_orderingCurrently)
            {
                if (viewModel != null)
                {
                    // Removing and re-adding moves the selected tab to the end, marking it most
                    // recent.
                    _addedViewModels.Remove(viewModel);
                    _addedViewModels.Add(viewModel);
                }
            }
        }

        /// <inheritdoc />
        public ICommand CloseTabCommand => new RalsatraParameterCommand<IViewModel>(this, this.CloseTab);

        /// <inheritdoc />
        public ICommand SelectedTabChangedCommand => new RalsatraParameterCommand<IViewModel>(this, this.SelectedTabChanged);
    }
}
