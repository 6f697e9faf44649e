/*
 * A tab-controller base that keeps at most one active child view model per region and remembers,
 * for each region name, the child last activated through SetActiveViewModel. On activation it
 * re-activates those remembered children. Unless a subclass turns this off, it then activates the
 * first activatable child in any region that still has none active. Preparing gives each tab
 * region a back-reference to this view model, and releasing clears those references and the
 * remembered children.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Composite.Regions;
using Unity;
using Ralsatra.ApplicationFramework.Presentation.Regions;
using Ralsatra.ApplicationFramework.Presentation.Resources;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// Operates on <see cref="ITabViewModelRegion"/> regions.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063", Justification = "AB: The IDisposable interface is implemented in the base class.")]
    public abstract class TabControllerViewModelBase : CompositeViewModelBase, ITabControllerViewModel
    {
        /// <summary>
        /// Holds one entry per region name. The entry is overwritten on every successful activation
        /// in SetActiveViewModel and emptied on release.
        /// </summary>
        private readonly Dictionary<string, IViewModel> mostRecentlyActiveViewModelInRegion = new Dictionary<string, IViewModel>();

        protected TabControllerViewModelBase(IUnityContainer container)
            : base(container)
        {            
        }

        #region MVVM implementation

        #region Custom methods

        /// <summary>
        /// Returns null when nothing has been activated yet in that region.
        /// </summary>
        protected IViewModel GetMostRecentlyActiveViewModel(string regionName)
        {
            if (mostRecentlyActiveViewModelInRegion.ContainsKey(regionName))
            {
                return mostRecentlyActiveViewModelInRegion[regionName];
            }

            return null;
        }

        protected void SetMostRecentlyActiveViewModel(string regionName, IViewModel viewModel)
        {
            if (mostRecentlyActiveViewModelInRegion.ContainsKey(regionName))
            {
                mostRecentlyActiveViewModelInRegion[regionName] = viewModel;
            }
            else
            {
                mostRecentlyActiveViewModelInRegion.Add(regionName, viewModel);
            }
        }

        protected void ForgetAllMostRecentlyActiveViewModels()
        {
            mostRecentlyActiveViewModelInRegion.Clear();
        }

        #endregion

        #region ITabControllerViewModel implementation

        #region Custom methods

        /// <summary>
        /// When several children are active, the first one returned by the region lookup is used.
        /// </summary>
        public IViewModel GetActiveViewModel(string regionName)
        {
            return GetAllActiveViewModelsInRegion(regionName).FirstOrDefault();
        }

        /// <summary>
        /// A null viewModel is allowed and only deactivates the current child, while a non-null one
        /// that is not registered in the region throws ArgumentException. If the target equals the
        /// current child nothing happens. Otherwise the current child is deactivated first, and the
        /// target is activated and remembered only when CanActivate is true. For a target that
        /// cannot activate, the region is left with no active child.
        /// </summary>
        public void SetActiveViewModel(string regionName, IViewModel viewModel)
        {
            var registeredViewModels = GetAllRegisteredViewModels(regionName);
            if (null != viewModel && !registeredViewModels.Contains(viewModel))
            {
                throw new ArgumentException(TechnicalMessages.RegionDoesNotContainViewModelException, "regionName");
            }

            var currentViewModel = GetAllActiveViewModelsInRegion(regionName).FirstOrDefault();
            if (currentViewModel != viewModel)
            {
                if (null != currentViewModel)
                {
                    currentViewModel.Deactivate();
                }

                if (null != viewModel && viewModel.CanActivate)
                {
                    SetMostRecentlyActiveViewModel(regionName, viewModel);
                    viewModel.Activate();
                }
            }
        }

        #endregion

        #endregion

        #region CompositeViewModelBase members

        protected override void OnRelease()
        {
            ForgetAllMostRecentlyActiveViewModels();

            foreach (var regionName in RegisteredChildRegionNames)
            {
                // Only regions that are ITabViewModelRegion get their HostingViewModel cleared;
                // other region types are skipped.
                if (ScopedRegionManager.Regions[regionName] is ITabViewModelRegion)
                {
                    ((ITabViewModelRegion)ScopedRegionManager.Regions[regionName]).HostingViewModel = null;
                }
            }

            base.OnRelease();
        }

        internal protected override void OnPrepareInternal(IRegionManager regionManager, string regionName, bool createScopedRegion)
        {
            base.OnPrepareInternal(regionManager, regionName, createScopedRegion);

            foreach (var regionNameLocal in RegisteredChildRegionNames)
            {
                // Runs after the base preparation; every ITabViewModelRegion among the child
                // regions is told that this view model hosts it.
                if (ScopedRegionManager.Regions[regionNameLocal] is ITabViewModelRegion)
                {
                    ((ITabViewModelRegion)ScopedRegionManager.Regions[regionNameLocal]).HostingViewModel = this;
                }
            }
        }

        protected override void OnActivate()
        {
            // Example: with tabs A and B in one region where B was last selected, re-activation
            // restores B rather than A, as long as B can still activate.
            foreach (var viewModelThatHasBeenMostRecentlyActive in mostRecentlyActiveViewModelInRegion.Values)
            {
                if (viewModelThatHasBeenMostRecentlyActive.CanActivate)
                {
                    viewModelThatHasBeenMostRecentlyActive.Activate();
                }
            }

            if (ActivateFirstTabPerDefault)
            {
                WhenNoViewModelIsActiveInRegion_ActivateFirstPerDefault();   
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Gets whether this instance shall automatically activate the first tab during the activation in case no tab has been activated yet.
        /// </summary>
        protected virtual bool ActivateFirstTabPerDefault { get { return true; } }

        /// <summary>
        /// Handles each region's children in turn. If any child is already Active, the region is
        /// left alone; otherwise the first child with CanActivate true is activated. A region where
        /// no child can activate stays without an active child.
        /// </summary>
        private void WhenNoViewModelIsActiveInRegion_ActivateFirstPerDefault()
        {
            // Go through the regions and activate any first view model.

            foreach (var viewModelsInSameRegion in RegisteredChildViewModelsPerRegion)
            {
                var activeViewModel = viewModelsInSameRegion.FirstOrDefault(vm => vm.State == ViewModelState.Active);

                if (activeViewModel == null)
                {
                    var activateableViewModel = viewModelsInSameRegion.FirstOrDefault(vm => vm.CanActivate);
                    if (activateableViewModel != null)
                    {
                        activateableViewModel.Activate();
                    }
                }
            }
        }
    }   
}
