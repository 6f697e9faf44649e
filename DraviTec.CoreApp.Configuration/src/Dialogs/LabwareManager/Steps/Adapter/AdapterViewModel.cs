using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs;
using DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.SubDialogs.LabwareFilterResults;
using DraviTec.CoreApp.Configuration.Events;
using DraviTec.CoreApp.Configuration.Resources;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Worktable;
using System.Diagnostics.CodeAnalysis;


namespace DraviTec.CoreApp.Configuration.Dialogs.LabwareManager.Steps.Adapter
{
    /// <summary>
    /// ViewModel of the Adapter step of the wizard
    /// </summary>
    /// <remarks>DraviTec</remarks>
    public class AdapterViewModel : FixedPageViewModelBase, IAdapterViewModel
    {
        #region Local Variables      
         /// <summary>
        /// Labware Manager Filter Options View Model
        /// </summary>
         ILabwareManagerFilterOptionsViewModel labwareManagerFilterViewModel;

        /// <summary>
        /// Event aggregator
        /// </summary>
        IEventAggregator eventAggregator;

        /// <summary>
        /// Holds the first execution status of WhenActivated method
        /// </summary>
         bool firstTimeActivation;

        /// <summary>
        /// In order to check if the Apply the Filter options is applied from previous screen.
        /// </summary>
         bool wasFilterOptionsAppliedFromPreviousScreen;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterViewModel"/> class
        /// with the specified controller.
        /// </summary>
        /// <param name="container">The container.</param>
        public AdapterViewModel(IUnityContainer container) : base(container)
        {
            // The page starts invalid until a PageValidationChangedEvent or a core engine reload
            // marks it valid.
            IsPageValid = false;
            wasFilterOptionsAppliedFromPreviousScreen = false;
            // With this set, the first OnActivate fetches the filter values from the core service.
            firstTimeActivation = true;
            DisplayName = Labels.AdapterName_lbl;
        }

        /// <summary>
        /// Gets a value indicating whether this page can navigate directly to another allowed page.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this page can navigate directly to another; otherwise <c>false</c>.</value>
        /// <remarks>DraviTec - Labware Manager - Adapter</remarks>
        public override bool CanNavigateDirectlyToPage
        { get { return true; } }


        /// <summary>
        /// Label to be used in Steps EJect
        /// </summary>
        public override string StepLabel
        {
            // DisplayName is set in the constructor, so every Initialize call gets the localized
            // adapter label.
            get { return this.DisplayName; }
        }

        /// <summary>
        /// Gets or sets the filter results view model.
        /// </summary>
        /// <value>The filter results view model.</value>
        public ILabwareManagerFilterResultsViewModel<Common.ObjectModel.Worktable.Adapter> FilterResultsViewModel { get; private set; }

        /// <summary>
        /// Invoke WCF Connection Close
        /// </summary>
        /// <param name="proxy"></param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "GL: The behavior is same for all exception types.")]
        void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped, so the close helper only ever receives a real connection.
            if (proxy == null)
            {
                return;
            }
            ProxyCloseConnection.CloseConnection(proxy, GetLogger());
        }

        /// <summary>
        /// Handle what happens when there is WCF exception.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <param name="errorMessage">The error message.</param>
        void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            GetLogger().Log(RalsatraLogCategory.Exception, ex);
            // Open the Error Message Box
            Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.ErrorDialog_HeaderName_lbl);

            // Not Connected, Hence No Filter Option
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.SystemInfo, errorMessage);
            // As its created with default filter options, calling this API for initializing.
            FilterResultsViewModel.Initialize(new List<LabwareAvailability>(), StepLabel);

            // Both children get empty data so they can still render. The flag makes the next
            // activation fetch the filter values again and restore the previous filter option.
            labwareManagerFilterViewModel.Initialize(new LabwareManagerFilterValues(), StepLabel);
            wasFilterOptionsAppliedFromPreviousScreen = true;
        }

        /// <summary>
        /// Loads the view.
        /// </summary>
        void LoadView()
        {
            // LoadView runs from OnActivate and from OnViewLoaded. Each step depends on the
            // child's own Can flag.
            if (FilterResultsViewModel.CanPrepare)
            {
                // Load it start in activation itself so that when you got this view 
                // model other views need not wait unti the data comes from core
                FilterResultsViewModel.Prepare(ScopedRegionManager, StepRegions.FilterResults);
            }

            if (labwareManagerFilterViewModel.CanPrepare)
            {
                // Load it start in activation itself so that when you got this view 
                // model other views need not wait unti the data comes from core
                labwareManagerFilterViewModel.Prepare(ScopedRegionManager, StepRegions.FilterOptions);
            }

            // Activation comes only after both children have been prepared into their regions.
            if (FilterResultsViewModel.CanActivate)
            {
                FilterResultsViewModel.Activate();
            }
            if (labwareManagerFilterViewModel.CanActivate)
            {
                labwareManagerFilterViewModel.Activate();
            }

        }

        /// <summary>
        /// Reloads a coreEngineData.
        /// </summary>
        private void ReloadCoreEngineData(EmptyEventArgument args)
        {
            // FilterOption.None asks for the adapters, which this step lists and saves.
            ICoreEngineLabwareManagementProxy proxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();
            bool isM1Exist = false;
            bool isR1Exist = false;

            // Valid by default. It is cleared below only when a required socket is missing.
            IsPageValid = true;

            IList<LabwareAvailability> labwareAvailables;
            try
            {
                labwareAvailables = proxy.GetAvailableLabware(FilterOption.None);
            }
            finally
            {
                CloseConnection(proxy);
            }

            foreach (LabwareAvailability availability in labwareAvailables)
            {
                // Every compatible socket of every labware is checked, so one M1 or R1 anywhere is
                // enough.
                foreach (Socket socket in availability.CompatibleSockets)
                {
                    if (socket.Name.Equals(SocketNames.M1))
                    {
                        isM1Exist = true;
                    }
                    else if (socket.Name.Equals(SocketNames.R1))
                    {
                        isR1Exist = true;
                    }
                }
            }

            //if the labwareAvailables count is 0 or there is no Robotic Adapter then they can not select Second Adapter.

            if ((labwareAvailables.Count == 0) || (!isR1Exist))
            {
                //Checking the value of "InstrumentType" of AppSetting to get the instrument type
                if (System.Configuration.ConfigurationManager.AppSettings["InstrumentType"].Equals(Infrastructure.Utility.InstrumentType.DraviTec.ToString()) && (!isM1Exist))
                {
                    IsPageValid = false;
                }
                else if (System.Configuration.ConfigurationManager.AppSettings["InstrumentType"].Equals(Infrastructure.Utility.InstrumentType.QIAcubeHT.ToString()))
                {
                    IsPageValid = false;
                }
            }
        }

        /// <summary>
        /// Update the overall validation of the page
        /// </summary>
        /// <param name="args">The event parameter for the pages validation.</param>
        void UpdateValidation(PageValidationChangedEventArgument args)
        {
            // Child pages can override the value set by ReloadCoreEngineData. Whichever writes
            // last wins.
            IsPageValid = args.IsPageValid;
        }

        /// <summary>
        /// WhenActivated, this method is called
        /// </summary>
        /// <remarks>DraviTec - Labware Browser - Labware Filter</remarks>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
        protected override void OnActivate()
        {
            // The proxy is resolved outside the try so that the finally block can close it on
            // every path.
            ICoreEngineLabwareManagementProxy proxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();

            base.OnActivate();

            // EndpointNotFoundException derives from CommunicationException, so its catch has to
            // come first. All three failures show the same connection-failed dialog. Other
            // exceptions propagate after the proxy is closed.
            try
            {
                // logging the step name
                GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.SystemInfo,
                    new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnActivate_msg, DisplayName));

                // This is subscribed on every activation and unsubscribed in OnDeactivate, so
                // there is one handler per active period.
                eventAggregator.GetEvent<PageValidationChangedEvent>().Subscribe(UpdateValidation);

                // The wait cursor covers the remote calls. Disposing it restores the cursor even
                // when a call throws.
                using (WaitCursorBlock waitCursorBlock = new WaitCursorBlock())
                {
                    if (labwareManagerFilterViewModel == null)
                    {
                        // This is resolved once and kept across activations, so
                        // PreviousFilterOption survives leaving and returning to the step.
                        labwareManagerFilterViewModel = Container.Resolve<ILabwareManagerFilterOptionsViewModel>();
                    }

                    IList<LabwareAvailability> availableLabware =  proxy.GetAvailableLabware(FilterOption.None);
                        // A null result leaves the results view model with its earlier data.
                        if (availableLabware != null)
                        {
                            FilterResultsViewModel.Initialize(availableLabware, StepLabel);
                        }

                        // Filter values are fetched only on the first activation or after a
                        // connection failure reset them. Other activations keep the user's current
                        // options.
                        if ((firstTimeActivation == true) ||
                            (wasFilterOptionsAppliedFromPreviousScreen == true))
                        {
                            LabwareManagerFilterValues filterValues = proxy.FetchFilterValuesForLabwareManager(FilterOption.None);
                            if (filterValues != null)
                            {
                                labwareManagerFilterViewModel.Initialize(filterValues, StepLabel);
                            }

                            if (wasFilterOptionsAppliedFromPreviousScreen == true)
                            {
                                if (labwareManagerFilterViewModel.PreviousFilterOption != null)
                                {
                                    // The saved option is restored as a deep copy, so later edits
                                    // don't change PreviousFilterOption.
                                    labwareManagerFilterViewModel.FilterOption = labwareManagerFilterViewModel.PreviousFilterOption.DeepClone();
                                }
                            }

                            // Clearing both flags makes later activations skip the fetch.
                            firstTimeActivation = false;
                            wasFilterOptionsAppliedFromPreviousScreen = false;
                        }

                        // This republishes the adapters for the last applied filter, sorted by
                        // name, so the results match it again on return.
                        if (labwareManagerFilterViewModel.PreviousFilterOption != null)
                        {
                            FilterBasedResultEventArguments<Common.ObjectModel.Worktable.Adapter> tApply = new FilterBasedResultEventArguments<Common.ObjectModel.Worktable.Adapter>();

                            tApply.Result.AddRange(proxy.GetAllAdapterForLabwareManager(labwareManagerFilterViewModel.PreviousFilterOption).OrderBy(a => a.Name));
                            eventAggregator.GetEvent<FilterBasedResultEvent<Common.ObjectModel.Worktable.Adapter>>().Publish(tApply); // Filter Action Event
                        }
                }
            }
            catch (EndpointNotFoundException proxyEx)
            {
                //Show the Message to the user with Opening up the Error Message Box
                HandleWcfException(proxyEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch(CommunicationException proxyEx)
            {
                    //Show the Message to the user with Opening up the Error Message Box
                    HandleWcfException(proxyEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException proxyEx)
            {
                //Show the Message to the user with Opening up the Error Message Box
                HandleWcfException(proxyEx, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // This runs after a success and after a handled failure alike.
                CloseConnection(proxy);
            }

            // If both region defined, then only load the views
            if (ScopedRegionManager.Regions.ContainsRegionWithName(StepRegions.FilterResults) && ScopedRegionManager.Regions.ContainsRegionWithName(StepRegions.FilterOptions))
            {
                // Can prepare the Filter Results View Model, so that both ViewModel and View is created and called Initialize method.
                // Avoid next request to be waiting for the load the data again.
                LoadView();
            }
        }

        /// <summary>
        /// virtual Method that can be overides by the deriving class to take action when Action is required
        /// to release the entity.
        /// </summary>
        protected override void OnRelease()
        {
            // This removes the CoreEngineAliveEvent handler added in OnPrepare, so a released page
            // no longer reloads.
            base.OnRelease();

            // since we are releasing, we do not want to publish events.
            // Unsubcribe to the CoreEngineAliveEvent event.
            eventAggregator.GetEvent<CoreEngineAliveEvent>().Unsubscribe(ReloadCoreEngineData);
        }

        /// <summary>
        /// WhenDeactivated, this method is called
        /// </summary>
        /// <remarks>DraviTec - Labware Browser - Labware Filter</remarks>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Children are only deactivated when they report that they can be.
            if (FilterResultsViewModel.CanDeactivate)
            {
                FilterResultsViewModel.Deactivate();
            }
            if (labwareManagerFilterViewModel.CanDeactivate)
            {
                labwareManagerFilterViewModel.Deactivate();
            }

            // unsubscription to pageValidationChanged event
            eventAggregator.GetEvent<PageValidationChangedEvent>().Unsubscribe(UpdateValidation);

            // logging the navigation away from the step
            GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.SystemInfo,
                    new RalsatraMessage(LogMessages.MessageKeys.LabwareBrowser_OnDeactivate_msg, DisplayName));
        }

        /// <summary>
        /// Done With View Loaded
        /// </summary>
        /// <remarks>DraviTec</remarks>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // OnActivate loads the views only when both regions already exist. This call covers
            // the case where the regions appear only once the view is loaded.
            LoadView();
        }

        /// <summary>
        /// Virtual method that can be overridden by the deriving class to take any action after prepare action is called.
        /// Before it loads it sets up the required mvvm architecutre for it.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // HandleWcfException, LoadView and OnDeactivate all use FilterResultsViewModel, so
            // preparation must come before them.
            FilterResultsViewModel = Container.Resolve<ILabwareManagerFilterResultsViewModel<Common.ObjectModel.Worktable.Adapter>>();

             // Get an instance of the event aggregator
            eventAggregator = Container.Resolve<IEventAggregator>();

            // Subscribing to notify the View when Core Engine comes alive
            eventAggregator.GetEvent<DraviTec.CoreApp.Infrastructure.Events.CoreEngineAliveEvent>().Subscribe(ReloadCoreEngineData);
        }
    }
}
