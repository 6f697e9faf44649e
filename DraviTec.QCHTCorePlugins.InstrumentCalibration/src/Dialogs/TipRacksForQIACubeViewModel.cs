/*
 * Drives the wizard page on which the tip racks in sockets A1 and A2 are calibrated. It keeps a
 * two-socket worktable, one pipettor position view model per socket, and the tip rack data fetched
 * from core engine proxies for the selected socket. Preparing the page subscribes to engine,
 * instrument and import events and marks each socket loaded whose calibration the engine reports,
 * loading the view creates and activates the pipettor view models, and activation adds the
 * calibration-click and busy-dialog handlers. A calibration click, honoured only after the
 * environment event matched Constants.IdentifierVariable.PROD, enables Save and Cancel and on a
 * background task homes the axes, updates the engine worktable and moves to the socket; Save then
 * stores the calibration and marks the socket loaded. Socket switches pass through a worktable
 * PropertyChanged handler that asks before dropping an unsaved position, and the page is valid
 * once every available socket is loaded.
 */
#region NameSpaces used

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Threading.Tasks;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using MessageKeys = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.Messages.MessageKeys;
using LogMessages = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.LogMessages;
using ErrorMessages = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.ErrorMessages;
using Ralsatra.ApplicationFramework.Presentation;
using System.Reflection;
using Labels = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.Labels;

#endregion Namespaces Used

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    #region Class Header

    /// <summary>
    /// This view model takes care about the logic for the tip rack calibration page.
    /// </summary>
    [HasSelfValidation]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
    public class TipRacksForQIACubeViewModel : FlexiblePageViewModelBase, ITipRacksForQIACubeViewModel
    {
        #region Fields

        /// <summary>
        /// Filled by GetTipRackDetails for selectedSocketName; its TipRackId is sent by Save and
        /// Test Tip Pickup, and the whole object is the socket content sent to the engine worktable
        /// in OnPerformCalibrationClick.
        /// </summary>
        private TipRack tipRackInformation;
        /// <summary>
        /// String form of the first name of the selected socket, passed to every engine call on
        /// this page; WorkTableSocket_PropertyChanged and OnViewLoaded keep it in step with
        /// Worktable.SelectedSocket.
        /// </summary>
        private string selectedSocketName;
        /// <summary>
        /// Last answer from CheckTipRackStatusForSocket; it is a field so that a failed engine call
        /// returns the previous answer, false before any call succeeds.
        /// </summary>
        private bool isSocketStatus;
        /// <summary>
        /// Only CreateDummyDataForInput assigns it.
        /// </summary>
        private WellControlSummaryTO inputSampleList;
        /// <summary>
        /// Holds the engine answer for the socket last checked in the
        /// TipRacksEnabilityOnStartService loop.
        /// </summary>
        private bool isTipCalibrationDown;
        /// <summary>
        /// These three flags are what the CanExecute handlers of the Save, Cancel and Test Tip
        /// Pickup commands return.
        /// </summary>
        private bool isSaveXYPositionEnabled;
        private bool isCancelEnable;
        private bool isTestTipPickupEnable;
        /// <summary>
        /// Same list instance as Worktable.Sockets, assigned in the constructor.
        /// </summary>
        private IRalsatraObservableList<SocketTO> socketList;
        /// <summary>
        /// The socket the page has accepted; during WorkTableSocket_PropertyChanged it can differ
        /// from Worktable.SelectedSocket until the user confirms a switch.
        /// </summary>
        private SocketTO selectedSocket;
        private SocketTO previousSelectedSocket;
        /// <summary>
        /// One pipettor position view model per socket name, keyed by the first entry of
        /// SocketTO.SocketName and filled in OnViewLoaded.
        /// </summary>
        private Dictionary<SocketName, IPipettorPositionViewModel> pipettorPositionList;
        /// <summary>
        /// The pipettor position view model that is shown now; set in OnViewLoaded and switched by
        /// ShowPipettorForSocket.
        /// </summary>
        private IPipettorPositionViewModel currentVM;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Shared busy dialog: shown before each background engine call and closed by
        /// ShowBusyDialog, ShowMessage and the engine and instrument status handlers.
        /// </summary>
        private IBusyDialogViewModel busyDialogViewModel;
        /// <summary>
        /// Set when a calibration click starts; tells CheckCoreEngineStatus and
        /// OnInstrumnetStateChange to publish the events that re-enable the other calibration
        /// pages, and cleared on a confirmed socket switch or an engine stop.
        /// </summary>
        private bool enableAutomaticTipCalibrationState;
        /// <summary>
        /// True only when the last CheckCalibrationForCurrentEnvironmentEvent named
        /// Constants.IdentifierVariable.PROD; OnPerformCalibrationClick does nothing while it is
        /// false.
        /// </summary>
        private bool enviromentName;
        private bool isFirstSocketSelected;
        /// <summary>
        /// Rebuilt from socketList by GetSortedSockets on each view load.
        /// </summary>
        private List<SocketTO> sortedSockets;
        private RalsatraObservableList<SocketTO> sockets;
        private WorkTableTO worktable;
        private RalsatraCommand saveXYPositionCommand;
        private RalsatraCommand cancelCommand;
        private RalsatraCommand testTipPickupCommand;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TipRacksForQIACubeViewModel"/> class with
        /// the events and the busy dialog from the plug-in's container, no pipettor position
        /// view models yet (OnViewLoaded adds one per socket), its worktable of the engine's two
        /// tip-rack sockets (A1 selected, then A2; socketList holds the same sockets), its
        /// commands, and the handler by which it hears the wizard select the other socket.
        /// </summary>
        public TipRacksForQIACubeViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // The aggregator is kept because event subscriptions are added and removed throughout
            // the page life cycle, not only here.
            this.eventAggregator = eventAggregator;
            this.busyDialogViewModel = container.Resolve<IBusyDialogViewModel>();
            // Left empty here; OnViewLoaded adds the view models once the view and its scoped
            // region manager exist.
            this.pipettorPositionList = new Dictionary<SocketName, IPipettorPositionViewModel>();
            this.sortedSockets = new List<SocketTO>();
            var tipRackSockets = new RalsatraObservableList<SocketTO>();
            // Each socket gets exactly one name, so the rest of the class can read
            // SocketName.First() or SocketName[0] as the socket's identity.
            foreach (SocketName socketName in new[] { SocketName.A1, SocketName.A2 })
            {
                var socket = new SocketTO();
                socket.SocketName.Add(socketName);
                tipRackSockets.Add(socket);
            }

            // The worktable wraps the two sockets built above, A1 first and then A2.
            this.Worktable = new WorkTableTO(tipRackSockets);
            // socketList and Worktable.Sockets are the same list, so flags set through either,
            // such as IsLoaded, are seen by CheckSelfValidation.
            this.socketList = this.Worktable.Sockets;
            // A1 is selected before AddHandler runs, so this initial selection does not reach
            // WorkTableSocket_PropertyChanged.
            this.Worktable.SelectedSocket = this.Worktable.Sockets[0];
            this.Worktable.SelectedSocket.IsSelected = true;
            // The page's own selection starts equal to the worktable's, which OnViewLoaded relies
            // on when it activates the view model for SelectedSocket.
            this.SelectedSocket = this.Worktable.SelectedSocket;
            // Commands must exist before the handler is attached, because
            // WorkTableSocket_PropertyChanged calls SaveXYPositionCommand.CanExecute and
            // CancelCommand.
            this.CreateLocalCommands();
            this.AddHandler();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// On prepare
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Call the property change for when users navigates Doors from complete to this page
            Worktable.SelectedSocket.IsSelected = false;
            // Setting the value back to true after false makes the socket raise a change even
            // though its final state is unchanged.
            Worktable.SelectedSocket.IsSelected = true;

            // These six subscriptions stay live while the page is inactive and are removed only in
            // OnRelease.
            eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Subscribe(DisplayImportCalibrationData);
            eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckCoreEngineStatus);
            eventAggregator.GetEvent<InstrumentConnectedEvent>().Subscribe(RestoreCurrentStepBehavior);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
            eventAggregator.GetEvent<CheckCalibrationForCurrentEnvironmentEvent>().Subscribe(AssignEnvironmentName);
            eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Subscribe(ShowAvailableSteps);
            // Asks the engine for each socket's calibration state now, so a page re-entered after
            // work on another page shows current loaded flags.
            TipRacksEnabilityOnStartService();
        }

        /// <summary>
        /// Hooks the interaction logic of the view to the model when the page is activated.
        /// </summary>
        protected override void OnActivate()
        {
            // Write a debug log: ViewModel 'Activate' is called
            var message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, DisplayName);
            // The log entry carries the page's DisplayName so activation of different pages can be
            // told apart.
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);

            base.OnActivate();

            //Hook the events and commands from UI to model here
            eventAggregator.GetEvent<PerformCalibrationClickEvent>().Subscribe(OnPerformCalibrationClick);
            // Calibration clicks and busy-dialog close requests are handled only while the page is
            // active; OnDeactivate removes both.
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(ShowBusyDialog);
        }

        /// <summary>
        /// Unhooks the interaction logic of the view from the model when the page is deactivated.
        /// </summary>
        protected override void OnDeactivate()
        {
            // Write a debug log: ViewModel 'De-activate' is called
            var message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);

            // UnHook the events and commands from UI to model here
            eventAggregator.GetEvent<PerformCalibrationClickEvent>().Unsubscribe(OnPerformCalibrationClick);
            // Unsubscribing before the base call mirrors OnActivate, where the base call comes
            // before subscribing.
            eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(ShowBusyDialog);

            base.OnDeactivate();
        }

        /// <summary>
        /// The actions to be performed after the View is loaded.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // Refreshes SortedSockets from socketList before the per-socket view models are built.
            GetSortedSockets();
            foreach (SocketTO socket in socketList)
            {
                // The key check makes repeated view loads reuse the view models created on the
                // first load instead of adding duplicates, which Dictionary.Add would reject.
                if (!pipettorPositionList.Keys.Contains(socket.SocketName[0]))
                {
                    // Each socket gets its own instance from the container, prepared into the
                    // shared pipettor region.
                    IPipettorPositionViewModel pipettorPositionView = Container.Resolve<IPipettorPositionViewModel>();
                    pipettorPositionView.Prepare(ScopedRegionManager, Constants.RegionNames.PipettorRegionName);
                    // Called with ChooseDisplayButton.SaveButton and false for every new view
                    // model.
                    pipettorPositionView.SelectionButtons(ChooseDisplayButton.SaveButton, false);
                    pipettorPositionList.Add(socket.SocketName[0], pipettorPositionView);
                }
            }

            // Create the parameters for IPipettorPositionViewModel
            // This parameter will provide the current system, XYZ mode and current labware on the lid
            if (pipettorPositionList[Worktable.SelectedSocket.SocketName[0]] != null)
            {
                // The lookup uses Worktable.SelectedSocket while the activation below uses
                // SelectedSocket; after construction both point to A1.
                if (pipettorPositionList[Worktable.SelectedSocket.SocketName[0]].CanActivate)
                {
                    // If the view model cannot activate, currentVM and selectedSocketName keep
                    // their earlier values, null on the first load, and GetTipRackDetails receives
                    // that value.
                    pipettorPositionList[SelectedSocket.SocketName[0]].Activate();
                    currentVM = pipettorPositionList[SelectedSocket.SocketName[0]];
                    selectedSocketName = Convert.ToString(Worktable.SelectedSocket.SocketName.First(), CultureInfo.CurrentCulture);
                }
            }

            // Publishes the selected socket's calibration state and sets Test Tip Pickup from it.
            UpdatePipettorOnStatusAvailability();
            GetTipRackDetails(selectedSocketName);
            // Runs validation after the pipettor and tip rack state are in place.
            Validate();
        }

        /// <summary>
        /// HomeAllAxis
        /// </summary>
        private void HomeAllAxis()
        {

            // Resolves its own maintenance proxy; it is called from the background task in
            // OnPerformCalibrationClick.
            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
            // The three listed exception types are reported here and not rethrown, so the caller
            // goes on to UpdateWorkTableWithSocket and MoveToSocket even when homing failed.
            try
            {
                coreEngineInstrumentConfigurationProxy.HomeAllAxes();
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                HandleWcfException(endpointNotFoundException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException communicationException)
            {
                HandleWcfException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeoutException)
            {
                HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // The proxy is closed on success and on each caught or uncaught failure alike.
                CloseConnection(coreEngineInstrumentConfigurationProxy);
            }
        }

        /// <summary>
        /// Logs the exception, shows the error dialog with the calibration header, then logs the
        /// user message at error level; the background tasks in this class call it too.
        /// </summary>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            GetLogger().Log(RalsatraLogCategory.Exception, ex);
            Container.Resolve<IErrorDialogViewModel>().ShowError(errorMessage, Labels.Calibration_ErrorDialog_HeaderName_lbl);
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Important, errorMessage);
        }

        /// <summary>
        /// Called when the View has to be unloaded.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // Removes exactly the six handlers added in OnPrepare, one for one.
            eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Unsubscribe(DisplayImportCalibrationData);
            eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineStatus);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumnetStateChange);
            eventAggregator.GetEvent<InstrumentConnectedEvent>().Unsubscribe(RestoreCurrentStepBehavior);
            eventAggregator.GetEvent<CheckCalibrationForCurrentEnvironmentEvent>().Unsubscribe(AssignEnvironmentName);
            eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Unsubscribe(ShowAvailableSteps);
        }

        private void AssignEnvironmentName(CheckCalibrationForCurrentEnvironmentEventArgs obj)
        {
            // Any other environment name, including null, leaves the flag false.
            if (obj.CurrentEnvironmentName == Constants.IdentifierVariable.PROD)
            {
                enviromentName = true;
            }
            else
            {
                enviromentName = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// SortedSockets
        /// </summary>
        public List<SocketTO> SortedSockets
        {
            // GetSortedSockets clears and refills the list this returns, then replaces the field
            // with a new list, so a caller holding the earlier list keeps a list that is not
            // refreshed again.
            get { return sortedSockets; }
        }

        /// <summary>
        /// IsFirstSocketSelected
        /// </summary>
        public bool IsFirstSocketSelected
        {
            get
            {
                return isFirstSocketSelected;
            }
            set
            {
                // Unchanged values raise no notification.
                if (isFirstSocketSelected == value)
                {
                    return;
                }

                isFirstSocketSelected = value;
                OnPropertyChanged(Constants.PropertyNames.IsFirstSocketSelected);
            }
        }

        /// <summary>
        /// Gets or sets the tip rack informations
        /// </summary>
        public TipRack TipRackInformation
        {
            get
            {
                return tipRackInformation;
            }
            set
            {
                // Compares with !=, so assigning a different object with the same content still
                // notifies.
                if (tipRackInformation != value)
                {
                    tipRackInformation = value;
                    OnPropertyChanged(Constants.PropertyNames.TipRackInformation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected socket
        /// </summary>
        public SocketTO SelectedSocket
        {
            get
            {
                return selectedSocket;
            }
            set
            {
                // Assigned only on paths where the new socket is accepted; a declined switch
                // leaves it unchanged.
                if (selectedSocket != value)
                {
                    selectedSocket = value;
                    OnPropertyChanged(Constants.PropertyNames.SelectedSocket);
                }
            }
        }

        /// <summary>
        /// Gets or sets the previous selected socket
        /// </summary>
        public SocketTO PreviousSelectedSocket
        {
            get
            {
                return previousSelectedSocket;
            }
            set
            {
                // Set at the start of each handled SelectedSocket change to the page's current
                // selection, so a declined switch can restore it.
                if (previousSelectedSocket != value)
                {
                    previousSelectedSocket = value;
                    OnPropertyChanged(Constants.PropertyNames.PreviousSelectedSocket);
                }
            }
        }

        /// <summary>
        /// Gets the sample for tip rack.
        /// </summary>
        public WellControlSummaryTO InputSampleList
        {
            get
            {
                // Stays null unless CreateDummyDataForInput has run; the property raises no change
                // notification.
                return inputSampleList;
            }
        }

        /// <summary>
        /// Gets the is save X Y position enabled.
        /// </summary>
        public bool IsSaveXYPositionEnabled
        {
            get
            {
                return isSaveXYPositionEnabled;
            }
            // The setter raises PropertyChanged only; the command's CanExecute is re-read after
            // ReevaluateCommandsCanExecute, which the callers run.
            set
            {
                if (isSaveXYPositionEnabled == value)
                {
                    return;
                }

                isSaveXYPositionEnabled = value;
                OnPropertyChanged(Constants.PropertyNames.IsSaveXYPositionEnabled);
            }
        }

        /// <summary>
        /// Gets the is Cancel enable.
        /// </summary>
        public bool IsCancelEnable
        {
            get
            {
                return isCancelEnable;
            }
            // Read by OnCancelCommandCanExecute, and by ShowPipettorForSocket through
            // CancelCommand.CanExecute.
            set
            {
                if (isCancelEnable == value)
                {
                    return;
                }

                isCancelEnable = value;
                OnPropertyChanged(Constants.PropertyNames.IsCancelEnabled);
            }
        }
        /// <summary>
        /// Read by OnTestTipPickUpCommandCanExecute; set from the engine's calibration state for
        /// the selected socket, or true after a successful save.
        /// </summary>
        public bool IsTestTipPickupEnable
        {
            get
            {
                return isTestTipPickupEnable;
            }
            set
            {
                if (isTestTipPickupEnable == value)
                {
                    return;
                }

                isTestTipPickupEnable = value;
                OnPropertyChanged(Constants.PropertyNames.IsTestTipPickupEnabled);
            }
        }

        /// <summary>
        /// Gets Lis of Rack
        /// </summary>
        public RalsatraObservableList<SocketTO> Sockets
        {
            // The backing field is never assigned in this class, so this returns null unless a
            // subclass sets it.
            get { return sockets; }
            private set { sockets = value; }
        }

        /// <summary>
        /// Gets or sets the Worktable
        /// </summary>
        public WorkTableTO Worktable
        {
            get { return worktable; }
            // Only the reference changes; the PropertyChanged handler stays on whichever instance
            // was current when AddHandler last ran.
            set { worktable = value; }
        }

        /// <summary>
        /// Gets the sorted sockets.
        /// </summary>

        private void GetSortedSockets()
        {
            // Copies socketList in its current order and drops repeats by SocketTO's equality; no
            // ordering is applied.
            SortedSockets.Clear();
            SortedSockets.AddRange(socketList);
            sortedSockets = SortedSockets.Distinct().ToList();
        }

        /// <summary>
        /// Gets the tip rack informations
        /// </summary>
        /// <param name="tipRackSocketName">Deck Name</param>
        private void GetTipRackDetails(string tipRackSocketName)
        {
            // Resolves a fresh calibration proxy for each call and closes it in finally.
            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // On a caught failure only a log entry is written, no dialog is shown, and
                // TipRackInformation keeps the rack of the previously fetched socket.
                this.TipRackInformation = coreEngineInstrumentConfigurationProxy.GetTipRackForTipRackCalibration(tipRackSocketName);
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, endpointNotFoundException);
            }
            catch (CommunicationException communicationException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, timeoutException);
            }
            finally
            {
                CloseConnection(coreEngineInstrumentConfigurationProxy);
            }
        }

        private void TipRacksEnabilityOnStartService()
        {
            // One proxy serves all sockets in the loop and is closed once in finally.
            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                foreach (SocketTO socket in socketList)
                {
                    // For example, if A1 reports true and A2 false, A1 gets IsLoaded true and
                    // IsPageValid is set false, then Validate runs.
                    isTipCalibrationDown = coreEngineInstrumentConfigurationProxy.TipRackCalibrationStatus(Convert.ToString(socket.SocketName.First(), CultureInfo.CurrentCulture));
                    if (isTipCalibrationDown)
                    {
                        // No path in this class sets IsLoaded back to false, so a socket once
                        // loaded stays loaded.
                        socket.IsLoaded = true;
                    }
                    else
                    {
                        ////No recovery action
                        IsPageValid = false;
                    }
                }
                // Skipped when a call fails part way; sockets already checked keep their new
                // flags.
                Validate();
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, endpointNotFoundException);
            }
            catch (CommunicationException communicationException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, timeoutException);
            }
            finally
            {
                CloseConnection(coreEngineInstrumentConfigurationProxy);
            }
        }


        /// <summary>
        /// Asks the engine whether the given socket is calibrated; on a caught failure it returns
        /// the field's previous value.
        /// </summary>
        private bool CheckTipRackStatusForSocket(string socketName)
        {
            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                if (coreEngineInstrumentConfigurationProxy.TipRackCalibrationStatus(socketName))
                {
                    isSocketStatus = true;
                }
                else
                {
                    isSocketStatus = false;
                }
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, endpointNotFoundException);
            }
            catch (CommunicationException communicationException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, timeoutException);
            }
            finally
            {
                CloseConnection(coreEngineInstrumentConfigurationProxy);
            }
            return isSocketStatus;
        }
        /// <summary>
        /// To implement the Design time data for InputWellsControl
        /// </summary>
        public void CreateDummyDataForInput()
        {
            // Builds a new summary holding eight identical wells, each with Id 1, a background
            // legend and row 1, column 1; it is not called from this class.
            inputSampleList = new WellControlSummaryTO();

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });

            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });
            inputSampleList.WellControlSummary.Add(new WellControlTO
            {
                Id = 1,
                Legend = OrderType.BackgroundWell,
                IsAutoCalibrated = false,
                IsAssigned = false,
                WellPosition = new DraviTec.Common.ObjectModel.Worktable.Position
                {
                    Row = 1,
                    Column = 1,
                    Label = ""
                }
            });
        }

        /// <summary>
        /// Adding Handler for PropertyChange when first loaded
        /// </summary>
        private void AddHandler()
        {
            // Called from the constructor and again at the end of each handled SelectedSocket
            // change; RemoveHandler detaches it for the duration of that handling.
            Worktable.PropertyChanged += WorkTableSocket_PropertyChanged;
        }

        /// <summary>
        /// Removing Handler for PropertyChange
        /// </summary>
        private void RemoveHandler()
        {
            Worktable.PropertyChanged -= WorkTableSocket_PropertyChanged;
        }

        /// <summary>
        /// Handles the property changed event of the current worktable.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "AB: Needed.")]
        private void WorkTableSocket_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any worktable property change turns Test Tip Pickup off; only the accepted-switch
            // paths call UpdatePipettorOnStatusAvailability, which turns it back on.
            IsTestTipPickupEnable = false;
            string propertyName = e.PropertyName;
            // Changes of other worktable properties end here.
            if (propertyName == PropertyHelper.GetPropertyName<WorkTableTO>(p => p.SelectedSocket))
            {
                // Detaching first keeps the revert of Worktable.SelectedSocket below from
                // re-entering this handler.
                RemoveHandler();
                // The local worktable and selectedSocket hide the fields of the same name;
                // selectedSocket is the newly chosen socket.
                var worktable = sender as WorkTableTO;
                SocketTO selectedSocket = worktable.SelectedSocket;
                // Records the page's current selection before it can change, for the revert in the
                // decline branch.
                PreviousSelectedSocket = SelectedSocket;
                //If IsDirty show the messagebox and check
                if (SaveXYPositionCommand.CanExecute(null))
                {
                    var message = new RalsatraMessage(MessageKeys.Calibration_TipRackCalib_Unsaved_msg);
                    var confirmationDialog = Container.Resolve<IConfirmationDialogViewModel>();
                    GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);
                    // The user's answer is logged before it is acted on.
                    var confirmationResult = confirmationDialog.ShowConfirmation(message, Resources.Messages.Confirmation_msg);
                    GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, new RalsatraMessage(LogMessages.MessageKeys.Calibration_UserSelection_log, confirmationResult));
                    if (confirmationResult == MessageBoxResult.OK)
                    {
                        // Confirming discards the unsaved position. For the A1 and A2
                        // sockets, CheckSocketName then runs CancelCommand through
                        // ShowPipettorForSocket while Cancel is still enabled, and that re-enables
                        // the other pages.
                        enableAutomaticTipCalibrationState = false;
                        // The page's selection follows the worktable only once the user agrees to
                        // drop the unsaved position.
                        SelectedSocket = selectedSocket;
                        selectedSocketName = Convert.ToString(SelectedSocket.SocketName.First(), CultureInfo.CurrentCulture);
                        CheckSocketName(selectedSocket);
                        UpdatePipettorOnStatusAvailability();
                    }
                    else
                    {
                        // The decline branch restores the worktable selection and leaves
                        // SelectedSocket and the pipettor view as they were, so Save and Cancel
                        // stay enabled.
                        Worktable.SelectedSocket = PreviousSelectedSocket;
                        selectedSocketName = Convert.ToString(Worktable.SelectedSocket.SocketName.First(), CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    // No unsaved position: the switch is taken at once, and Cancel is run by
                    // ShowPipettorForSocket only if it is still enabled.
                    SelectedSocket = selectedSocket;
                    CheckSocketName(selectedSocket);
                    UpdatePipettorOnStatusAvailability();
                }

                // Recomputed from the worktable in every branch; after a decline from A1 to A2 it
                // names A1 again and A1's rack is reloaded.
                selectedSocketName = Convert.ToString(Worktable.SelectedSocket.SocketName[0], CultureInfo.CurrentCulture);
                GetTipRackDetails(selectedSocketName);
                AddHandler();
                // Runs after AddHandler so the commands reflect the flags set in whichever branch
                // ran.
                ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Updates the Pipettor Through IsTipCalibration status
        /// </summary>
        private void UpdatePipettorOnStatusAvailability()
        {
            // Publishes PerformCalibrationChangedEvent with the selected socket's engine
            // calibration state and mirrors it in IsTestTipPickupEnable.
            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                // Uses SelectedSocket, the page's accepted selection, not
                // Worktable.SelectedSocket.
                if (coreEngineInstrumentConfigurationProxy.TipRackCalibrationStatus(Convert.ToString(SelectedSocket.SocketName.First(), CultureInfo.CurrentCulture)))
                {
                    eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
                    IsTestTipPickupEnable = true;
                }
                else
                {
                    eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(false));
                    IsTestTipPickupEnable = false;
                }
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // On a caught failure nothing is published and IsTestTipPickupEnable keeps its
                // value.
                GetLogger().Log(RalsatraLogCategory.Important, endpointNotFoundException);
            }
            catch (CommunicationException communicationException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, communicationException);
            }
            catch (TimeoutException timeoutException)
            {
                GetLogger().Log(RalsatraLogCategory.Important, timeoutException);
            }
            finally
            {
                CloseConnection(coreEngineInstrumentConfigurationProxy);
                // Re-evaluation is in finally, so the commands follow the flags whether or not the
                // engine answered.
                ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Checks the name of the socket.
        /// </summary>
        /// <param name="socket">The socket.</param>
        private void CheckSocketName(SocketTO socket)
        {
            // Only the page's tip-rack sockets, A1 and A2, switch the pipettor view. Any other
            // socket leaves currentVM as it is.
            if (socket.SocketName.First().Equals(SocketName.A1))
            {
                ShowPipettorForSocket(SocketName.A1);

            }
            // Both checks run, but a socket's first name can match at most one of them.
            if (socket.SocketName.First().Equals(SocketName.A2))
            {
                ShowPipettorForSocket(SocketName.A2);
            }
        }

        /// <summary>
        /// Shows the pipettor for socket.
        /// </summary>
        /// <param name="socket">The socket.</param>
        private void ShowPipettorForSocket(SocketName socket)
        {
            // Before leaving the current view model, an enabled Cancel is run, which re-enables
            // the other pages and clears Save and Cancel.
            if (currentVM.CanDeactivate)
            {
                if (CancelCommand.CanExecute(null))
                {
                    CancelCommand.Execute(null);
                }
                currentVM.Deactivate();
            }
            // A socket without a view model leaves currentVM unchanged, and that same view model
            // is activated again below.
            if (pipettorPositionList.Keys.Contains(socket))
            {
                currentVM = pipettorPositionList[socket];
            }
            if (currentVM.CanActivate)
            {
                currentVM.Activate();
            }
        }

        /// <summary>
        /// Save the X and Y Position for selected sockets
        /// </summary>
        /// <param name="args">
        /// The arguments.
        /// </param>
        /// <returns>
        /// The <see cref="bool">bool</see>.
        /// </returns>
        private bool OnSaveXYPositionCanExecute(EmptyCommandArgument args)
        {
            // Save is offered exactly while the flag is set: after a calibration click and until
            // Save succeeds or Cancel runs.
            return IsSaveXYPositionEnabled;
        }

        /// <summary>
        /// Save the X and Y Position for selected sockets
        /// </summary>
        /// <param name="args">
        /// The arguments.
        /// </param>
        private void OnSaveXYPositionExecute(EmptyCommandArgument args)
        {
            // Logs the Save click, then publishes the page-state events before the engine call
            // starts.
            LogMessage();
            RaiseStateChangeEvents();

            var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            // The user name is read on the calling thread before the background task starts.
            string userName = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;

            // Engine messages raised during the save are routed to ShowMessage; finally removes
            // the subscription.
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(ShowMessage);
            // The dialog opens before the task starts and is closed by the ShowBusyDialogEvent
            // published in finally.
            busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);

            // The lambda reads selectedSocketName and TipRackInformation when it runs, not when
            // Save was clicked.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    coreEngineInstrumentConfigurationProxy.SaveOrUpdateTipRackCalibration(selectedSocketName,
                        TipRackInformation.TipRackId, userName);
                    // Only a stored position counts the socket as loaded for page validation and
                    // offers Test Tip Pickup; after a failed save, Save and Cancel stay offered.
                    // The page is updated on the UI thread.
                    Container.Resolve<IDispatcher>().Invoke(new Action(() =>
                    {
                        Worktable.SelectedSocket.IsLoaded = true;
                        IsSaveXYPositionEnabled = false;
                        IsCancelEnable = false;
                        IsTestTipPickupEnable = true;
                        ReevaluateCommandsCanExecute();
                    }));
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    HandleWcfException(endpointNotFoundException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException communicationException)
                {
                    HandleWcfException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException timeoutException)
                {
                    HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    CloseConnection(coreEngineInstrumentConfigurationProxy);
                    // Removed before the busy dialog is closed, so no engine message reaches
                    // ShowMessage after the save ends.
                    eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
                    // Publishing ShowBusyDialogEvent closes the busy dialog through
                    // ShowBusyDialog, which is subscribed only while the page is active, after
                    // success or a caught exception alike.
                    eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                }
            });
        }

        /// <summary>
        /// For each button, when clicked raise event (see SPN 161_90)
        /// </summary>
        private void RaiseStateChangeEvents()
        {
            // Publishes false to DisableCalibrationPagesEvent and ExclusiveDisplayEvent, the
            // reverse of what TipRackButtonState published, and true to
            // PerformCalibrationChangedEvent.
            eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
            eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
        }

        /// <summary>
        /// Log the button clicked event for display
        /// </summary>
         private void LogMessage()
         {
             // Logs the Save button label as the clicked button.
             var message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_TipRack_SavePos_btn);
             GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);
         }

        /// <summary>
        /// To enable the cancel button
        /// </summary>
        /// <param name="args">
        /// The arguments.
        /// </param>
        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            // Cancel is offered while the flag is set; ShowPipettorForSocket checks the same value
            // before running it.
            return IsCancelEnable;
        }
        /// <summary>
        /// command to perform cancel button
        /// </summary>
        /// <param name="args">
        /// The arguments.
        /// </param>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            // Runs from the button, from ShowPipettorForSocket during a socket switch, and from
            // ShowMessage when the user picks the cancel option.
            var message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_TipRack_Cancel_btn);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);

            // Publishes the same false pair as RaiseStateChangeEvents, releasing the other
            // calibration pages.
            eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            // Rechecks the selected socket's calibration state so Test Tip Pickup matches the
            // engine.
            UpdatePipettorOnStatusAvailability();
            // Both flags are cleared before the re-evaluation so the buttons disable together.
            IsCancelEnable = false;
            IsSaveXYPositionEnabled = false;
            ReevaluateCommandsCanExecute();
        }

        private bool OnTestTipPickUpCommandCanExecute(EmptyCommandArgument args)
        {
            // Enabled while the engine reports the selected socket calibrated or after a
            // successful save; any worktable property change turns it off.
            return IsTestTipPickupEnable;
        }
        private void OnTestTipPickUpCommandExecute(EmptyCommandArgument args)
        {
            // Logs the Test Tip Pickup button label as the clicked button.
            var message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_TipRack_TestTipPickUp_btn);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Important, message);

            ICoreEngineRobotAccessProxy coreEngineInstrumentConfigurationProxy;
            coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();

            // Same pattern as Save: engine messages go to ShowMessage and the busy dialog is shown
            // until the task's finally closes it.
            eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(ShowMessage);
            busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);

            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Success changes no page state; only the busy dialog closes in finally.
                    coreEngineInstrumentConfigurationProxy.TestTipPickup(selectedSocketName, TipRackInformation.TipRackId);
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    HandleWcfException(endpointNotFoundException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException communicationException)
                {
                    HandleWcfException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException timeoutException)
                {
                    HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    CloseConnection(coreEngineInstrumentConfigurationProxy);
                    eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
                    eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                }
            });
        }

        /// <summary>
        /// Close connection to WCF proxy
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "AB: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise closing is handed to ProxyCloseConnection with
            // this page's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, GetLogger());
            }
        }
        #endregion Methods

        #region Commands

        /// <summary>
        /// Gets or sets the save X Y position command.
        /// </summary>
        /// <value>
        /// The save X Y position command.
        /// </value>
        public RalsatraCommand SaveXYPositionCommand
        {
            get
            {
                return saveXYPositionCommand;
            }
            private set
            {
                saveXYPositionCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the cancel command.
        /// </summary>
        /// <value>
        /// The cancel command.
        /// </value>
        public RalsatraCommand CancelCommand
        {
            get
            {
                return cancelCommand;
            }
            private set
            {
                cancelCommand = value;
            }
        }
        public RalsatraCommand TestTipPickupCommand
        {
            get
            {
                return testTipPickupCommand;
            }
            private set
            {
                testTipPickupCommand = value;
            }
        }


        /// <summary>
        /// Create the commands.
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs an execute handler with a CanExecute that returns one of the
            // enable flags.
            this.SaveXYPositionCommand = new RalsatraCommand(this, OnSaveXYPositionExecute, OnSaveXYPositionCanExecute);
            this.CancelCommand = new RalsatraCommand(this, OnCancelCommandExecute, OnCancelCommandCanExecute);
            this.TestTipPickupCommand = new RalsatraCommand(this, OnTestTipPickUpCommandExecute, OnTestTipPickUpCommandCanExecute);
        }

        /// <summary>
        /// Enforces a re-evaluate of the CanExecute methods of the commands.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The flag setters do not raise CanExecuteChanged, so callers run this after changing
            // them.
            base.ReevaluateCommandsCanExecute();
            this.SaveXYPositionCommand.RaiseCanExecuteChanged();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.TestTipPickupCommand.RaiseCanExecuteChanged();
        }

        #endregion Commands

        #region SelfValidation

        /// <summary>
        /// Override of the Wizard step marker
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            // Always true, so the wizard may jump straight to this page.
            get { return true; }
        }

        /// <summary>
        /// Override of the Wizard step marker
        /// </summary>
        public override string StepLabel
        {
            // RestoreCurrentStepBehavior compares the reconnected step name against this label.
            get { return Labels.Calibration_TipRacks_StepMarker_DisplayName_lbl; }
        }
        /// <summary>
        /// Checks that the View can navigate to Calibration if particluar sockets are loaded
        /// </summary>
        /// <param name="validationResult"></param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults validationResult)
        {
            // With the page enabled and a results object given, validity follows the loaded flags;
            // a null results object leaves IsPageValid unchanged. Nothing is added to
            // validationResult.
            if (validationResult != null && IsPageEnabled)
            {
                // Sockets with IsAvailable false are ignored, and with no available socket All
                // returns true, so the page is valid; with A1 available and loaded and A2
                // available but not loaded it is invalid.
                if (Worktable.Sockets.Where(s => s.IsAvailable).All(s => s.IsLoaded))
                {
                    IsPageValid = true;
                }
                else
                {
                    IsPageValid = false;
                }
            }
            else if (!IsPageEnabled)
            {
                // A disabled page is always valid, so it never blocks the wizard.
                IsPageValid = true;
            }
        }

        /// <summary>
        /// IsValidationActive: Override which indicates whether SelfValidation is active or not.
        /// </summary>
        /// <returns></returns>
        protected override bool IsValidationActive()
        {
            // Always true, so self-validation runs for this page.
            return true;
        }
        #endregion SelfValidation

        /// <summary>
        /// Automatic Tip Calibration Button clicked view change
        /// </summary>
        /// <param name="args">
        /// The arguments.
        /// </param>
        private void OnPerformCalibrationClick(PerformCalibrationClickEventArgs args)
        {
            // Outside the PROD environment the click is ignored: no flags change and nothing is
            // sent to the engine.
            if (enviromentName)
            {
                // Runs on the calling thread before the task: takes exclusive display, disables
                // other pages and enables Save and Cancel.
                TipRackButtonState();
                // From here CheckCoreEngineStatus and OnInstrumnetStateChange republish the
                // re-enable events if the engine stops or maintenance starts.
                enableAutomaticTipCalibrationState = true;
                var coreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineRunControlProxy>();
                var coreEngineRobotProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
                var coreEngineCalibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
                eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(ShowMessage);
                busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);


                // Homing, the worktable update and the move run in this order on one background
                // task; HomeAllAxis handles its own errors, so the update and move follow even
                // after a failed home.
                Task.Factory.StartNew(() =>
                {

                    try
                    {
                        HomeAllAxis();
                        // In case a pipetting action was performed before the home axis was pressed the worktable needs to be updated
                        // because otherwise the next actions would fail.
                        WorktableSocket requiredSockets = new WorktableSocket
                        {
                            SocketName = selectedSocketName,
                            SocketContent = TipRackInformation
                        };
                        coreEngineInstrumentConfigurationProxy.UpdateWorkTableWithSocket(requiredSockets);
                        // Moves to the socket named by selectedSocketName as read when the task
                        // runs.
                        coreEngineCalibrationProxy.MoveToSocket(selectedSocketName);

                    }
                    catch (EndpointNotFoundException endpointNotFoundException)
                    {
                        HandleWcfException(endpointNotFoundException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    catch (CommunicationException communicationException)
                    {
                        HandleWcfException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    catch (TimeoutException timeoutException)
                    {
                        HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessages.MessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                    }
                    finally
                    {
                        CloseConnection(coreEngineInstrumentConfigurationProxy);
                        CloseConnection(coreEngineRobotProxy);
                        CloseConnection(coreEngineCalibrationProxy);
                        eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(ShowMessage);
                        // Closes the busy dialog through ShowBusyDialog after success or a caught
                        // failure.
                        eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                    }
                });
                // Runs right after the task is started, not after it finishes, so it reflects the
                // flags TipRackButtonState set.
                ReevaluateCommandsCanExecute();

            }
        }
        /// <summary>
        /// Sets the button states on clicking the perform calibration button
        /// </summary>
        private void TipRackButtonState()
        {
            // Publishes true to ExclusiveDisplayEvent and DisableCalibrationPagesEvent;
            // RaiseStateChangeEvents and OnCancelCommandExecute publish false to the same pair.
            eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));
            eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(true));
            IsSaveXYPositionEnabled = true;
            IsCancelEnable = true;
            // Test Tip Pickup is offered only if the engine reports the worktable's selected
            // socket calibrated, or the cached answer when the engine call fails.
            IsTestTipPickupEnable = CheckTipRackStatusForSocket(Convert.ToString(Worktable.SelectedSocket.SocketName.First(), CultureInfo.CurrentCulture));
        }
        /// <summary>
        /// Handle Core Engine Status
        /// </summary>
        /// <param name="args"></param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            // Any open busy dialog is closed first, whatever the engine state.
            var viewModelBase = busyDialogViewModel as ViewModelBase;
            if (viewModelBase != null && viewModelBase.IsActive)
            {
                busyDialogViewModel.Close();
            }

            if (args.IsCoreEngineRunning)
            {
                // A running engine triggers a fresh calibration-state check of every socket.
                TipRacksEnabilityOnStartService();
            }
            else
            {
                // A stopped engine during a calibration releases the other pages and clears the
                // flag; Save and Cancel keep their state.
                if (enableAutomaticTipCalibrationState)
                {
                    eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
                    eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                    enableAutomaticTipCalibrationState = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the tip rack states after calibration data was imported
        /// </summary>
        /// <param name="args"></param>
        private void DisplayImportCalibrationData(DisplayImportCalibrationDataEventArgs args)
        {

            // Only a true CalibrationType refreshes the loaded flags and the pipettor state; a
            // false one is ignored.
            if (args.CalibrationType)
            {
                TipRacksEnabilityOnStartService();
                UpdatePipettorOnStatusAvailability();
            }
        }
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // Close the busy dialog if it is open
            var viewModelBase = busyDialogViewModel as ViewModelBase;
            // The busy dialog is closed for every message except warnings, which leave it open.
            if (viewModelBase != null && viewModelBase.IsActive && !args.Message.IsWarningMessage)
            {
                busyDialogViewModel.Close();
            }

            // Only proceed if this is a new message
            if (args.IsAcknowledged)
            {
                // The same args object reaches every subscriber; the first one to handle it marks
                // it acknowledged and later ones return here.
                return;
            }
            args.IsAcknowledged = true;

            // Only user-intervention messages open the run message dialog; other messages are
            // acknowledged and nothing more.
            if (args.Message.IsUserInterventionMessage)
            {
                IRunMessageDialogViewModel runMessageDialogViewModel = Container.Resolve<IRunMessageDialogViewModel>();
                runMessageDialogViewModel.ShowDialog(args.Message);
                if (args.Message.SelectedOption is CancelOption)
                {
                    // Choosing cancel runs CancelCommand directly, without a CanExecute check.
                    CancelCommand.Execute(null);
                }
                // The blocker is signalled after the dialog closes, whichever option was chosen.
                args.Blocker.Set();
            }
        }

        /// <summary>
        /// Closes the busy dialog when the ShowBusyDialog event is raised.
        /// </summary>
        /// <param name="args">The args.</param>
        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            // The args carry nothing used here; the event only closes the busy dialog if it is
            // open.
            var viewModelBase = busyDialogViewModel as ViewModelBase;

            if (viewModelBase != null && viewModelBase.IsActive)
            {
                busyDialogViewModel.Close();
            }
        }
        /// <summary>
        /// Event to handle maintenance and calibration page
        /// depending on the Instrument State
        /// </summary>
        /// <param name="args"> Indicates whether the system is in maintenance mode or not.</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Any state change closes an open busy dialog first.
            var viewModelBase = busyDialogViewModel as ViewModelBase;
            if (viewModelBase != null && viewModelBase.IsActive)
                busyDialogViewModel.Close();

            // Maintenance during a calibration releases the other pages but, unlike
            // CheckCoreEngineStatus, leaves enableAutomaticTipCalibrationState set.
            if (args.InstrumentState == InstrumentState.Maintenance)
            {

                if (enableAutomaticTipCalibrationState)
                {
                    eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
                    eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                }
            }

            // Idle and Paused trigger a fresh calibration-state check of every socket; other
            // states do nothing more.
            if (args.InstrumentState == InstrumentState.Idle || args.InstrumentState == InstrumentState.Paused)
                TipRacksEnabilityOnStartService();
        }

        /// <summary>
        /// On reconnection it closes an open busy dialog, then resets this page only if the
        /// reconnected step is this page's StepLabel.
        /// </summary>
        public void RestoreCurrentStepBehavior(InstrumentConnectedEventArgs args)
        {
            var viewModelBase = busyDialogViewModel as ViewModelBase;
            if (viewModelBase != null && viewModelBase.IsActive)
            {
                busyDialogViewModel.Close();
            }

            if (args.StepName.Equals(StepLabel))
            {
                // Refreshes the loaded flags and pipettor state, then clears Save and Cancel so no
                // stale calibration step stays offered.
                TipRacksEnabilityOnStartService();
                UpdatePipettorOnStatusAvailability();
                IsCancelEnable = false;
                IsSaveXYPositionEnabled = false;
                ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// The args are not read; every such event rechecks the calibration state of each socket.
        /// </summary>
        public void ShowAvailableSteps(CalibrationDataForInstrumentConnectionEventArgs args)
        {
            TipRacksEnabilityOnStartService();
        }
    }
    #endregion
}
