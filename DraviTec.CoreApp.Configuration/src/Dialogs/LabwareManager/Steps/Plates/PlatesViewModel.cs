using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Composite.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using static DraviTec.CoreApp.Configuration.Resources.ErrorMessages;
using DraviTec.CoreApp.Infrastructure.Utility;
using System.ServiceModel;

namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Plates
{
    /// <summary>
    /// PlatesViewModel
    /// </summary>
    public class PlatesViewModel : FixedPageViewModelBase, IPlatesViewModel
    {
        #region Private Properties

        private ILabwareManagerFilterOptionsViewModel _filterOptionsViewModel;
        private IEventAggregator _quickEventAggregator;
        private bool _shouldLoadFilterOptionsView;
        private bool _shouldRefreshFilterDataInfo;
        private ILabwareManagerFilterResultsViewModel<Plate> _filterResultsViewModel;

        /// <summary>
        /// Sort key for the plates published after a filtered refetch, so subscribers receive them
        /// ordered by Name.
        /// </summary>
        private static Func<Plate, string> orderByExpression = x => x.Name;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PlatesViewModel class.
        /// </summary>      
        public PlatesViewModel(IUnityContainer container)
            : base(container)
        {
            IsPageValid = true;
            DisplayName = Labels.PlatesName_lbl;
            // Set to true only by HandleWcfException, so the next activation refetches filter
            // values and restores the user's last filter.
            _shouldRefreshFilterDataInfo = false;
            // Filter option values are fetched on the first activation only, unless a service
            // failure sets the refresh flag.
            _shouldLoadFilterOptionsView = true;
        }
        #endregion

        #region ViewModel Overrides

        protected override void OnPrepare()
        {
            base.OnPrepare();

            // The filter options view model is created later, in Initialize. OnDeactivate
            // dereferences both, so it assumes OnActivate has already run.
            FilterResultsViewModel = Container.Resolve<ILabwareManagerFilterResultsViewModel<Plate>>();
            _quickEventAggregator = Container.Resolve<IEventAggregator>();
        }      

        protected override void OnActivate()
        {
            base.OnActivate();

            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Source,
                new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, DisplayName));

            // Initialize runs first so both child view models hold data before LoadView prepares
            // and activates them.
            Initialize();

            // Both regions exist only once the view is loaded. If they are missing here,
            // OnViewLoaded calls LoadView instead; LoadView relies on the CanPrepare and
            // CanActivate checks when both paths reach it.
            if (ScopedRegionManager.Regions.ContainsRegionWithName("FilterOptionsViewRegion") && ScopedRegionManager.Regions.ContainsRegionWithName("FilterResultsViewRegion"))
            {
                LoadView();
            }
       }

        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            if (FilterResultsViewModel.CanDeactivate)
            {
                FilterResultsViewModel.Deactivate();
            }

            if (_filterOptionsViewModel.CanDeactivate)
            {
                _filterOptionsViewModel.Deactivate();
            }

            GetLogger().Log(RalsatraLogLevel.Trace, RalsatraLogCategory.Source,
                new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, DisplayName));
        }

        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            if (ScopedRegionManager.Regions.ContainsRegionWithName("FilterOptionsViewRegion") && ScopedRegionManager.Regions.ContainsRegionWithName("FilterResultsViewRegion"))
            {
                LoadView();
            }
        }
        #endregion
       
        #region IFixedPageViewModel Members

        /// <summary>
        /// Gets whether the user can navigate directly to this page in Lab Ware Manager dialog;
        /// true if this page supports navigating to it directly by clicking on its step label, false otherwise.
        /// </summary>
        /// <value>Returns true if this page supports navigating to it directly by clicking on its step label, false otherwise.</value>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so the Plates step label can always be clicked.
                return true;
            }
        }

        /// <summary>
        /// Gets the name of the step for that confguration page in LabWare Manager dailog.
        /// For Plate it is "Plates"
        /// </summary>
        /// <value>String value.</value>
        public override string StepLabel
        {
            get
            {
                // The step label is the same text as DisplayName, set in the constructor.
                return DisplayName;
            }
        }

        #endregion

        #region IPlatesViewModel Members

        /// <summary>
        /// Gets the View Model instance of Filter Result average control. 
        /// </summary>
        public ILabwareManagerFilterResultsViewModel<Plate> FilterResultsViewModel
        {
            get { return _filterResultsViewModel;}
            private set { _filterResultsViewModel = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method is used to Get/Create the Plate DataProvider Instance and invokes methods to 
        /// initialize the viewmodel of Filter options view and filter results views.
        /// </summary>
        private void Initialize()
        {
            // Get/Create the Plate DataProvider Instance
            ICoreEngineLabwareManagementProxy labwareManagementDataProvider = Container.Resolve<ICoreEngineLabwareManagementProxy>();
            // EndpointNotFoundException derives from CommunicationException, so it must be caught
            // before it. TimeoutException is separate. All three show the same connection error.
            try
            {
                {
                    IList<LabwareAvailability> availableLabware;

                    using (var WaitCursor = new WaitCursorBlock())
                    {
                        // Create the Filter Option View Model instance, if it is null
                        if (_filterOptionsViewModel == null)
                        {
                            // Created once and reused across activations, so PreviousFilterOption
                            // survives leaving and re-entering the page.
                            _filterOptionsViewModel = Container.Resolve<ILabwareManagerFilterOptionsViewModel>();
                        }

                        // Get the Result for the default filter option
                        availableLabware = labwareManagementDataProvider.GetAvailableLabware(FilterOption.LatestUsed);

                        // Initialize the view model of filter result Average Control
                        if (availableLabware != null)
                        {
                            // A null result leaves the results view model as it was.
                            FilterResultsViewModel.Initialize(availableLabware, Labels.PlateName_lbl);
                        }
                        
                        // When neither flag is set, the filter values loaded earlier are kept and
                        // the service is not asked again.
                        if (_shouldLoadFilterOptionsView || _shouldRefreshFilterDataInfo)
                        {
                            // Fetch the Filter Option View Values to show in filter view
                            var filterOptionsData = labwareManagementDataProvider.FetchFilterValuesForLabwareManager(FilterOption.LatestUsed);
                            if (filterOptionsData != null)
                            {
                                // Initialize the view model of filter option view
                                _filterOptionsViewModel.Initialize(filterOptionsData, Labels.PlateName_lbl);
                            }

                            // Set the filtering option if user has previously filtered data 
                            if (_shouldRefreshFilterDataInfo && _filterOptionsViewModel.PreviousFilterOption != null)
                            {
                                // Reapplies the user's last filter over the freshly initialized
                                // options. A copy is assigned so the stored previous option is not
                                // shared with the editable one.
                                _filterOptionsViewModel.FilterOption = _filterOptionsViewModel.PreviousFilterOption.DeepClone();
                            }

                            // The flags are cleared only when the calls above did not throw. After
                            // a failure, _shouldLoadFilterOptionsView may stay true and
                            // HandleWcfException sets the refresh flag, so the fetch is retried.
                            _shouldLoadFilterOptionsView = false;
                            _shouldRefreshFilterDataInfo = false;
                        }

                        // If user used filter option, then again get the plates for that selected filter options
                        if (_filterOptionsViewModel.PreviousFilterOption != null)
                        {
                            FilterBasedResultEventArguments<Plate> eventArgs = new FilterBasedResultEventArguments<Plate>();
                            // The LatestUsed list is only the default. When a filter was applied
                            // earlier, the plates matching it are fetched again and published,
                            // sorted by name.
                            eventArgs.Result.AddRange(labwareManagementDataProvider.GetAllPlateForLabwareManager(_filterOptionsViewModel.PreviousFilterOption, true).OrderBy(orderByExpression));
                            _quickEventAggregator.GetEvent<FilterBasedResultEvent<Plate>>().Publish(eventArgs);
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException commEx)
            {
                this.HandleWcfException(commEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeOutEx)
            {
                this.HandleWcfException(timeOutEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Runs on success and on every exception, including ones not caught above, so the
                // proxy is always closed.
                this.CloseConnection(labwareManagementDataProvider); // taking care of WCF proxy connection closing   
            }
        }

        /// <summary>
        /// This methods is used to close the connection created between UI and service.
        /// </summary>
        /// <param name="proxy"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: The behavior is same for all exception types.")]
        private void CloseConnection(System.ServiceModel.ICommunicationObject proxy)
        {
            // Skips closing when no proxy was resolved.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// This methods is used to handle the exception raised while accessing the service.
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="errorMessage"></param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // Shows the error, then binds empty results and default filter values so neither child
            // view keeps data from the failed load.
            this.GetLogger().Log(RalsatraLogCategory.Presentation, ex);
            IErrorDialogViewModel errorViewModel = Container.Resolve<IErrorDialogViewModel>();
            errorViewModel.ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Source, errorMessage);

            // bind empty list with control
            FilterResultsViewModel.Initialize(new List<LabwareAvailability>(), Labels.PlateName_lbl);

            // bind default filter option with control           
            _filterOptionsViewModel.Initialize(new LabwareManagerFilterValues(), Labels.PlateName_lbl);

            // Forces the filter values to be fetched again and the previous filter restored on the
            // next activation.
            _shouldRefreshFilterDataInfo = true;
        }

        /// <summary>
        /// This method loads the view for Filter Result and Filter Options
        /// </summary>
        private void LoadView()
        {
            // Prepare the Filter Results View
            if (FilterResultsViewModel.CanPrepare)
            {
                // The region names must match the ones checked in OnActivate and OnViewLoaded.
                FilterResultsViewModel.Prepare(ScopedRegionManager, "FilterResultsViewRegion");
            }

            // Prepare the Filter Options View
            if (_filterOptionsViewModel.CanPrepare)
            {
                _filterOptionsViewModel.Prepare(ScopedRegionManager, "FilterOptionsViewRegion");
            }

            // Activate the Filter Results View
            if (FilterResultsViewModel.CanActivate)
            {
                FilterResultsViewModel.Activate();
            }
                        
            // Activate the Filter Options View
            if (_filterOptionsViewModel.CanActivate)
            {
                _filterOptionsViewModel.Activate();
            }      
        }
        #endregion

        #region Internal Methods This is well known process and uses internal methods.

        /// <summary>
        /// Only defers to the base class; this page adds no command state of its own.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
        }  
        #endregion
    }
}
