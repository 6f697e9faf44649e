/*
 * Drives the tubes page of the labware manager wizard: it fetches tube labware availability and
 * filter values from the core engine and hosts two child view models, filter options and filter
 * results, in named regions. OnPrepare must run before OnActivate, because it resolves the event
 * aggregator and the results view model that later calls use. Each activation refreshes
 * availability, fetches filter values only the first time or after a failure, and replays the last
 * applied filter. Connection failures show an error dialog, reset both children to empty data and
 * flag the next activation to rebuild. Page validity comes from validation events while active and
 * from availability checks when the core engine reports it is alive.
 */
namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Tubes
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Microsoft.Practices.Composite.Events;
    using Unity;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Labware;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
    using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
    using DraviTec.CoreApp.Configuration.Events;
    using static DraviTec.CoreApp.Configuration.Resources.LogMessages;
    using DraviTec.CoreApp.Infrastructure.Events;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using PresentationUtilities = DraviTec.CoreApp.Infrastructure.Utility;

    #endregion

    public class TubesViewModel : FixedPageViewModelBase, ITubesViewModel
    {
        #region Field(s)

        /// <summary>
        /// Resolved lazily in Initialize on the first activation and kept afterwards, so its filter
        /// state, including PreviousFilterOption, lasts across activations.
        /// </summary>
        private ILabwareManagerFilterOptionsViewModel _filterOptionViewModel;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// True until Initialize has passed the filter-value fetch once, so filter values are
        /// fetched on the first activation only, unless a failure sets isInitializeAfterError.
        /// </summary>
        private bool isInitializeRequired;
        /// <summary>
        /// Set by HandleWcfException; the next Initialize then fetches filter values again and
        /// restores the previous filter option.
        /// </summary>
        private bool isInitializeAfterError;

        #endregion

        #region Constructor(s)

        public TubesViewModel(IUnityContainer container)
            : base(container)
        {
            // The page starts invalid until a validation event or a core-engine reload sets it.
            this.IsPageValid = false;
            this.isInitializeAfterError = false;
            this.isInitializeRequired = true;
            this.DisplayName = Configuration.Resources.Labels.TubesName_lbl;
        }

        #endregion

        #region Public Propertie(s)

        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                return true;
            }
        }

        public override string StepLabel
        {
            get
            {
                return this.DisplayName;
            }
        }

        public ILabwareManagerFilterResultsViewModel<Tube> FilterResultsViewModel { get; private set; }

        #endregion

        #region Protected Method(s)

        /// <see cref="Ralsatra.ApplicationFramework.Presentation.MVVM.ViewModelBase.OnPrepare"/>        
        protected override void OnPrepare()
        {
            base.OnPrepare();
            this.FilterResultsViewModel = base.Container.Resolve<ILabwareManagerFilterResultsViewModel<Tube>>();
            this.eventAggregator = base.Container.Resolve<EventAggregator>();
            // This subscription lasts for the lifetime of the view model, across deactivations,
            // until OnRelease removes it.
            this.eventAggregator.GetEvent<CoreEngineAliveEvent>().Subscribe(this.ReloadCoreEngineData);
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            // Subscribed here and removed in OnDeactivate, so only the active page follows
            // validation changes.
            this.eventAggregator.GetEvent<PageValidationChangedEvent>().Subscribe(this.UpdateValidation);

            base.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(MessageKeys.LabwareBrowser_OnActivate_msg, this.DisplayName));
            // Runs before LoadView so the child view models hold data before they are prepared and
            // activated.
            this.Initialize();

            // The regions exist only once the view is loaded; if they are missing now,
            // OnViewLoaded calls LoadView later instead.
            if (this.ScopedRegionManager.Regions.ContainsRegionWithName(RegionNames.LabwareManagerFilterOptionsRegion) &&
                this.ScopedRegionManager.Regions.ContainsRegionWithName(RegionNames.LabwareManagerFilterResultsRegion))
            {
                this.LoadView();
            }
        }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Uses _filterOptionViewModel, which Initialize sets during OnActivate, so
            // deactivation relies on a prior activation.
            if (this.FilterResultsViewModel.CanDeactivate)
            {
                this.FilterResultsViewModel.Deactivate();
            }

            if (this._filterOptionViewModel.CanDeactivate)
            {
                this._filterOptionViewModel.Deactivate();
            }

            // Balances the subscription made in OnActivate.
            this.eventAggregator.GetEvent<PageValidationChangedEvent>().Unsubscribe(this.UpdateValidation);
            base.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(MessageKeys.LabwareBrowser_OnDeactivate_msg, this.DisplayName));
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            this.LoadView();
        }

        protected override void OnRelease()
        {
            base.OnRelease();
            // Balances the subscription made in OnPrepare.
            this.eventAggregator.GetEvent<CoreEngineAliveEvent>().Unsubscribe(this.ReloadCoreEngineData);
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            // Resolved outside the try block so the finally block can close it whatever happens.
            var proxy = base.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                using (var waitCursor = new WaitCursorBlock())
                {
                    // Resolving it inside the try block means a failure in the later proxy calls
                    // still leaves it set for HandleWcfException and OnDeactivate.
                    if (this._filterOptionViewModel == null)
                    {
                        this._filterOptionViewModel = base.Container.Resolve<ILabwareManagerFilterOptionsViewModel>();
                    }

                    // Availability is reloaded on every activation; a null result leaves the
                    // results view model with its previous data.
                    IList<LabwareAvailability> availableLabwares = proxy.GetAvailableLabware(FilterOption.Tube);

                    if (availableLabwares != null)
                    {
                        this.FilterResultsViewModel.Initialize(availableLabwares, Configuration.Resources.Labels.TubeName_lbl);
                    }

                    // Runs on the first activation or after a failure; otherwise the user's
                    // current filter options are kept as they are.
                    if (this.isInitializeRequired || this.isInitializeAfterError)
                    {
                        LabwareManagerFilterValues filterValues = proxy.FetchFilterValuesForLabwareManager(FilterOption.Tube);

                        if (filterValues != null)
                        {
                            this._filterOptionViewModel.Initialize(filterValues, Configuration.Resources.Labels.TubeName_lbl);
                        }

                        // HandleWcfException reset the options to empty values, so the last
                        // applied filter is restored from a deep clone, which keeps later edits
                        // from changing the stored previous option.
                        if (this.isInitializeAfterError && this._filterOptionViewModel.PreviousFilterOption != null)
                        {
                            this._filterOptionViewModel.FilterOption = this._filterOptionViewModel.PreviousFilterOption.DeepClone();
                        }

                        // Reached only when the fetch above did not throw, so a failed attempt
                        // keeps the flags set for the next activation.
                        this.isInitializeRequired = false;
                        this.isInitializeAfterError = false;
                    }

                    // Re-runs the last applied filter against fresh data and publishes the tubes,
                    // sorted by Name, to subscribers of FilterBasedResultEvent<Tube>.
                    if (this._filterOptionViewModel.PreviousFilterOption != null)
                    {
                        var eventResult = new FilterBasedResultEventArguments<Tube>();
                        eventResult.Result.AddRange(proxy.GetAllTubeForLabwareManager(this._filterOptionViewModel.PreviousFilterOption, true).OrderBy(a => a.Name));
                        this.eventAggregator.GetEvent<FilterBasedResultEvent<Tube>>().Publish(eventResult);
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // To avoid the crash, log the exception (Yellow Error)
                this.HandleWcfException(ex, new RalsatraMessage(Configuration.Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                // To avoid the crash, log the exception (Yellow Error)
                this.HandleWcfException(ex, new RalsatraMessage(Configuration.Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                // To avoid the crash, log the exception (Yellow Error)
                this.HandleWcfException(ex, new RalsatraMessage(Configuration.Resources.ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The proxy is closed on success and after any of the caught connection failures.
                this.CloseConnection(proxy);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                PresentationUtilities.ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Logs the exception, shows the connection error dialog, and empties both child view
        /// models so they show no stale data. It then flags the next Initialize to fetch the filter
        /// values again.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            this.GetLogger().Log(RalsatraLogCategory.Framework, ex);

            IErrorDialogViewModel errorViewModel = base.Container.Resolve<IErrorDialogViewModel>();
            errorViewModel.ShowError(errorMessage, Configuration.Resources.Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, errorMessage);
            this.FilterResultsViewModel.Initialize(new List<LabwareAvailability>(), Configuration.Resources.Labels.TubeName_lbl);
            this._filterOptionViewModel.Initialize(new LabwareManagerFilterValues(), Configuration.Resources.Labels.TubeName_lbl);
            this.isInitializeAfterError = true;
        }

        /// <summary>
        /// Both children are prepared into their regions before either is activated. The CanPrepare
        /// and CanActivate checks let OnActivate and OnViewLoaded both call this, with each step
        /// run only when the child reports it can.
        /// </summary>
        private void LoadView()
        {
            if (this.FilterResultsViewModel.CanPrepare)
            {
                // Prepare labware filter results sub dialog 
                this.FilterResultsViewModel.Prepare(this.ScopedRegionManager, RegionNames.LabwareManagerFilterResultsRegion);
            }

            if (this._filterOptionViewModel.CanPrepare)
            {
                // Prepare labware filter options sub dialog                
                this._filterOptionViewModel.Prepare(this.ScopedRegionManager, RegionNames.LabwareManagerFilterOptionsRegion);
            }

            if (this.FilterResultsViewModel.CanActivate)
            {
                this.FilterResultsViewModel.Activate();
            }

            if (this._filterOptionViewModel.CanActivate)
            {
                this._filterOptionViewModel.Activate();
            }
        }

        /// <summary>
        /// Marks the page valid if any tube labware is both available and currently available. For
        /// example, entries (true, false) and (true, true) give valid at the second entry. An empty
        /// list leaves it invalid. Exceptions are not caught here; they propagate after the proxy
        /// is closed.
        /// </summary>
        private void ReloadCoreEngineData(EmptyEventArgument args)
        {
            var proxy = base.Container.Resolve<ICoreEngineLabwareManagementProxy>();
            this.IsPageValid = false;

            try
            {
                foreach (LabwareAvailability availability in proxy.GetAvailableLabware(FilterOption.Tube))
                {
                    if (availability.IsAvailable && availability.IsCurrentlyAvailable)
                    {
                        this.IsPageValid = true;
                        break;
                    }
                }
            }
            finally
            {
                this.CloseConnection(proxy);
            }
        }

        /// <summary>
        /// Copies the validity reported by the child view models while this page is active.
        /// </summary>
        private void UpdateValidation(PageValidationChangedEventArgument args)
        {
            this.IsPageValid = args.IsPageValid;
        }

        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }

        #endregion
    }
}
