using System;
using System.Collections.Generic;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using System.Linq;

namespace Ralsatra.ApplicationFramework.Presentation.MVVM
{
    /// <summary>
    /// A base class for view models, that shall be further decomposed into sub view models.
    /// </summary>
    public abstract class CompositeViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Maps each region name to its child view models, which are kept in the order they were
        /// added; a region may have an empty list.
        /// </summary>
        private readonly Dictionary<string, List<IViewModel>> mapRegionToViewModels = new Dictionary<string, List<IViewModel>>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">The unity container.</param>
        protected CompositeViewModelBase(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Gets the view models that have been registered regardless of the containing region.
        /// </summary>
        protected IEnumerable<IViewModel> RegisteredChildViewModels
        {
            get { return mapRegionToViewModels.Values.SelectMany(viewModels => viewModels); }
        }

        /// <summary>
        /// Gets the view models that have been registered per region.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1006", Justification = "The nested generic is fine here.")]
        protected IEnumerable<IEnumerable<IViewModel>> RegisteredChildViewModelsPerRegion
        {
            // Yields one sequence per region, in the dictionary's enumeration order.
            get { return mapRegionToViewModels.Select(mapRegionToViewModel => mapRegionToViewModel.Value).Cast<IEnumerable<IViewModel>>(); }
        }

        /// <summary>
        /// Gets the names of those regions, that were defined through <see cref="RegisterChildViewModels"/> and were more than an empty region.
        /// </summary>
        protected IEnumerable<string> RegisteredChildRegionNames
        {
            get { return mapRegionToViewModels.Keys; }
        }

        /// <summary>
        /// Gets all child viewmodels that are present in the specified region.
        /// </summary>
        /// <param name="regionName"></param>
        /// <returns></returns>
        public IEnumerable<IViewModel> GetAllRegisteredViewModels(string regionName)
        {
            if (mapRegionToViewModels.ContainsKey(regionName))
            {
                // Returns the live list, not a copy, so later additions to the region are visible
                // to the caller.
                return mapRegionToViewModels[regionName];
            }

            return Enumerable.Empty<IViewModel>();
        }

        /// <summary>
        /// Registers a child view model.
        /// </summary>
        /// <param name="regionName"></param>
        /// <param name="childViewModel"></param>
        protected virtual void AddChildViewModel(string regionName, IViewModel childViewModel)
        {
            // The region entry is created the first time a child is added to it.
            if(!mapRegionToViewModels.Keys.Contains(regionName))
                mapRegionToViewModels.Add(regionName, new List<IViewModel>());

            mapRegionToViewModels[regionName].Add(childViewModel);
        }

        /// <summary>
        /// Removes a child view model from being registered.
        /// </summary>
        /// <param name="regionName">the name of the region that is used to remove the view.</param>
        /// <param name="childViewModel">the child view model which should be removed.</param>
        protected virtual void RemoveChildViewModel(string regionName, IViewModel childViewModel)
        {
            // Throws KeyNotFoundException for an unknown region; an emptied region stays
            // registered.
            mapRegionToViewModels[regionName].Remove(childViewModel);
        }

        /// <summary>
        /// Registers all child view models.
        /// </summary>
        protected abstract void RegisterChildViewModels();

        #region ViewModelBase implementation (COMPOSITE LIFETIME)
        /// <summary>
        /// Guards against registering the child view models a second time when the view model is
        /// prepared again.
        /// </summary>
        private bool hasRegisteredChildViewModels;

        internal protected override void OnPrepareInternal(IRegionManager regionManager, string regionName, bool createScopedRegion)
        {
            // First, register all child view models.
            if (!hasRegisteredChildViewModels)
            {
                RegisterChildViewModels();
                hasRegisteredChildViewModels = true;
            }

            // Children are registered before the base preparation runs, but prepared only after
            // it, because they need the scoped region manager the base creates.
            base.OnPrepareInternal(regionManager, regionName, createScopedRegion);

            foreach (KeyValuePair<string, List<IViewModel>> mapRegionToViewModel in mapRegionToViewModels)
            {
                string childRegionName = mapRegionToViewModel.Key;
                List<IViewModel> childViewModels = mapRegionToViewModel.Value;
                foreach (IViewModel childViewModel in childViewModels)
                {
                    // Each child is placed into its named region under this view model's scoped
                    // region manager and gets a scoped region of its own.
                    childViewModel.Prepare(ScopedRegionManager, childRegionName, true);
                }
            }
        }

        /// <summary>
        /// Activates the viewmodel.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            foreach (List<IViewModel> viewModels in mapRegionToViewModels.Values)
            {
                foreach (IViewModel viewModel in viewModels)
                {
                    viewModel.Activate();
                }
            }
        }

        /// <summary>
        /// Deactivates the viewmodel.
        /// </summary>
        protected override void OnDeactivate()
        {
            foreach (List<IViewModel> viewModels in mapRegionToViewModels.Values)
            {
                foreach (IViewModel viewModel in viewModels)
                {
                    // Children that never became active are skipped, because they are still only
                    // prepared.
                    if(viewModel.State != ViewModelState.Prepared)
                    {
                        viewModel.Deactivate();
                    }
                }
            }

            // Children are deactivated before the parent, the reverse of activation order.
            base.OnDeactivate();
        }

        /// <summary>
        /// Releases all resources owned by this view model.
        /// </summary>
        protected override void OnRelease()
        {
            foreach (KeyValuePair<string, List<IViewModel>> mapRegionToViewModel in mapRegionToViewModels)
            {
                string regionName = mapRegionToViewModel.Key;
                List<IViewModel> viewModels = mapRegionToViewModel.Value;
                foreach (IViewModel childViewModel in viewModels)
                {
                    childViewModel.Release();
                }

                // A region is dropped only once no views remain in it after releasing its
                // children; the region must exist, or the indexer throws.
                if (ScopedRegionManager.Regions[regionName].Views.Count() == 0)
                {
                    ScopedRegionManager.Regions.Remove(regionName);
                }
            }

            base.OnRelease();
        }

        /// <summary>
        /// Disposes all resources owned by this view model.
        /// </summary>
        protected override void OnDispose()
        {
            // Children are disposed and all maps cleared, so the view model cannot be prepared
            // again with its old children.
            foreach (List<IViewModel> viewModelsForRegion in mapRegionToViewModels.Values)
            {
                foreach (IViewModel childViewModel in viewModelsForRegion)
                {
                    childViewModel.Dispose();
                }
                viewModelsForRegion.Clear();
            }
            mapRegionToViewModels.Clear();

            base.OnDispose();
        }
        #endregion

        /// <summary>
        /// Registers an empty view model region.
        /// </summary>
        /// <param name="regionName">The names of the regions that shall be registered.</param>
        protected void AddEmptyRegion(string regionName)
        {
            // Throws on a region name that is already registered, unlike AddChildViewModel, which
            // reuses it.
            mapRegionToViewModels.Add(regionName, new List<IViewModel>());
        }

        /// <summary>
        /// Returns all registered and visible <see cref="IViewModel"/>s inside a specified region.
        /// </summary>
        /// <param name="regionName">The region's name.</param>
        /// <returns>A list of all registered and visible view models.</returns>
        public IEnumerable<IViewModel> GetAllActiveViewModelsInRegion(string regionName)
        {
            // Only children in the Active state count; prepared or deactivated children are
            // filtered out.
            return GetAllRegisteredViewModels(regionName).Where(viewModel => viewModel.State == ViewModelState.Active);
        }

        /// <summary>
        /// Dumps the states of all registered child view models and of this view model.
        /// </summary>
        public override void DumpState()
        {
            // Every child must derive from ViewModelBase, or the cast throws.
            foreach (var childViewModel in RegisteredChildViewModels)
                ((ViewModelBase)childViewModel).DumpState();

            base.DumpState();
        }
    }
}
