/*
 * Drives the tip-rack step of a calibration wizard. It shows the worktable sockets, keeps one
 * pipettor-position view model per socket name, and uses core engine service proxies to read and
 * store each socket's tip rack calibration. Perform Calibration moves the pipettor to the selected
 * socket and turns on Save and Cancel; while these are pending, switching sockets asks the user
 * first, and Save stores the position and marks the socket loaded. Three flags back the commands'
 * CanExecute, so each change to them is followed by ReevaluateCommandsCanExecute. Service calls
 * that move the robot run on background tasks under a busy dialog, which is closed through
 * ShowBusyDialogEvent.
 */
#pragma warning disable 1591
namespace DraviTec.CoreApp.CommonDialogs.Dialogs.TipRacks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Windows;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.PlateControl;
    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using Ralsatra.ApplicationFramework.Foundation.Logging;

    /// <summary>
    /// Class used to display a Calibration step page view model
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TS : Required")]
    [HasSelfValidation]
    public partial class TipRacksViewModel : FlexiblePageViewModelBase, ITipRacksViewModel
    {
        /// <summary>
        /// TipRack information
        /// </summary>
        private TipRack tipRackInfo;

        /// <summary>
        /// tip rack socket name
        /// </summary>
        private string tipRackSocketName;

        /// <summary>
        /// TipRack calible status
        /// </summary>
        private bool tipRackCalibrateStatus;

        /// <summary>
        /// Input sample
        /// </summary>
        private WellControlSummaryTO inputSampleList;

        /// <summary>
        /// Save command
        /// </summary>
        private bool saveXYCommand;

        /// <summary>
        /// Cancel command enabled state
        /// </summary>
        private bool moveCommand;
        /// <summary>
        /// tip rack status of the checked socket
        /// </summary>
        private bool socketTipRackStatus;
        /// <summary>
        /// test tip command
        /// </summary>
        private bool testTipCommand;

        /// <summary>
        /// Sockets in worktable
        /// </summary>
        private IRalsatraObservableList<SocketTO> _sockets;

        /// <summary>
        /// Sockets exposed by the view model
        /// </summary>
        private RalsatraObservableList<SocketTO> sockets;

        /// <summary>
        /// worktable instance
        /// </summary>
        private WorkTableTO worktable;

        /// <summary>
        /// selected socket instance
        /// </summary>
        private SocketTO selectedSocket;

        /// <summary>
        /// previously selected socket instance
        /// </summary>
        private SocketTO previousSelectedSocket;

        /// <summary>
        /// Event aggregator instance
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// busy dialog view model
        /// </summary>
        private IBusyDialogViewModel busyDialogViewModel;

        /// <summary>
        /// dictionary to hold socket pipettor mapping
        /// </summary>
        private Dictionary<SocketName, IPipettorPositionViewModel> socketPipettorViewModelMap;

        /// <summary>
        /// holds currentposition instance
        /// </summary>
        private IPipettorPositionViewModel currentPosition;

        /// <summary>
        /// check first socket is selected or not bool flag
        /// </summary>
        private bool isFirstSocketSelected;

        /// <summary>
        /// list of distinct sockets
        /// </summary>
        private List<SocketTO> sortedSockets;

        /// <summary>
        ///  bool flat to say handle inprogress.
        /// </summary>
        private bool isHandlerFlagUp;

        /// <summary>
        /// Gets the list of distinct sockets
        /// </summary>
        public List<SocketTO> SortedSockets
        {
            get
            {
                // GetSortedSockets rebuilds this list and replaces it when the view loads, so a
                // reference taken earlier keeps the old contents.
                return this.sortedSockets;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the first socket is selected
        /// </summary>
        public bool IsFirstSocketSelected
        {
            get
            {
                return this.isFirstSocketSelected;
            }

            // Change notification is raised only when the value actually changes; the other
            // notifying setters on this page follow the same pattern.
            set
            {
                if (this.isFirstSocketSelected != value)
                {
                    this.isFirstSocketSelected = value;
                    this.OnPropertyChanged(MemberNames.IsFirstSocketSelected);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tip rack information
        /// </summary>
        public TipRack TipRackInformation
        {
            get
            {
                return this.tipRackInfo;
            }

            // Set from the service in GetTipRackDetails. Its TipRackId goes to the save and
            // test-tip calls, and the whole object becomes the socket content sent during Perform
            // Calibration.
            set
            {
                if (this.tipRackInfo != value)
                {
                    this.tipRackInfo = value;
                    this.OnPropertyChanged(MemberNames.TipRackInformation);
                }
            }
        }

        /// <summary>
        /// Gets or sets selected socket details
        /// </summary>
        public SocketTO SelectedSocket
        {
            get
            {
                return this.selectedSocket;
            }

            // This is the page's own selected socket, which can differ from
            // Worktable.SelectedSocket: WorkTableSocket_PropertyChanged updates it only after any
            // unsaved position has been confirmed away.
            set
            {
                if (this.selectedSocket != value)
                {
                    this.selectedSocket = value;
                    this.OnPropertyChanged(MemberNames.SelectedSocket);
                }
            }
        }

        /// <summary>
        /// Gets or sets previously selected socket details
        /// </summary>
        public SocketTO PreviousSelectedSocket
        {
            get
            {
                return this.previousSelectedSocket;
            }

            // Captured just before a socket switch, so a declined confirmation can put the
            // worktable selection back.
            set
            {
                if (this.previousSelectedSocket != value)
                {
                    this.previousSelectedSocket = value;
                    this.OnPropertyChanged(MemberNames.PreviousSelectedSocket);
                }
            }
        }

        /// <summary>
        /// Gets the input sample list
        /// </summary>
        public WellControlSummaryTO InputSampleList
        {
            // Only CreateDummyDataForInput fills this, and the property raises no change
            // notification, so a view bound earlier does not see the replacement.
            get
            {
                return this.inputSampleList;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is saveXYposition enable or not
        /// </summary>
        public bool IsSaveXYPositionEnabled
        {
            get
            {
                return this.saveXYCommand;
            }

            // Read by SaveXYPositionCommand's CanExecute and by the socket-switch prompt. It is
            // true from Perform Calibration until Save, Cancel or a reconnect of this step clears
            // it.
            set
            {
                if (this.saveXYCommand != value)
                {
                    this.saveXYCommand = value;
                    this.OnPropertyChanged(MemberNames.IsSaveXYPositionEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether cancel is enabled
        /// </summary>
        public bool IsCancelEnable
        {
            get
            {
                return this.moveCommand;
            }

            // Read by CancelCommand's CanExecute. Every assignment shown sets it together with
            // IsSaveXYPositionEnabled.
            set
            {
                if (this.moveCommand != value)
                {
                    this.moveCommand = value;
                    this.OnPropertyChanged(MemberNames.IsCancelEnable);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether test tip pickup is enabled
        /// </summary>
        public bool IsTestTipPickupEnable
        {
            get
            {
                return this.testTipCommand;
            }

            // Read by TestTipPickupCommand's CanExecute. It follows the selected socket's
            // calibration status and is cleared on every worktable property change until that
            // status is read again.
            set
            {
                if (this.testTipCommand != value)
                {
                    this.testTipCommand = value;
                    this.OnPropertyChanged(MemberNames.IsTestTipPickupEnable);
                }
            }
        }

        /// <summary>
        /// Gets or sets the sockets in the worktable
        /// </summary>
        public RalsatraObservableList<SocketTO> Sockets
        {
            get
            {
                return this.sockets;
            }

            // Private setter with no change notification; bindings see only the instance present
            // when they first read it.
            private set
            {
                this.sockets = value;
            }
        }

        /// <summary>
        /// Gets or sets the worktable
        /// </summary>
        public WorkTableTO Worktable
        {
            get
            {
                return this.worktable;
            }

            // Raises no notification. The PropertyChanged handler attached by AddHandler stays on
            // the instance that was current then, so a new instance set here is not listened to
            // until AddHandler runs again.
            set
            {
                this.worktable = value;
            }
        }

        /// <summary>
        /// Prepares the page and subscribes to calibration events
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // Setting false and then true makes IsSelected really change, so anything that reacts
            // to that change runs even when the socket was already selected.
            this.Worktable.SelectedSocket.IsSelected = false;
            this.Worktable.SelectedSocket.IsSelected = true;

            // These five subscriptions last from preparation until OnRelease removes the same
            // five. The two made in OnActivate are narrower and exist only while the page is
            // active.
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Subscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<InstrumentConnectedEvent>().Subscribe(this.RestoreCurrentStepBehavior);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Subscribe(this.ShowAvailableSteps);

            // Each socket's loaded state is refreshed from the service as soon as the page is
            // prepared.
            this.TipRacksEnabilityOnStartService();
        }

        /// <summary>
        /// Activates the page
        /// </summary>
        protected override void OnActivate()
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
            base.OnActivate();

            // Perform Calibration clicks and busy-dialog close requests reach this page only while
            // it is active.
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Subscribe(this.OnPerformCalibrationClick);
            this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Subscribe(this.ShowBusyDialog);
        }

        /// <summary>
        /// Deactivates the page
        /// </summary>
        protected override void OnDeactivate()
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            // Both handlers are removed before base.OnDeactivate, mirroring OnActivate, so a click
            // published after deactivation no longer reaches this page.
            this.eventAggregator.GetEvent<PerformCalibrationClickEvent>().Unsubscribe(this.OnPerformCalibrationClick);
            this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Unsubscribe(this.ShowBusyDialog);
            base.OnDeactivate();
        }

        /// <summary>
        /// Creates the pipettor views for the sockets once the view is loaded
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            this.GetSortedSockets();

            // Creates one prepared pipettor-position view model for each distinct first socket
            // name. A name already in the map is skipped, so sockets that share a first name share
            // one view model and a repeated view load reuses the existing ones.
            foreach (var socket in this._sockets)
            {
                if (!this.socketPipettorViewModelMap.Keys.Contains(socket.SocketName[0]))
                {
                    var pipettorPosition = this.Container.Resolve<IPipettorPositionViewModel>();
                    pipettorPosition.Prepare(this.ScopedRegionManager, "");
                    pipettorPosition.SelectionButtons(ChooseDisplayButton.Move, false);
                    this.socketPipettorViewModelMap.Add(socket.SocketName[0], pipettorPosition);
                }
            }

            // The lookup key comes from the worktable's selected socket, so that socket must be
            // one of _sockets, because Dictionary's indexer throws for a missing key. The
            // activated entry becomes currentPosition, which ShowPipettorForSocket later
            // deactivates when the selection moves.
            if (this.socketPipettorViewModelMap[this.Worktable.SelectedSocket.SocketName[0]] != null && this.socketPipettorViewModelMap[this.Worktable.SelectedSocket.SocketName[0]].CanActivate)
            {
                this.socketPipettorViewModelMap[this.SelectedSocket.SocketName[0]].Activate();
                this.currentPosition = this.socketPipettorViewModelMap[this.SelectedSocket.SocketName[0]];
                // tipRackSocketName is the string form of the first socket name. Every service
                // call on this page uses this string, so it must track the selection.
                this.tipRackSocketName = Convert.ToString(this.Worktable.SelectedSocket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture);
            }

            // The order matters here. Perform Calibration and Test Tip Pickup follow the selected
            // socket's status first, then every socket's loaded flag is refreshed, then the tip
            // rack for the current name is fetched, and validation runs last over the refreshed
            // flags.
            this.UpdatePipettorOnStatusAvailability();
            this.TipRacksEnabilityOnStartService();
            this.GetTipRackDetails(this.tipRackSocketName);
            this.Validate();
        }

        /// <summary>
        /// Releases the page and unsubscribes from calibration events
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            // Removes exactly the five handlers added in OnPrepare. Without a matching pair here,
            // the released page would keep receiving instrument and calibration events.
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Unsubscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<InstrumentConnectedEvent>().Unsubscribe(this.RestoreCurrentStepBehavior);
            this.eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Unsubscribe(this.ShowAvailableSteps);
        }

        /// <summary>
        /// update sorted socket list
        /// </summary>
        private void GetSortedSockets()
        {
            // The list is cleared and refilled through the property, and then the field is
            // replaced by a new list that holds each socket once, by SocketTO's equality. For
            // example, _sockets [A, B, A] gives [A, B].
            this.SortedSockets.Clear();
            this.SortedSockets.AddRange(this._sockets);

            this.sortedSockets = this.SortedSockets.Distinct().ToList();
        }

        /// <summary>
        /// get calibrated tip rack details for selected socket
        /// </summary>
        /// <param name="tipRackSocketName">selected socket name</param>
        private void GetTipRackDetails(string tipRackSocketName)
        {
            // Each service method on this page resolves a fresh proxy and closes it in finally,
            // whether the call succeeded or failed.
            var coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // If one of the three caught communication failures occurs, TipRackInformation
                // keeps its previous value, so later save and test-tip calls use the last rack
                // fetched. Other exception types are not caught here.
                this.TipRackInformation = coreEngineCalibrationProxy.GetTipRackForTipRackCalibration(tipRackSocketName);
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException tex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, tex);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }
        }

        /// <summary>
        /// Update the loaded state of the worktable sockets from their tip rack calibration status
        /// </summary>
        private void TipRacksEnabilityOnStartService()
        {
            var coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // For each socket, the service is asked whether its tip rack is calibrated, and
                // the answer is copied into IsLoaded. If a call fails partway, sockets already
                // visited keep their new flag, the rest keep their old one, and Validate is
                // skipped.
                foreach (var socket in this._sockets)
                {
                    this.tipRackCalibrateStatus = coreEngineCalibrationProxy.TipRackCalibrationStatus(Convert.ToString(socket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture));

                    if (this.tipRackCalibrateStatus)
                    {
                        socket.IsLoaded = true;
                    }
                    else
                    {
                        socket.IsLoaded = false;
                        // IsPageValid is only cleared in this loop, never set; one uncalibrated
                        // socket is enough. Example: statuses true, false, true leave the first
                        // and third sockets loaded and the page invalid.
                        this.IsPageValid = false;
                    }
                }

                // Validate runs once, after the whole loop, so it sees every refreshed flag.
                this.Validate();
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException time)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, time);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }
        }

        /// <summary>
        /// check current socket is contains tip rack or not.
        /// </summary>
        /// <param name="socketName">current socket name</param>
        /// <returns>boolean</returns>
        private bool CheckTipRackStatusForSocket(string socketName)
        {
            var coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // The answer is stored in socketTipRackStatus and returned. When a caught
                // exception stops the call, the field is left untouched and the value from the
                // last successful query is returned, which is false before any query has
                // succeeded.
                if (coreEngineCalibrationProxy.TipRackCalibrationStatus(socketName))
                {
                    this.socketTipRackStatus = true;
                }
                else
                {
                    this.socketTipRackStatus = false;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException time)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, time);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }

            return this.socketTipRackStatus;
        }

        /// <summary>
        /// Method creates a dummy data to show available input sample
        /// </summary>
        public void CreateDummyDataForInput()
        {
            // Replaces the list with a single unassigned, not auto-calibrated sample well at row
            // 1, column 1.
            this.inputSampleList = new WellControlSummaryTO();
            this.inputSampleList.WellControlSummary.Add(new WellControlTO { Id = 1, Legend = OrderType.Sample, IsAutoCalibrated = false, IsAssigned = false, WellPosition = new Position { Row = 1, Column = 1, Label = "A1" } });
        }

        /// <summary>
        /// Addhandler
        /// </summary>
        private void AddHandler()
        {
            // AddHandler and RemoveHandler must stay paired, because the socket-change handler
            // detaches itself while it works and reattaches at the end.
            this.Worktable.PropertyChanged += this.WorkTableSocket_PropertyChanged;
        }

        /// <summary>
        /// Remove handler
        /// </summary>
        private void RemoveHandler()
        {
            this.Worktable.PropertyChanged -= this.WorkTableSocket_PropertyChanged;
        }

        /// <summary>
        /// Worktable property changed event to update the selected scocket
        /// </summary>
        /// <param name="sender">sender parameter</param>
        /// <param name="e">PropertyChangedEventArgs has a proprty name as event</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TS: Needed.")]
        private void WorkTableSocket_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This runs for every worktable property change, not only SelectedSocket. Test Tip
            // Pickup is turned off first and comes back on only where
            // UpdatePipettorOnStatusAvailability reads a calibrated status, so after a declined
            // switch or an unrelated property change it stays off.
            this.IsTestTipPickupEnable = false;
            var eventArgs = e.PropertyName;

            if (eventArgs == PropertyHelper.GetPropertyName<WorkTableTO>(p => p.SelectedSocket))
            {
                // The handler detaches before anything here can set Worktable.SelectedSocket
                // again, so the rollback below does not re-enter it. AddHandler at the end
                // restores it on every path that completes without an exception.
                this.RemoveHandler();
                var workTableSocket = sender as WorkTableTO;

                var socket = workTableSocket.SelectedSocket;

                // Keeps the outgoing selection so a declined prompt can restore it.
                this.PreviousSelectedSocket = this.SelectedSocket;
                // Save can execute only while IsSaveXYPositionEnabled is true, that is, after
                // Perform Calibration and before Save or Cancel. So the prompt appears only when a
                // moved position has not been stored.
                if (this.SaveXYPositionCommand.CanExecute(null))
                {
                    RalsatraMessage message = new RalsatraMessage(Resources.Messages.MessageKeys.Calibration_TipRackCalib_Unsaved_msg);
                    var dialog = this.Container.Resolve<IConfirmationDialogViewModel>();

                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
                    // Any result other than OK counts as declining the switch.
                    var result = dialog.ShowConfirmation(message, Resources.Messages.Confirmation_msg);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_UserSelection_log, result));

                    if (result == MessageBoxResult.OK)
                    {
                        // Confirming abandons the pending calibration. isHandlerFlagUp is
                        // therefore cleared, so later engine or instrument stop events do not
                        // publish the page-release events for it.
                        this.isHandlerFlagUp = false;
                        this.SelectedSocket = socket;
                        this.tipRackSocketName = Convert.ToString(this.SelectedSocket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture);
                        // For the two handled socket names, CheckSocketName may execute Cancel on
                        // the outgoing pipettor view, which publishes the release of the exclusive
                        // display and the disabled calibration pages.
                        this.CheckSocketName(socket);
                        this.UpdatePipettorOnStatusAvailability();
                    }
                    else
                    {
                        // Declining puts the worktable selection back. SelectedSocket was never
                        // changed on this path, so the page and the worktable agree again.
                        this.Worktable.SelectedSocket = this.PreviousSelectedSocket;
                        this.tipRackSocketName = Convert.ToString(this.Worktable.SelectedSocket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    // With nothing unsaved, the switch happens without a prompt.
                    this.SelectedSocket = socket;
                    this.CheckSocketName(socket);
                    this.UpdatePipettorOnStatusAvailability();
                }

                // Recomputed from the worktable on every path: after a decline it names the
                // restored socket, and after a switch it names the new one.
                this.tipRackSocketName = Convert.ToString(this.Worktable.SelectedSocket.SocketName[0], System.Globalization.CultureInfo.CurrentCulture);

                // Fetches the tip rack of whichever socket is now selected, then reattaches the
                // handler and refreshes the command states.
                this.GetTipRackDetails(this.tipRackSocketName);
                this.AddHandler();

                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Update pipettor onstatus of available socket
        /// </summary>
        private void UpdatePipettorOnStatusAvailability()
        {
            var coreEngineCalibrationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // A calibrated selected socket publishes PerformCalibrationChangedEvent with true
                // and enables Test Tip Pickup; an uncalibrated one publishes false and disables
                // it. After a caught failure, neither the event nor the flag changes.
                if (coreEngineCalibrationProxy.TipRackCalibrationStatus(Convert.ToString(this.SelectedSocket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture)))
                {
                    this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
                    this.IsTestTipPickupEnable = true;
                }
                else
                {
                    this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(false));
                    this.IsTestTipPickupEnable = false;
                }
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            }
            catch (TimeoutException time)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, time);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
                // Command states are refreshed even when the service call failed.
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Method to check socket name & show pipettor accordingly
        /// </summary>
        /// <param name="socket">selected socket</param>
        private void CheckSocketName(SocketTO socket)
        {
            // Only PeSocket1 and PeSocket2 switch the pipettor view; any other first socket name
            // leaves the current view active. The two checks are separate ifs, but one first name
            // can match at most one of them.
            if (socket.SocketName.First().Equals(SocketName.PeSocket1))
            {
                this.ShowPipettorForSocket(SocketName.PeSocket1);
            }

            if (socket.SocketName.First().Equals(SocketName.PeSocket2))
            {
                this.ShowPipettorForSocket(SocketName.PeSocket2);
            }
        }

        /// <summary>
        /// Show Pipettor Position Page for socket.
        /// </summary>
        /// <param name="socket">Socket name</param>
        private void ShowPipettorForSocket(SocketName socket)
        {
            // The outgoing view is deactivated only if it allows it. Before that, a pending
            // position edit is cancelled through CancelCommand when that command can execute.
            if (this.currentPosition.CanDeactivate)
            {
                if (this.CancelCommand.CanExecute(null))
                {
                    this.CancelCommand.Execute(null);
                }

                this.currentPosition.Deactivate();
            }

            // When the name has no map entry, currentPosition stays on the same view, which is
            // then simply activated again. Example: moving from PeSocket1 to PeSocket2 deactivates
            // the PeSocket1 view and activates the PeSocket2 one.
            if (this.socketPipettorViewModelMap.Keys.Contains(socket))
            {
                this.currentPosition = this.socketPipettorViewModelMap[socket];
            }

            if (this.currentPosition.CanActivate)
            {
                this.currentPosition.Activate();
            }
        }

        /// <summary>
        /// Save XYposition method
        /// </summary>
        /// <param name="args"> EmptyCommandArgument</param>
        /// <returns>Returns a bool</returns>
        private bool OnSaveXYPositionCanExecute(EmptyCommandArgument args)
        {
            // This only reports the flag; a change to the flag reaches the button through
            // ReevaluateCommandsCanExecute.
            return this.IsSaveXYPositionEnabled;
        }

        /// <summary>
        /// Save XYPosition method
        /// </summary>
        /// <param name="args">Accepts Empty command argument</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
        private void OnSaveXYPositionExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_TipRack_SavePos_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            // These events undo the DisableCalibrationPages and ExclusiveDisplay events published
            // by TipRackButtonState, and publish Perform Calibration as available again, before
            // the save is attempted.
            this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
            this.eventAggregator.GetEvent<PerformCalibrationChangedEvent>().Publish(new PerformCalibrationChangedEventArgs(true));
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            // The user name and the proxy are taken on the calling thread, before the background
            // task starts.
            var userName = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;

            // ShowMessage is subscribed only while the save runs, so engine messages raised during
            // the call can close the busy dialog or ask the user for input. The finally block
            // below unsubscribes it.
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();
            this.busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);

            // The service call runs off the UI thread. Publishing ShowBusyDialogEvent in finally
            // lets ShowBusyDialog close the busy dialog after success or a caught failure. The three
            // caught exception types are only logged.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Stores the position under the current socket name and the TipRackId of the
                    // last rack fetched.
                    coreEngineInstrumentConfigurationProxy.SaveOrUpdateTipRackCalibration(this.tipRackSocketName, this.TipRackInformation.TipRackId, userName);

                    // Only a stored position shows the socket as loaded and offers Test Tip
                    // Pickup; after a failed save, Save and Cancel stay offered. The page is
                    // updated on the UI thread.
                    this.Container.Resolve<IDispatcher>().Invoke(new Action(() =>
                    {
                        this.Worktable.SelectedSocket.IsLoaded = true;
                        this.IsSaveXYPositionEnabled = false;
                        this.IsCancelEnable = false;
                        this.IsTestTipPickupEnable = true;

                        this.ReevaluateCommandsCanExecute();
                    }));
                }
                catch (EndpointNotFoundException ex)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                }
                catch (CommunicationException ex)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                }
                catch (TimeoutException time)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, time);
                }
                finally
                {
                    this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                    this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
                    this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                }
            });
        }

        /// <summary>
        /// Cancel method
        /// </summary>
        /// <param name="args">Passes empty command argument</param>
        /// <returns>Returns a bool</returns>
        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            // Only reports IsCancelEnable, which is set together with the Save flag.
            return this.IsCancelEnable;
        }

        /// <summary>
        /// Cancel save XYposition method
        /// </summary>
        /// <param name="args">EmptyCommandArgument</param>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_TipRack_Cancel_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            // Publishes the same release events as Save but does not mark the socket loaded. It
            // then re-reads the selected socket's status, so Perform Calibration and Test Tip
            // Pickup return to what the service reports.
            this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
            this.UpdatePipettorOnStatusAvailability();

            // Save and Cancel are turned off together, which also stops the socket-switch prompt
            // from appearing.
            this.IsCancelEnable = false;
            this.IsSaveXYPositionEnabled = false;
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// TestTip command
        /// </summary>
        /// <param name="args">passes empty command argument</param>
        /// <returns>Returns a bool</returns>
        private bool OnTestTipPickUpCommandCanExecute(EmptyCommandArgument args)
        {
            return this.IsTestTipPickupEnable;
        }

        /// <summary>
        /// Test tip pickup method
        /// </summary>
        /// <param name="args"> passes empty command argument</param>
        private void OnTestTipPickUpCommandExecute(EmptyCommandArgument args)
        {
            var message = new RalsatraMessage(Resources.LogMessages.MessageKeys.Calibration_ButtonClicked_log, Resources.Labels.Calibration_TipRack_TestTipPickUp_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            // Test Tip Pickup uses the robot-access proxy instead of the calibration proxy and
            // changes no page state. It runs on a background task with the same message
            // subscription and busy-dialog closing as Save.
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
            this.busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Uses the current socket name and the rack from the last GetTipRackDetails
                    // call.
                    coreEngineInstrumentConfigurationProxy.TestTipPickup(this.tipRackSocketName, this.TipRackInformation.TipRackId);
                }
                catch (EndpointNotFoundException ex)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                }
                catch (CommunicationException ex)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                }
                catch (TimeoutException time)
                {
                    this.GetLogger().Log(RalsatraLogCategory.Exception, time);
                }
                finally
                {
                    this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                    this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
                    this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                }
            });
        }

        /// <summary>
        /// Close proxy connection safely
        /// </summary>
        /// <param name="proxy">Proxy to close</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "TS: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped. Closing, including its error handling, is handed to
            // ProxyCloseConnection with this page's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Gets or sets save XYposition method
        /// </summary>
        public RalsatraCommand SaveXYPositionCommand { get; private set; }

        /// <summary>
        /// Gets or sets cancelcommand method
        /// </summary>
        public RalsatraCommand CancelCommand { get; private set; }

        /// <summary>
        /// Gets or sets test tip pickup command
        /// </summary>
        public RalsatraCommand TestTipPickupCommand { get; private set; }

        /// <summary>
        /// Create local commands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command is bound to its Execute and CanExecute pair, and every CanExecute only
            // reads one of the three flags.
            this.SaveXYPositionCommand = new RalsatraCommand(this, this.OnSaveXYPositionExecute, this.OnSaveXYPositionCanExecute);
            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);
            this.TestTipPickupCommand = new RalsatraCommand(this, this.OnTestTipPickUpCommandExecute, this.OnTestTipPickUpCommandCanExecute);
        }

        /// <summary>
        /// Method to check and renable commands
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // The base commands are refreshed first and then the three local ones, so every button
            // asks its CanExecute again.
            base.ReevaluateCommandsCanExecute();

            this.SaveXYPositionCommand.RaiseCanExecuteChanged();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.TestTipPickupCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets to know whether wizard step accessible
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so the wizard may open this step directly.
                return true;
            }
        }

        /// <summary>
        /// Gets the step module name of wizard
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Resources.Labels.Calibration_TipRacks_StepMarker_DisplayName_lbl;
            }
        }

        /// <summary>
        /// checks self validation
        /// </summary>
        /// <param name="validationResult">validation results</param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults validationResult)
        {
            // Only an enabled page with a validation result is checked. A disabled page is always
            // valid, and a null result on an enabled page leaves IsPageValid as it was.
            if (validationResult != null && this.IsPageEnabled)
            {
                var workTableSockets = this.Worktable.Sockets;

                // Unavailable sockets are ignored, and with no available socket All returns true.
                // Example: A is available and loaded, B is available and not loaded, C is
                // unavailable, so the page is invalid because of B; once B is loaded it becomes
                // valid, whatever C's state.
                if (workTableSockets.Where(s => s.IsAvailable).All(s => s.IsLoaded))
                {
                    this.IsPageValid = true;
                }
                else
                {
                    this.IsPageValid = false;
                }
            }
            else if (!this.IsPageEnabled)
            {
                this.IsPageValid = true;
            }
        }

        /// <summary>
        /// Checks whether validation active
        /// </summary>
        /// <returns>Returns validaion active</returns>
        protected override bool IsValidationActive()
        {
            // Validation is always active for this page.
            return true;
        }

        /// <summary>
        /// Event handler for Calibration started
        /// </summary>
        /// <param name="args">PerformCalibrationClickEventArgs</param>
        private void OnPerformCalibrationClick(PerformCalibrationClickEventArgs args)
        {
            // Marks a calibration as started. The engine-status and instrument-stop handlers use
            // this flag to decide whether to release the locked pages.
            this.isHandlerFlagUp = true;
            // TipRackButtonState locks the other pages and enables Save and Cancel before any
            // robot work starts.
            this.TipRackButtonState();

            // All three proxies are resolved on the calling thread, and the task's finally block
            // closes all three.
            var coreEngineInstrumentConfigurationProxy = this.Container.Resolve<ICoreEngineRunControlProxy>();
            var coreEngineRobotAccessProxy = this.Container.Resolve<ICoreEngineRobotAccessProxy>();
            var coreEngineCalibration = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
            this.busyDialogViewModel.Show(Resources.Messages.Move_Confirmation_msg);

            Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Update Position
                        var socket = new WorktableSocket
                        {
                            SocketName = this.tipRackSocketName,
                            SocketContent = this.TipRackInformation
                        };

                        // The steps run in order: the socket is first updated with the fetched tip
                        // rack as its content, then the tip is ejected, then the pipettor moves to
                        // the socket. A caught failure at any step skips the steps after it.
                        coreEngineInstrumentConfigurationProxy.UpdateWorkTableWithSocket(socket);

                        coreEngineRobotAccessProxy.EjectTip(true);
                        coreEngineCalibration.MoveToSocket(this.tipRackSocketName);
                    }
                    catch (EndpointNotFoundException ex)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                    }
                    catch (CommunicationException ex)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
                    }
                    catch (TimeoutException time)
                    {
                        this.GetLogger().Log(RalsatraLogCategory.Exception, time);
                    }
                    finally
                    {
                        this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
                        this.CloseConnection(coreEngineInstrumentConfigurationProxy);
                        this.CloseConnection(coreEngineRobotAccessProxy);
                        this.CloseConnection(coreEngineCalibration);
                        // The busy dialog is closed through ShowBusyDialogEvent after the proxies
                        // are closed, both on success and on a caught failure.
                        this.eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                    }
                });

            // This runs right after the task starts, not when it finishes, so it reflects the
            // flags set by TipRackButtonState.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Update tip rack commands
        /// </summary>
        private void TipRackButtonState()
        {
            // Publishes ExclusiveDisplay and DisableCalibrationPages with true; Save, Cancel and
            // the stop handlers later publish them with false.
            this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(true));
            this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(true));

            this.IsSaveXYPositionEnabled = true;
            this.IsCancelEnable = true;
            // Test Tip Pickup follows the selected socket's stored calibration, so a socket that
            // has never been saved keeps it off during its first calibration.
            this.IsTestTipPickupEnable = this.CheckTipRackStatusForSocket(Convert.ToString(this.Worktable.SelectedSocket.SocketName.First(), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Check Core engine status event
        /// </summary>
        /// <param name="args"> Core engine status EventArgs</param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            // A busy dialog still open from a pending operation is closed before the status is
            // handled.
            var viewModel = this.busyDialogViewModel as ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialogViewModel.Close();
            }

            // A running engine refreshes the loaded flags. A stopped engine releases the locked
            // pages, but only if a calibration was started and not abandoned.
            if (args.IsCoreEngineRunning)
            {
                this.TipRacksEnabilityOnStartService();
            }
            else
            {
                if (this.isHandlerFlagUp)
                {
                    // The flag is cleared after the release, so a repeated not-running status does
                    // not publish the release events again.
                    this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
                    this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                    this.isHandlerFlagUp = false;
                }
            }
        }

        /// <summary>
        /// Event handler for Import calibration data
        /// </summary>
        /// <param name="args">ImportCalibrationDataEventArgs</param>
        private void DisplayImportCalibrationData(DisplayImportCalibrationDataEventArgs args)
        {
            // Only when CalibrationType is true are the loaded flags and the selected socket's
            // status read again from the service.
            if (args.CalibrationType)
            {
                this.TipRacksEnabilityOnStartService();
                this.UpdatePipettorOnStatusAvailability();
            }
        }

        /// <summary>
        /// Event handler for Show Message
        /// </summary>
        /// <param name="args">CoreEngine Message Event Arguments</param>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // While the busy dialog is active, any non-warning message closes it; a warning
            // message leaves it open.
            if ((this.busyDialogViewModel is ViewModelBase) && (this.busyDialogViewModel as ViewModelBase).IsActive)
            {
                if (!args.Message.IsWarningMessage)
                {
                    this.busyDialogViewModel.Close();
                }
            }

            // Marking the arguments acknowledged makes any later handler that sees the same
            // arguments skip them, so the message is handled only once.
            if (!args.IsAcknowledged)
            {
                args.IsAcknowledged = true;

                if (args.Message.IsUserInterventionMessage)
                {
                    var dialog = this.Container.Resolve<IRunMessageDialogViewModel>();
                    dialog.ShowDialog(args.Message);

                    // Choosing the cancel option runs this page's Cancel command, which releases
                    // the locked pages and turns off Save and Cancel.
                    if (args.Message.SelectedOption is CancelOption)
                    {
                        this.CancelCommand.Execute(null);
                    }

                    // The blocker is signalled only after the user has answered and any cancel has
                    // run. For messages that need no user action, it is not signalled here.
                    args.Blocker.Set();
                }
            }
        }

        /// <summary>
        /// Event handler for show busy dialog event
        /// </summary>
        /// <param name="args"> Interface ShowBusyDialogEventArgs</param>
        private void ShowBusyDialog(ShowBusyDialogEventArgs args)
        {
            // Only a busy dialog that is a ViewModelBase and is active gets closed; otherwise
            // nothing happens.
            var viewModel = this.busyDialogViewModel as ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Event to change the instrument status causes during service stopage
        /// </summary>
        /// <param name="args">Status changed event argument</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            var viewModel = this.busyDialogViewModel as ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialogViewModel.Close();
            }

            // STOPPED refreshes the loaded flags and, if a calibration was started, publishes the
            // release of the locked pages.
            if (args.InstrumentState == InstrumentState.STOPPED)
            {
                this.TipRacksEnabilityOnStartService();

                if (this.isHandlerFlagUp)
                {
                    this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Publish(new DisableCalibrationPagesEventArgs(false));
                    this.eventAggregator.GetEvent<ExclusiveDisplayEvent>().Publish(new ExclusiveDisplayEventArgs(false));
                }
            }

            if (args.InstrumentState == InstrumentState.IDLE)
            {
                // IDLE only refreshes the loaded flags; the locked pages stay as they are.
                this.TipRacksEnabilityOnStartService();
            }
        }

        /// <summary>
        /// Method for restore current step position
        /// </summary>
        /// <param name="args">Passing instrument connected event</param>
        public void RestoreCurrentStepBehavior(InstrumentConnectedEventArgs args)
        {
            var viewModel = this.busyDialogViewModel as ViewModelBase;
            if (viewModel != null && viewModel.IsActive)
            {
                this.busyDialogViewModel.Close();
            }

            // Acts only when the reconnected step is this page's step label. It then refreshes the
            // statuses and turns off Save and Cancel, which drops any pending position edit.
            if (args.StepName.Equals(this.StepLabel))
            {
                this.TipRacksEnabilityOnStartService();
                this.UpdatePipettorOnStatusAvailability();

                this.IsCancelEnable = false;
                this.IsSaveXYPositionEnabled = false;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Call show available step from calibration step to check tiprack enability
        /// </summary>
        /// <param name="args">calibration data for instrument connection</param>
        public void ShowAvailableSteps(CalibrationDataForInstrumentConnectionEventArgs args)
        {
            // Every socket's loaded flag is refreshed whenever calibration data arrives for an
            // instrument connection.
            this.TipRacksEnabilityOnStartService();
        }
    }
}
