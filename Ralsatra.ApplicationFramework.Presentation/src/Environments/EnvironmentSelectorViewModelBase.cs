/*
 * Builds one child view model per environment in an environment registry, puts them all in the
 * "EnvironmentRegion" tab region, and switches which one is active. When child view models are
 * registered, each child is created through the container from its environment's ViewModelType.
 * Later registry changes arrive through its EnvironmentsChanged event and keep the children in
 * step. A key-to-view-model dictionary is kept next to the region. An environment becomes active
 * through the select command, through ActivateEnvironmentByKey, or through an
 * EnvironmentNavigationRequestEvent, which is only listened to between activation and
 * deactivation. Subclasses learn about list changes through
 * OnEnvironmentViewModelsCollectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Resources;
using Ralsatra.ApplicationFramework.Presentation.Utility;

namespace Ralsatra.ApplicationFramework.Presentation.Environments
{
    /// <summary>
    /// Provides a generic implementation for displaying a list of environments and exchanging the active screen based on the chose environment.
    /// </summary>
    public abstract class EnvironmentSelectorViewModelBase : TabControllerViewModelBase
    {
        private readonly IEnvironmentRegistry environmentRegistry;
        /// <summary>
        /// Maps each environment key to its view model. It is filled and emptied together with the
        /// region's children, so key lookups in ActivateEnvironmentByKey match what the region
        /// holds.
        /// </summary>
        private readonly Dictionary<string, IViewModel> environmentKeyToViewModel = new Dictionary<string, IViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSelectorViewModelBase"/> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="environmentRegistry">The environment registry that provides the environments that the implementing environment selector shall display.</param>
        protected EnvironmentSelectorViewModelBase(IUnityContainer container, IEnvironmentRegistry environmentRegistry)
            : base(container)
        {
            this.environmentRegistry = environmentRegistry;

            DisplayName = "EnvironmentSelectorViewModel";
            // The can-execute callback returns true for every parameter, so whether an environment
            // may be shown is only checked when the command runs.
            SelectEnvironmentCommand = new RalsatraParameterCommand<IEnvironmentViewModel>(this, OnSelectEnvironmentCommand, OnSelectEnvironmentCommandCanExecute);
        }

        /// <summary>
        /// Gets the select environment command.
        /// </summary>
        public RalsatraParameterCommand<IEnvironmentViewModel> SelectEnvironmentCommand { get; private set; }

        /// <summary>
        /// Refuses an environment whose UserCanActivate is false by throwing
        /// InvalidOperationException. The using statement disposes the wait cursor block on both
        /// the normal path and the exception path.
        /// </summary>
        private void OnSelectEnvironmentCommand(IEnvironmentViewModel viewModel)
        {
            using (var waitCursor = new WaitCursorBlock())
            {
                if (!viewModel.UserCanActivate)
                {
                    var message = StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        TechnicalMessages.EnvironmentSelectorViewModelBase_UserIsNotAllowedToActivateEnvironmentException);
                    throw new InvalidOperationException(message);
                }

                // Deactivates the current environment and activates this one. It throws
                // ArgumentException if the view model is not a child of the region.
                SetActiveViewModel("EnvironmentRegion", viewModel);

                ReevaluateCommandsCanExecute();
            }
        }

        private bool OnSelectEnvironmentCommandCanExecute(IEnvironmentViewModel viewModel) { return true; }

        /// <summary>
        /// Updates the CanExecute status of all commands on this view model regardless of whether their value for CanExecute actually has changed.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();

            SelectEnvironmentCommand.RaiseCanExecuteChanged();
        }

        #region Overrides of CompositeViewModelBase

        /// <summary>
        /// Registers the child view models.
        /// </summary>
        protected override void RegisterChildViewModels()
        {
            RegisterAllViewModelsFromEnvironmentRegistry();

            // Subscribed after the initial load, so only later changes reach the handler.
            // OnRelease removes the subscription so the registry no longer holds a reference to
            // this instance.
            environmentRegistry.EnvironmentsChanged += EnvironmentRegistry_EnvironmentsChanged;
        }

        private void RegisterAllViewModelsFromEnvironmentRegistry()
        {
            foreach (var environment in environmentRegistry.RegisteredEnvironments)
            {
                var viewModel = (IEnvironmentViewModel)Container.Resolve(environment.ViewModelType);
                viewModel.ApplicationEnvironment = environment;

                // Dictionary.Add throws ArgumentException when two environments share a key, so
                // keys must be unique in the registry.
                environmentKeyToViewModel.Add(environment.EnvironmentKey, viewModel);
                AddChildViewModel("EnvironmentRegion", viewModel);
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            var environmentChangedEvent = Container.Resolve<IEventAggregator>().GetEvent<EnvironmentNavigationRequestEvent>();
            // The subscription lives only while this view model is active. OnDeactivate removes it
            // before the base deactivation, so navigation requests are ignored while inactive.
            environmentChangedEvent.Subscribe(OnEnvironmentNavigationRequest);
        }

        protected override void OnDeactivate()
        {
            var environmentChangedEvent = Container.Resolve<IEventAggregator>().GetEvent<EnvironmentNavigationRequestEvent>();
            environmentChangedEvent.Unsubscribe(OnEnvironmentNavigationRequest);

            base.OnDeactivate();
        }

        private void OnEnvironmentNavigationRequest(EnvironmentNavigationRequestEventArgs obj)
        {
            // An unknown key makes ActivateEnvironmentByKey throw KeyNotFoundException inside this
            // event handler.
            ActivateEnvironmentByKey(obj.EnvironmentKey);
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            environmentRegistry.EnvironmentsChanged -= EnvironmentRegistry_EnvironmentsChanged;
        }

        /// <summary>
        /// Returns false, so activation restores the most recently active environment but does not
        /// pick the first tab when none has been active yet.
        /// </summary>
        protected override bool ActivateFirstTabPerDefault
        {
            get { return false; }
        }

        #endregion


        private void EnvironmentRegistry_EnvironmentsChanged(object sender, NotifyCollectionChangedEventArgs obj)
        {
            // A missing NewItems or OldItems becomes an empty sequence, so the matching loop below
            // does nothing.
            var addedItems = obj.NewItems != null ? obj.NewItems.Cast<ApplicationEnvironment>() : Enumerable.Empty<ApplicationEnvironment>();
            var removedItems = obj.OldItems != null ? obj.OldItems.Cast<ApplicationEnvironment>() : Enumerable.Empty<ApplicationEnvironment>();

            switch (obj.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var environment in addedItems)
                    {
                        var viewModel = (IEnvironmentViewModel)Container.Resolve(environment.ViewModelType);
                        viewModel.ApplicationEnvironment = environment;
                        // An environment added later is prepared here against this view model's
                        // scoped region manager before it becomes a child.
                        viewModel.Prepare(ScopedRegionManager, "EnvironmentRegion", true);

                        environmentKeyToViewModel.Add(environment.EnvironmentKey, viewModel);
                        AddChildViewModel("EnvironmentRegion", viewModel);
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (var environment in removedItems)
                    {
                        // Finds the child by environment key rather than by reference. First
                        // throws InvalidOperationException if no child has that key.
                        var viewModel = GetAllRegisteredViewModels("EnvironmentRegion").Cast<IEnvironmentViewModel>().First(vm => vm.ApplicationEnvironment.EnvironmentKey == environment.EnvironmentKey);

                        environmentKeyToViewModel.Remove(environment.EnvironmentKey);
                        RemoveChildViewModel("EnvironmentRegion", viewModel);
                    }

                    break;

                case NotifyCollectionChangedAction.Reset:
                    // ToList takes a snapshot, so removing children inside the loop does not
                    // change the sequence being enumerated. Afterwards the dictionary is cleared
                    // and everything is rebuilt from the registry's current contents.
                    var registeredViewModels = GetAllRegisteredViewModels("EnvironmentRegion").ToList();
                    foreach (var viewModel in registeredViewModels)
                    {
                        RemoveChildViewModel("EnvironmentRegion", viewModel);
                    }

                    environmentKeyToViewModel.Clear();
                    RegisterAllViewModelsFromEnvironmentRegistry();

                    break;

                // Replace, Move and any other action throw InvalidOperationException, and in those
                // cases OnEnvironmentViewModelsCollectionChanged is not called.
                case NotifyCollectionChangedAction.Replace:
                    var replaceErrorMsg = StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        TechnicalMessages.EnvironmentSelectorViewModelBase_EnvironmentReplaceNotSupportedException);
                    throw new InvalidOperationException(replaceErrorMsg);
                case NotifyCollectionChangedAction.Move:
                    var moveErrorMsg = StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        TechnicalMessages.EnvironmentSelectorViewModelBase_EnvironmentMoveNotSupportedException);
                    throw new InvalidOperationException(moveErrorMsg);
                default:
                    var errorMsg = StringFormatter.Format(
                        CultureInfo.InvariantCulture,
                        TechnicalMessages.EnvironmentSelectorViewModelBase_UnexpectedCollectionChangeActionException);
                    throw new InvalidOperationException(errorMsg);
            }

            // Reached only after Add, Remove or Reset, once the region and the dictionary agree
            // again.
            OnEnvironmentViewModelsCollectionChanged();
        }

        protected abstract void OnEnvironmentViewModelsCollectionChanged();

        /// <summary>
        /// Activates the environment registered under the given key and refreshes command state. An
        /// absent key throws KeyNotFoundException with the key in its message, and a null key makes
        /// the dictionary lookup throw ArgumentNullException.
        /// </summary>
        public void ActivateEnvironmentByKey(string environmentKey)
        {
            if (!environmentKeyToViewModel.ContainsKey(environmentKey))
            {
                var exceptionMsg = StringFormatter.Format(
                    CultureInfo.InvariantCulture,
                    TechnicalMessages.EnvironmentSelectorViewModelBase_ActivateEnvironmentByKey_KeyNotFoundException, environmentKey);
                throw new KeyNotFoundException(exceptionMsg);
            }
            
            var viewModelToActivate = environmentKeyToViewModel[environmentKey];
            SetActiveViewModel("EnvironmentRegion", viewModelToActivate);
            ReevaluateCommandsCanExecute();
        }
    }
}
