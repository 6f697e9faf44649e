/*
 * Drives a calibration wizard with three pages: a fixed volume page, then flexible tip-rack and
 * labware pages. On the tip-rack page, Next and Back step between the first two sockets before
 * they leave the page. When the wizard activates, it asks the core engine service through WCF
 * proxies from the container for the connected instrument, labware availability and mandatory
 * calibration status. It also subscribes to Info, Warning and Error messages, and drops them again
 * on deactivation, on a missing-calibration message, or when mandatory calibration status is
 * reported. Export and import open file dialogs whose path-validation event calls back here to
 * move data through the calibration proxy and an XML serializer. Page, instrument-status,
 * service-status and page-disabling events feed the shared flags that Next, Back, Import and
 * Export read in CanExecute, and every proxy opened for one call is closed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Windows;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.Calibration;
using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
using DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation;
using Unity;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using CommonErrorMessageKeys = DraviTec.Common.ObjectModel.Resources.ErrorMessages.MessageKeys;
using ErrorMessageKeys = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.ErrorMessages.MessageKeys;
using MessageKeys = DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources.LogMessages.MessageKeys;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    /// <summary>
    /// Calibration View Model...
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MC: Need.")]
    public class CalibrationWizardViewModel : FlexibleWizardViewModelBase, ICalibrationWizardViewModel
    {
        #region Constant Data Members
        #endregion

        #region Private Meber Variables
        /// <summary>
        /// Read only in OnViewLoaded, to decide whether a user without an active session and
        /// calibration privilege is moved straight to the tip-rack page.
        /// </summary>
        private ISessionController sessionController;
        /// <summary>
        /// Instrument from the last FetchConnectedInstrument call. OnActivate fetches it, import
        /// validation fetches it again, and so does a reconnect seen while IsInstrumentConnected is
        /// true. Import and Export CanExecute read its InstrumentState.
        /// </summary>
        private Instrument defaultInstrument;
        /// <summary>
        /// The only fixed page; UpdatePageEnability uses its validity to enable the tip-rack page,
        /// and Back is never allowed while it is current.
        /// </summary>
        private IVolumeViewModel volumeCalibrationViewModel;
        /// <summary>
        /// Flexible page whose SortedSockets list gives Next and Back two sub-steps (sockets 0 and
        /// 1) before they leave the page.
        /// </summary>
        private ITipRacksForQIACubeViewModel tipRackCalibrationViewModel;
        /// <summary>
        /// Last flexible page; Next CanExecute always returns false while it is current.
        /// </summary>
        private ILabwareForQIACubeViewModel labwareCalibrationViewModel;
        /// <summary>
        /// Shared dialog for success notices after export and import.
        /// </summary>
        private IInformationDialogViewModel informationDialogViewModel;
        /// <summary>
        /// Shared dialog that asks before imported data overwrites calibration a page already
        /// reports as valid.
        /// </summary>
        private IConfirmationDialogViewModel confirmationDialogViewModel;
        /// <summary>
        /// Shared error dialog; some handlers resolve a fresh error dialog from the container
        /// instead.
        /// </summary>
        private IErrorDialogViewModel errorDialogViewModel;
        /// <summary>
        /// Backing field for ArePagesValid, which UpdateArePagesValid recomputes from every page.
        /// </summary>
        private bool arePagesValid;
        /// <summary>
        /// Backing field for DisableCalibrationView; EnableCalibrationView is derived from it
        /// rather than stored.
        /// </summary>
        private bool disableCalibrationView;
        /// <summary>
        /// Set to true only by DisablePages when all steps are disabled, and cleared by
        /// DisablePages(false) or by any page property change. While true, Next and Back are
        /// blocked on most pages.
        /// </summary>
        private bool disableNextOrBackButton;
        /// <summary>
        /// Remembers the last export and import paths, which the file dialogs open at.
        /// </summary>
        private IMostRecentlyUsedService mostRecentlyUsedSrv;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Resolved anew for each export and kept here because ValidateExportCalibrateData reads
        /// SelectedPath while the dialog is still open.
        /// </summary>
        private IExtendedSaveFileDialogViewModel extendedSaveFileDialogViewModel;
        /// <summary>
        /// Resolved anew for each import and read by ValidateImportCalibrateData while the dialog
        /// is open.
        /// </summary>
        private IExtendedOpenFileDialogViewModel extendedOpenFileDialogViewModel;
        /// <summary>
        /// Options the user ticks in the export or import dialog; the validation handlers read its
        /// Volume, Instrument and Labware flags.
        /// </summary>
        private IImportExportCalibrationOptionsViewModel importExportCalibrationOptionsView;
        /// <summary>
        /// Cleared at the end of every OnInstrumnetStateChange call, so it stays true only if
        /// something outside sets it between status events.
        /// </summary>
        private bool isInstrumentConnected;
        /// <summary>
        /// Holds the data from the most recent successful export call.
        /// </summary>
        private CalibratedInstrument calibData = null;
        /// <summary>
        /// Resolved in OnActivate and kept, so OnDeactivate and ShowMessageForAsynchronous can drop
        /// the message subscriptions made there.
        /// </summary>
        private ICoreEngineMonitoringProxy monitor;
        #endregion

        #region Base Members

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationWizardViewModel"/> class with
        /// its three pages, the dialogs it shows and the services it uses, all from the plug-in's
        /// container. Events about the control service are handled from the start; OnRelease
        /// ends that.
        /// </summary>
        public CalibrationWizardViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.eventAggregator = eventAggregator;
            this.sessionController = container.Resolve<ISessionController>();
            this.volumeCalibrationViewModel = container.Resolve<IVolumeViewModel>();
            this.tipRackCalibrationViewModel = container.Resolve<ITipRacksForQIACubeViewModel>();
            this.labwareCalibrationViewModel = container.Resolve<ILabwareForQIACubeViewModel>();
            this.informationDialogViewModel = container.Resolve<IInformationDialogViewModel>();
            this.confirmationDialogViewModel = container.Resolve<IConfirmationDialogViewModel>();
            this.errorDialogViewModel = container.Resolve<IErrorDialogViewModel>();
            this.mostRecentlyUsedSrv = container.Resolve<IMostRecentlyUsedService>();
            // Commands are created before any code can call ReevaluateCommandsCanExecute, which
            // raises CanExecuteChanged on all four.
            this.CreateLocalCommands();
            // Kept for the view model's whole lifetime, not just while active, so service start
            // and stop reports always update DisableCalibrationView; OnRelease removes it.
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(CheckCoreEngineServiceAvailable);
        }

        #endregion

        #region Protected Members
        /// <summary>
        /// called on the inactive VMs when added to the container
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Every property change on this view model republishes ValidateCalibrationEvent,
            // including changes this class raises itself such as ArePagesValid or
            // DisableCalibrationView.
            PropertyChanged += CalibrationWizardViewModel_PropertyChanged;

            // Tip-rack is added before labware, which sets their order after the fixed volume
            // page.
            AddFlexiblePageViewModel(tipRackCalibrationViewModel);
            AddFlexiblePageViewModel(labwareCalibrationViewModel);
            // DisablePages is also the only place that attaches PageViewModelPropertyChanged to
            // the pages, so page edits reach the wizard only after a DisablePages call with
            // DisableAllSteps false.
            eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Subscribe(DisablePages);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(OnInstrumnetStateChange);
        }

        /// <summary>
        /// Called when this VM is set as current in the container.
        /// Make sure to set all commands CanExecute state.
        /// </summary>
        protected override void OnActivate()
        {
            // Logs activation with the wizard's display name at debug level.
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            base.OnActivate();

            // Robot and calibration proxies live only for this activation and are closed in the
            // finally block; the monitoring proxy is kept in a field for unsubscribing later.
            ICoreEngineRobotAccessProxy robotProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
            ICoreEngineCalibrationProxy calibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            monitor = Container.Resolve<ICoreEngineMonitoringProxy>();

            // The aggregator subscription comes before the monitor subscriptions, so any
            // missing-calibration message the service sends after it is subscribed reaches
            // ShowMessageForAsynchronous.
            this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(ShowMessageForAsynchronous);
            try
            {
                //make sure to subscribe early here and to unsubscribe later the same way
                monitor.Subscribe(MessageClass.Info);
                monitor.Subscribe(MessageClass.Warning);
                monitor.Subscribe(MessageClass.Error);

                // Later CanExecute checks for Import and Export rely on this instrument's state.
                this.defaultInstrument = robotProxy.FetchConnectedInstrument();

                // With no instrument, the error is logged and shown and the view flag is cleared.
                // The early return still runs the finally block but skips the page-validity
                // refresh and command re-evaluation at the end of the method.
                if (this.defaultInstrument.InstrumentState == InstrumentState.NotConnected)
                {
                    RalsatraMessage errorMessage = new RalsatraMessage(ErrorMessageKeys.Calibration_Instrument_NotConnected_err);
                    this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, errorMessage);
                    this.errorDialogViewModel.ShowError(errorMessage, ErrorMessages.Error);
                    this.DisableCalibrationView = false;
                    return;
                }
                else
                {
                    // Asks labware management whether labware is available; only then is
                    // DisableCalibrationView set to true.
                    bool isLabwareAvailable = (Container.Resolve<ICoreEngineLabwareManagementProxy>() as ILabwareManagement).IsLabwareAvailable();
                    if (isLabwareAvailable)
                    {
                        // Set to true only when an instrument is connected and labware is
                        // available.
                        this.DisableCalibrationView = true;
                    }
                    else
                    {
                        RalsatraMessage message1 = new RalsatraMessage(ErrorMessageKeys.Calibration_CoreEngine_NoLabware_Available_msg);
                        // Without labware, the user sees an error but activation goes on to the
                        // mandatory calibration check and the tip-rack move below.
                        this.errorDialogViewModel.ShowError(message1, ErrorMessages.Error);
                        this.DisableCalibrationView = false;
                    }

                    // When the service reports mandatory calibration status as true, the message
                    // subscriptions made above are dropped right away, so no missing-calibration
                    // message is shown for this activation.
                    if (calibrationProxy.GetMandatoryCalibrationStatus())
                    {
                        monitor.Unsubscribe(MessageClass.Info);
                        monitor.Unsubscribe(MessageClass.Warning);
                        monitor.Unsubscribe(MessageClass.Error);
                        eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowMessageForAsynchronous);
                    }

                    // Published whether or not labware was found, so listeners move to the
                    // tip-rack step on each connected activation.
                    eventAggregator.GetEvent<MoveToTipRackViewModelEvent>().Publish(new MoveToTipRackViewModelEventArgs());
                }
            }

            //catch the specific exception first and then the more general one
            catch (EndpointNotFoundException ex)
            {
                // Each of the three WCF failure types logs the exception and shows the same
                // connection-failed error, after which the refresh below still runs.
                HandleWcfException(ex, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException comEx)
            {
                HandleWcfException(comEx, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeEx)
            {
                HandleWcfException(timeEx, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Closes both short-lived proxies on success, on the not-connected return and
                // after a caught failure.
                CloseConnection(robotProxy);
                CloseConnection(calibrationProxy);
            }

            // refresh the wizard
            UpdateArePagesValid();
            // Command state is refreshed after the instrument and view flags changed, because
            // Import and Export CanExecute read defaultInstrument.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Called prior to being removed from the container.
        /// </summary>
        protected override void OnDeactivate()
        {
            // Logs deactivation with the display name at debug level.
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            base.OnDeactivate();

            try
            {
                // Unsubscribes even when OnActivate or ShowMessageForAsynchronous already did so;
                // the monitor is the one resolved in OnActivate.
                monitor.Unsubscribe(MessageClass.Info);
                monitor.Unsubscribe(MessageClass.Warning);
                monitor.Unsubscribe(MessageClass.Error);
                this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowMessageForAsynchronous);
            }

            // catch the specific exception first and then the more general one
            catch (EndpointNotFoundException endPointEx)
            {
                // On the way out, service failures are only logged and no dialog is shown.
                this.GetLogger().Log(RalsatraLogCategory.Application, endPointEx);
            }
            catch (CommunicationException comEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, comEx);
            }
            catch (TimeoutException timeEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, timeEx);
            }
        }

        /// <summary>
        /// Called prior when container is leaving .NET scope.
        /// </summary>
        protected override void OnRelease()
        {
            // Undoes what OnPrepare and the constructor registered, after the base release.
            base.OnRelease();

            PropertyChanged -= CalibrationWizardViewModel_PropertyChanged;

            // Each Unsubscribe matches a subscription made in OnPrepare or the constructor.
            this.eventAggregator.GetEvent<DisableCalibrationPagesEvent>().Unsubscribe(DisablePages);
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineServiceAvailable);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(OnInstrumnetStateChange);
        }
        #endregion

        #region Interface Members
        #endregion

        #region Public Members

        /// <summary>
        /// Gets or sets a value whether instrument is connected or not.
        /// </summary>
        public bool IsInstrumentConnected
        {
            get
            {
                return isInstrumentConnected;
            }

            set
            {
                // Notifies only on a real change, so bindings are not refreshed needlessly.
                if (isInstrumentConnected != value)
                {
                    isInstrumentConnected = value;
                    OnPropertyChanged("IsInstrumentConnected");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Wizard content is valid or not.
        /// </summary>
        public bool ArePagesValid
        {
            get
            {
                return arePagesValid;
            }
            set
            {
                // Notifies only on a real change; UpdateArePagesValid assigns this on each page
                // change and on activation.
                if (value != this.arePagesValid)
                {
                    this.arePagesValid = value;
                    OnPropertyChanged("ArePagesValid");
                }
            }
        }

        /// <summary>
        /// Gets whether Calibration View should be displayed or not
        /// </summary>
        public bool EnableCalibrationView
        {
            get
            {
                // Always the negation of DisableCalibrationView; it has no backing field of its
                // own.
                return !this.DisableCalibrationView;
            }
        }

        /// <summary>
        /// Gets or sets whether Calibration View should be displayed or not
        /// </summary>
        public bool DisableCalibrationView
        {
            get
            {
                return this.disableCalibrationView;
            }

            set
            {
                if (disableCalibrationView != value)
                {
                    // Both names are raised because EnableCalibrationView has no setter of its own
                    // and changes only through this one.
                    disableCalibrationView = value;
                    OnPropertyChanged("DisableCalibrationView");
                    OnPropertyChanged("EnableCalibrationView");
                }
            }
        }
        #endregion

        #region "Commands"

        /// <summary>
        /// Handle Next Command Execution for vol, tip-rack and labware page.
        /// </summary>
        /// <param name="args">Command Argument.</param>
        private void OnNextCommandExecute(EmptyCommandArgument args)
        {
            // When the tip-rack page is not active, Next simply moves to the following page.
            if (!tipRackCalibrationViewModel.IsPageActive)
            {
                MoveToNextPageCommand.Execute(args);
            }
            else if (tipRackCalibrationViewModel.IsPageActive && tipRackCalibrationViewModel.SortedSockets.Count > 0 && tipRackCalibrationViewModel.SortedSockets[1].IsSelected)
            {
                // On the active tip-rack page with socket 1 selected, the second sub-step is done
                // and the wizard moves on.
                MoveToNextPageCommand.Execute(args);
            }
            else if (tipRackCalibrationViewModel.IsPageActive && tipRackCalibrationViewModel.SortedSockets[0].IsSelected)
            {
                // With socket 0 selected, Next stays on the page and moves the selection to socket
                // 1. For example, the first press gives socket 1 and the second press reaches the
                // labware page. Any other selection does nothing.
                tipRackCalibrationViewModel.SortedSockets[0].IsSelected = false;
                tipRackCalibrationViewModel.SortedSockets[1].IsSelected = true;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Handle Next Command CanExecute.
        /// </summary>
        /// <param name="args">EmptyCommandArgs.</param>
        /// <returns>bool.</returns>
        private bool OnNextCommandCanExecute(EmptyCommandArgument args)
        {
            // Before a page is current, Next stays disabled.
            if (this.CurrentPage == null)
            {
                return false;
            }
            else
            {
                // Labware is the last page, so Next is never allowed there.
                if (this.CurrentPage == this.labwareCalibrationViewModel)
                {
                    return false;
                }

                // On a page other than tip-rack, an invalid page blocks Next only while it is
                // enabled. A disabled invalid page, or any page while all steps are disabled, does
                // not block it through this check.
                if ((this.CurrentPage != this.tipRackCalibrationViewModel) && ((this.CurrentPage.IsPageValid == false) && (this.CurrentPage.IsPageEnabled == true)))
                {
                    return false;
                }
                else
                {
                    if (this.CurrentPage == this.tipRackCalibrationViewModel)
                    {
                        // The last entry of the de-duplicated socket list stands for the final
                        // sub-step on the tip-rack page.
                        List<SocketTO> socketList = tipRackCalibrationViewModel.SortedSockets.Distinct().ToList();
                        // On the tip-rack page, Next is blocked only if all four hold: the page is
                        // active, it has sockets, the last distinct socket is selected, and
                        // DisablePages has blocked the buttons. Otherwise it returns true even
                        // when the page is invalid.
                        if ((tipRackCalibrationViewModel.IsPageActive) && (tipRackCalibrationViewModel.SortedSockets.Count > 0) && (socketList[socketList.Count - 1].IsSelected) && (this.disableNextOrBackButton == true))
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // On the volume page and on any other non-labware page that passed the
                        // validity check, Next follows the DisablePages block flag.
                        if (this.disableNextOrBackButton == true)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handle Back Command execution for vol, tip-rack and labware page.
        /// </summary>
        /// <param name="args">EmptyCommandArgs.</param>
        private void OnBackCommandExecute(EmptyCommandArgument args)
        {
            // When the tip-rack page is not active, Back simply moves to the previous page.
            if (!tipRackCalibrationViewModel.IsPageActive)
            {
                MoveToPreviousPageCommand.Execute(args);
            }
            else if (tipRackCalibrationViewModel.IsPageActive && tipRackCalibrationViewModel.SortedSockets.Count > 0 && tipRackCalibrationViewModel.SortedSockets[0].IsSelected)
            {
                // On the active tip-rack page with socket 0 selected, the first sub-step is
                // current, so Back leaves the page.
                MoveToPreviousPageCommand.Execute(args);
            }
            else if (tipRackCalibrationViewModel.IsPageActive && tipRackCalibrationViewModel.SortedSockets[1].IsSelected)
            {
                // With socket 1 selected, Back selects socket 0 and re-evaluates commands so both
                // buttons reflect the new sub-step.
                tipRackCalibrationViewModel.SortedSockets[0].IsSelected = true;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Handle Back Command CanExecute.
        /// </summary>
        /// <param name="args">Args.</param>
        /// <returns>bool.</returns>
        private bool OnBackCommandCanExecute(EmptyCommandArgument args)
        {
            // The volume page is first, so Back is never allowed there.
            if (this.CurrentPage == this.volumeCalibrationViewModel)
            {
                return false;
            }

            if (this.CurrentPage == this.tipRackCalibrationViewModel)
            {
                // Without a socket list, Back is disabled on the tip-rack page.
                if (this.tipRackCalibrationViewModel.SortedSockets == null)
                {
                    return false;
                }
                else
                {
                    List<SocketTO> socketList = tipRackCalibrationViewModel.SortedSockets.Distinct().ToList();

                    if (tipRackCalibrationViewModel.IsPageActive)
                    {
                        // Back is blocked on the tip-rack page only if the page is active, has
                        // sockets, the first distinct socket is selected, and DisablePages has
                        // blocked the buttons.
                        if (tipRackCalibrationViewModel.SortedSockets.Count > 0 && socketList[0].IsSelected && (this.disableNextOrBackButton == true))
                        {
                            return false;
                        }
                    }

                    // In every other tip-rack case, including when the page is inactive, Back is
                    // allowed.
                    return true;
                }
            }
            else if (this.disableNextOrBackButton == true)
            {
                // Pages other than volume and tip-rack follow the DisablePages block flag.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the CanExecute of Export Calibration data command
        /// </summary>
        /// <param name="args">args</param>
        /// <returns>bool</returns>
        private bool OnExportCalibrationDataCommandCanExecte(EmptyCommandArgument args)
        {
            // Enable Exporting Calibration Data if Instrument is not in Not Connected state and Any of the Calibration data is available
            if (this.defaultInstrument.InstrumentState != InstrumentState.NotConnected && this.IsAnyCalibrationDataAvailable())
            {
                // The && short-circuits, so the service is queried only when the instrument is not
                // in the NotConnected state. Each such evaluation opens and closes a calibration
                // proxy.
                return true;
            }

            // Reached when no instrument is connected, or when the volume calibration status query
            // returns false or fails.
            return false;
        }

        /// <summary>
        /// Handles Export Calibration Data Command Execution
        /// </summary>
        /// <param name="args">args</param>
        private void OnExportCalibrationDataCommandExecute(EmptyCommandArgument args)
        {
            try
            {
                // The options view is stored before the dialog opens, because the validation
                // handler below reads the user's choices from it.
                this.importExportCalibrationOptionsView = Container.Resolve<IImportExportCalibrationOptionsViewModel>();
                this.extendedSaveFileDialogViewModel = Container.Resolve<IExtendedSaveFileDialogViewModel>();
                // Validation is hooked up only while the save dialog is open; the finally block
                // removes it even if the dialog throws.
                this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(ValidateExportCalibrateData);

                // The dialog opens at the last export path and shows the options view. Export
                // itself happens in ValidateExportCalibrateData when the dialog raises its
                // path-validation event.
                MessageBoxResult messageBoxResult = this.extendedSaveFileDialogViewModel.ShowDialog(Labels.Calibration_ExportCalibration_Popup_lbl, this.mostRecentlyUsedSrv.RecentlyExportedCalibrationPath, RuntimeGuard.StringTable.GetString(416), this.importExportCalibrationOptionsView);
                // The remembered path is updated only on OK and only when the path does not start
                // with the string-table prefix used here; StartsWith uses the current culture.
                if (messageBoxResult == MessageBoxResult.OK &&
                    !this.extendedSaveFileDialogViewModel.SelectedPath.StartsWith(RuntimeGuard.StringTable.GetString(430), StringComparison.CurrentCulture))
                {
                    this.mostRecentlyUsedSrv.RecentlyExportedCalibrationPath = this.extendedSaveFileDialogViewModel.SelectedPath;
                }
            }
            finally
            {
                // Leaving the handler attached would let a later import dialog's validation event
                // trigger an export as well.
                this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateExportCalibrateData);
            }
        }

        /// <summary>
        /// Handles Event to validate the Export Path
        /// </summary>
        /// <param name="args">args</param>
        private void ValidateExportCalibrateData(ValidateFileDialogSelectedPathEventArgs args)
        {
            // One proxy per validation, closed in the finally block on every exit path, including
            // the rethrow below.
            ICoreEngineCalibrationProxy calibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                // Export goes ahead only when volume calibration is ticked; otherwise the selected
                // path is reported invalid through the event args.
                if (this.importExportCalibrationOptionsView.VolumeCalibration)
                {
                    if (this.importExportCalibrationOptionsView.LabwareCalibration)
                    {
                        // The two flags map the options: labware ticked gives (true, true),
                        // instrument without labware gives (true, false), and volume alone gives
                        // (false, false). Import uses the same mapping.
                        this.calibData = calibrationProxy.ExportCalibratedData(true, true);
                    }
                    else
                    {
                        if (this.importExportCalibrationOptionsView.InstrumentCalibration)
                        {
                            this.calibData = calibrationProxy.ExportCalibratedData(true, false);
                        }
                        else
                        {
                            this.calibData = calibrationProxy.ExportCalibratedData(false, false);
                        }
                    }

                    // The exported object is written as XML to the chosen path, with true as the
                    // serializer's third argument.
                    IXmlSerializationService xmlSrv = Container.Resolve<IXmlSerializationService>();
                    xmlSrv.Serialize(this.calibData, this.extendedSaveFileDialogViewModel.SelectedPath, true);
                    // Success is shown before the dialog returns, and the remembered path is
                    // updated here as well as after OK.
                    this.informationDialogViewModel.ShowInformation(new RalsatraMessage(Messages.MessageKeys.Calibrattion_ExportSuccess_msg), Messages.Information_msg);
                    this.mostRecentlyUsedSrv.RecentlyExportedCalibrationPath = this.extendedSaveFileDialogViewModel.SelectedPath;
                }
                else
                {
                    // Nothing is exported; only the path is rejected.
                    args.IsPathValid = false;
                }
            }

            // catch the specific exception first and then the more general one
            catch (EndpointNotFoundException ex)
            {
                // Each WCF failure type shows the export-failed error; the path is not marked
                // invalid.
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_msg));
            }
            catch (CommunicationException comEx)
            {
                this.HandleWcfException(comEx, new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_msg));
            }
            catch (TimeoutException timeEx)
            {
                this.HandleWcfException(timeEx, new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_msg));
            }
            catch (XmlSerializationServiceException ex)
            {
                // XML write failures reject the path. An UnauthorizedAccessException as the inner
                // exception gets the no-access message, and anything else gets the general
                // export-failed message.
                this.GetLogger().Log(RalsatraLogCategory.Application, ex);
                RalsatraMessage message = new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_msg);
                if (ex.InnerException is System.UnauthorizedAccessException)
                {
                    message = new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_NoAccess_msg);
                }

                this.HandleFileSaveError(args, message, Labels.Calibration_ErrorDialog_HeaderName_lbl);
                return;
            }
            catch (RalsatraException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.Application, ex);
                // A PersistenceException, directly or nested, goes back to the framework. Any
                // other RalsatraException is shown here and the path is rejected.
                if (ExceptionHandlingExtensionMethods.IsOrContainsExceptionOfType<PersistenceException>(ex))
                {
                    // ask the framework to handle the error
                    throw;
                }
                else
                {
                    // Any RalsatraException other than a persistence failure rejects the path with
                    // the general export-failed message.
                    this.HandleFileSaveError(args, new RalsatraMessage(ErrorMessageKeys.Calibration_ExportFailed_msg), Labels.Calibration_ErrorDialog_HeaderName_lbl);
                }

                return;
            }
            finally
            {
                // The proxy is closed here even when the exception handling above returns or
                // rethrows.
                this.CloseConnection(calibrationProxy);
            }
        }

        /// <summary>
        /// Create Error According To the Path 
        /// </summary>
        /// <param name="args">ValidateFileDialogSelectedPathEventArgs</param>
        /// <param name="message">Message to be displayed</param>
        /// <param name="caption">Caption to be displayed</param>
        private void HandleFileSaveError(ValidateFileDialogSelectedPathEventArgs args, RalsatraMessageBase message, string caption)
        {
            // Rejects the chosen path and shows the given message and caption in a freshly
            // resolved error dialog.
            args.IsPathValid = false;
            IErrorDialogViewModel errorDialogView = Container.Resolve<IErrorDialogViewModel>();
            errorDialogView.ShowError(message, caption);
        }

        /// <summary>
        /// Handles Wcf Exception
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="errorMessage">Error Message to be Displayed</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // Logs the exception, shows the message under the generic error caption, then logs
            // that message at error level. Import also uses it for XML failures.
            this.GetLogger().Log(RalsatraLogCategory.Application, ex);
            this.errorDialogViewModel.ShowError(errorMessage, ErrorMessages.Error);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, errorMessage);
        }

        /// <summary>
        /// Handles Import Command CanExecute
        /// </summary>
        /// <param name="args">args</param>
        /// <returns>bool</returns>
        private bool OnImportCanExecute(EmptyCommandArgument args)
        {
            // Disable when not connected.
            if (this.defaultInstrument.InstrumentState == InstrumentState.NotConnected)
            {
                // Only the instrument state from the last fetch decides; calibration data is not
                // checked for import.
                return false;
            }

            // Import is allowed in any instrument state other than NotConnected.
            return true;
        }

        /// <summary>
        /// Handles Import Command Execution
        /// </summary>
        /// <param name="args">args</param>
        private void OnImportCommandExecute(EmptyCommandArgument args)
        {
            try
            {
                // Stored in fields so ValidateImportCalibrateData can read the selected path and
                // options while the dialog is open.
                this.extendedOpenFileDialogViewModel = Container.Resolve<IExtendedOpenFileDialogViewModel>();
                this.importExportCalibrationOptionsView = Container.Resolve<IImportExportCalibrationOptionsViewModel>();
                // Validation is hooked up only for the life of the open dialog and removed in the
                // finally block.
                this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(ValidateImportCalibrateData);

                // Opens at the last import path with the options view; the extra true is passed
                // through to the open dialog.
                MessageBoxResult messageBoxResult = extendedOpenFileDialogViewModel.ShowDialog(Labels.Calibration_ImportCalibration_Popup_lbl, this.mostRecentlyUsedSrv.RecentlyImportedCalibrationPath, RuntimeGuard.StringTable.GetString(416), true, this.importExportCalibrationOptionsView);

                // Updates the remembered import path only on OK and only when the path lacks the
                // same string-table prefix as in export.
                if (messageBoxResult == MessageBoxResult.OK &&
                    !this.extendedOpenFileDialogViewModel.SelectedPath.StartsWith(RuntimeGuard.StringTable.GetString(430), StringComparison.CurrentCulture))
                {
                    this.mostRecentlyUsedSrv.RecentlyImportedCalibrationPath = this.extendedOpenFileDialogViewModel.SelectedPath;
                }
            }

            // catch the specific exception first and then the more general one
            catch (XmlSerializationServiceException ex)
            {
                // XML failures that escape the dialog are reported through the WCF handler with
                // the invalid-XML message.
                this.HandleWcfException(ex, new RalsatraMessage(ErrorMessageKeys.Calibration_InvalidXml_msg));
            }
            finally
            {
                // Prevents a later dialog's validation event from running an import.
                this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateImportCalibrateData);
            }
        }

        /// <summary>
        /// Handles the event to Validate the Import Path
        /// </summary>
        /// <param name="args">args</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "To be fixed later")]
        private void ValidateImportCalibrateData(ValidateFileDialogSelectedPathEventArgs args)
        {
            try
            {
                // Fetch the instrument details again.
                this.defaultInstrument = Container.Resolve<ICoreEngineRobotAccessProxy>().FetchConnectedInstrument();

                // Import goes ahead only when volume calibration is ticked; otherwise the path is
                // rejected without reading the file.
                if (this.importExportCalibrationOptionsView.VolumeCalibration)
                {
                    // The whole file is read into a calibrated-instrument object, with false as
                    // the serializer's second argument.
                    IXmlSerializationService serializer = Container.Resolve<IXmlSerializationService>();
                    CalibratedInstrument dataToBeImport = serializer.Deserialize<CalibratedInstrument>(this.extendedOpenFileDialogViewModel.SelectedPath, false);

                    // User may mix up data from different instrument.
                    // Invalid data file user selected
                    if (dataToBeImport.InstrumentSerialNumber.SerialNumber == null && dataToBeImport.PipettorHeadId == null)
                    {
                        // A file with neither a serial number nor a pipettor head id is treated as
                        // not a calibration document, and the path is rejected.
                        this.errorDialogViewModel.ShowError(new RalsatraMessage(Messages.MessageKeys.Calibration_ResourceInavalid_Document_msg), Labels.Calibration_ErrorDialog_HeaderName_lbl);
                        args.IsPathValid = false;
                    }
                    else
                    {
                        //// The instrument serial number and pipette number should match before downloading the data.
                        if (dataToBeImport.InstrumentSerialNumber.SerialNumber.Equals(this.defaultInstrument.SerialNumber) && dataToBeImport.PipettorHeadId.Equals(this.defaultInstrument.PipettorHeadId))
                        {
                            // The serial number and pipettor head id match the instrument just
                            // fetched. The unticked sections are stripped first, so ImportData
                            // sends only what the user chose.
                            this.ClearCalibrations(dataToBeImport);
                            this.ImportData(this.importExportCalibrationOptionsView, dataToBeImport, args);
                        }
                        else
                        {
                            // Data taken from a different instrument is refused, with the mismatch
                            // shown, logged at error level, and the path rejected.
                            IErrorDialogViewModel errorDialogView = Container.Resolve<IErrorDialogViewModel>();
                            RalsatraMessage dataMismatchmessage = new RalsatraMessage(ErrorMessageKeys.Instrument_Data_DoesNotMatch);
                            errorDialogView.ShowError(dataMismatchmessage, ErrorMessages.Error);
                            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, dataMismatchmessage);
                            args.IsPathValid = false;
                        }
                    }
                }
                else
                {
                    // Volume calibration was not ticked, so the path is rejected without reading
                    // the file.
                    args.IsPathValid = false;
                }
            }

            // catch the specific exception first and then the more general one
            catch (XmlSerializationServiceException ex)
            {
                // An unreadable file is logged, then rejected with the invalid-document message.
                this.GetLogger().Log(RalsatraLogCategory.Application, ex);
                this.HandleFileSaveError(args, new RalsatraMessage(Messages.MessageKeys.Calibration_ResourceInavalid_Document_msg), Labels.Calibration_ErrorDialog_HeaderName_lbl);
            }
            catch (RalsatraException ex)
            {
                // Persistence failures are rethrown to the framework; any other RalsatraException
                // rejects the path with the invalid-XML message.
                this.GetLogger().Log(RalsatraLogCategory.Application, ex);
                if (ExceptionHandlingExtensionMethods.IsOrContainsExceptionOfType<PersistenceException>(ex))
                {
                    // ask the framework to handle the error
                    throw;
                }

                this.HandleFileSaveError(args, new RalsatraMessage(ErrorMessageKeys.Calibration_InvalidXml_msg), Labels.Calibration_ErrorDialog_HeaderName_lbl);
            }
        }

        /// <summary>
        /// Clear calibration data which are not being imported.
        /// </summary>
        /// <param name="dataToBeImport">Data To be Imported</param>
        private void ClearCalibrations(CalibratedInstrument dataToBeImport)
        {
            // Changes the deserialized object in place. Without the labware option, the adapter
            // and plate XY and Z lists are emptied; volume data is always kept.
            if (!this.importExportCalibrationOptionsView.LabwareCalibration)
            {
                dataToBeImport.AdapterXYCalibrationList.Clear();
                dataToBeImport.AdapterZCalibrationList.Clear();
                dataToBeImport.PlateXYCalibrationList.Clear();
                dataToBeImport.PlateZCalibrationList.Clear();
            }

            // Without the instrument option, the ejector, socket XY, tip offset and tip-rack XY
            // lists are emptied and the user id is blanked. For example, volume alone clears both
            // groups.
            if (!this.importExportCalibrationOptionsView.InstrumentCalibration)
            {
                dataToBeImport.EjectorPositionList.Clear();
                dataToBeImport.SocketXYCalibrationList.Clear();
                dataToBeImport.TipOffsetList.Clear();
                dataToBeImport.TipRackXYCalibrationList.Clear();
                dataToBeImport.UserId = string.Empty;
            }
        }

        /// <summary>
        /// Imports Calibration Data according the user selection
        /// </summary>
        /// <param name="importExportCalibrationOptionsView">Options Chosen By the User While Importing</param>
        /// <param name="dataToBeImport">Data That Has to be Imported</param>
        /// <param name="args">args</param>
        private void ImportData(IImportExportCalibrationOptionsViewModel importExportCalibrationOptionsView, CalibratedInstrument dataToBeImport, ValidateFileDialogSelectedPathEventArgs args)
        {
            // Stays false unless the service call returns true, so a declined confirmation or a
            // failure shows no success notice.
            bool isSuccess = false;
            ICoreEngineCalibrationProxy calibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                MessageBoxResult confirmationResult;
                // The wait cursor stays up through the confirmations and the service call, until
                // the using block ends.
                using (WaitCursorBlock wait = new WaitCursorBlock())
                {

                    // The labware choice always asks before overwriting, then imports with (true,
                    // true) and publishes the display event with true.
                    if (importExportCalibrationOptionsView.LabwareCalibration) // labware calibration
                    {
                        confirmationResult = this.confirmationDialogViewModel.ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.Calibartion_OverWrite_msg), Messages.Information_msg);
                        if (confirmationResult == MessageBoxResult.OK)
                        {
                            isSuccess = calibrationProxy.ImportCalibratedData(dataToBeImport, true, true);
                        }
                        else
                        {
                            // A declined confirmation rejects the path and returns; the finally
                            // block still closes the proxy, and no display event is published.
                            args.IsPathValid = false;
                            return;
                        }

                        this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Publish(new DisplayImportCalibrationDataEventArgs(true));
                    }
                    else if (importExportCalibrationOptionsView.InstrumentCalibration) // instrument calibration
                    {
                        // The instrument choice asks first only when the volume or tip-rack page
                        // is already valid, so existing calibration is not replaced silently;
                        // otherwise it imports directly.
                        if (this.volumeCalibrationViewModel.IsPageValid || this.tipRackCalibrationViewModel.IsPageValid)
                        {
                            confirmationResult = this.confirmationDialogViewModel.ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.Calibartion_OverWrite_msg), Messages.Information_msg);
                            if (confirmationResult == MessageBoxResult.OK)
                            {
                                isSuccess = calibrationProxy.ImportCalibratedData(dataToBeImport, true, false);
                            }
                            else
                            {
                                args.IsPathValid = false;
                                return;
                            }
                        }
                        else
                        {
                            isSuccess = calibrationProxy.ImportCalibratedData(dataToBeImport, true, false);
                        }

                        // Published with true after an instrument import, whatever the service
                        // returned.
                        this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Publish(new DisplayImportCalibrationDataEventArgs(true));
                    }
                    else // volume calibration
                    {
                        // Volume alone asks first only when the volume page is already valid, then
                        // imports with (false, false).
                        if (this.volumeCalibrationViewModel.IsPageValid)
                        {
                            confirmationResult = this.confirmationDialogViewModel.ShowConfirmation(new RalsatraMessage(Messages.MessageKeys.Calibartion_OverWrite_msg), Messages.Information_msg);
                            if (confirmationResult == MessageBoxResult.OK)
                            {
                                isSuccess = calibrationProxy.ImportCalibratedData(dataToBeImport, false, false);
                            }
                            else
                            {
                                args.IsPathValid = false;
                                return;
                            }
                        }
                        else
                        {
                            isSuccess = calibrationProxy.ImportCalibratedData(dataToBeImport, false, false);
                        }

                        // Published with false after a volume-only import, whatever the service
                        // returned.
                        this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Publish(new DisplayImportCalibrationDataEventArgs(false));
                    }
                }

                if (isSuccess)
                {
                    // Shown only when the service reports success; a false result ends without any
                    // message.
                    this.informationDialogViewModel.ShowInformation(new RalsatraMessage(Messages.MessageKeys.Calibrattion_ImportSuccess_msg), Messages.Information_msg);
                }
            }
             //catch the specific exception first and then the more general one
            catch (EndpointNotFoundException ex)
            {
                // Each WCF failure type shows the import-failed error and leaves the path valid.
                HandleWcfException(ex, new RalsatraMessage(ErrorMessageKeys.Calibration_ImportFailed_msg));
            }
            catch (CommunicationException comEx)
            {
                HandleWcfException(comEx, new RalsatraMessage(ErrorMessageKeys.Calibration_ImportFailed_msg));
            }
            catch (TimeoutException timeEx)
            {
                HandleWcfException(timeEx, new RalsatraMessage(ErrorMessageKeys.Calibration_ImportFailed_msg));
            }
            finally
            {
                // Closes the proxy after success, a declined confirmation or a caught failure.
                this.CloseConnection(calibrationProxy);
            }
        }

        /// <summary>
        /// Checks whether any calibration data is available on the instrument.
        /// </summary>
        /// <returns>true if volume calibration data is available.</returns>
        private bool IsAnyCalibrationDataAvailable()
        {
            // Only volume calibration status is checked, despite the method name. Endpoint,
            // timeout and null-reference failures are logged and count as no data.
            bool isAvailable = false;
            ICoreEngineCalibrationProxy calibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                if (calibrationProxy.VolumeCalibrationStatus())
                {
                    isAvailable = true;
                }
            }
            catch (EndpointNotFoundException endPointEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, endPointEx);
            }
            catch (TimeoutException timeEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, timeEx);
            }
            catch (NullReferenceException nullEx)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, nullEx);
            }
            finally
            {
                this.CloseConnection(calibrationProxy);
            }

            // Stays false when the status call returns false or one of the caught exceptions
            // occurs.
            return isAvailable;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Handles all the commands that are used in the Calibration View
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command pairs its Execute handler with a CanExecute predicate that
            // ReevaluateCommandsCanExecute triggers.
            this.ExportCalibrationDataCommand = new RalsatraCommand(this, this.OnExportCalibrationDataCommandExecute, this.OnExportCalibrationDataCommandCanExecte);
            this.ImportCommand = new RalsatraCommand(this, this.OnImportCommandExecute, this.OnImportCanExecute);
            this.NextCommand = new RalsatraCommand(this, this.OnNextCommandExecute, this.OnNextCommandCanExecute);
            this.BackCommand = new RalsatraCommand(this, this.OnBackCommandExecute, this.OnBackCommandCanExecute);
        }

        /// <summary>
        /// Raises the CanExecuteChanged event to indicate to our framework that the executability of the
        /// commands and buttons linked to them should be re-evaluated.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Runs the base commands first, then these four. Raising Export's CanExecuteChanged
            // can lead to a calibration service query.
            base.ReevaluateCommandsCanExecute();
            this.ImportCommand.RaiseCanExecuteChanged();
            this.ExportCalibrationDataCommand.RaiseCanExecuteChanged();
            this.BackCommand.RaiseCanExecuteChanged();
            this.NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Let the implementing class register its Pages. These let the WizardView know which 
        /// ViewModel and View to display in the Dialog.
        /// </summary>
        protected override void OnRegisterFixedPageViewModels()
        {
            // Only the volume page is fixed; the tip-rack and labware pages are added as flexible
            // pages in OnPrepare.
            this.AddFixedPageViewModel(this.volumeCalibrationViewModel);
            // Dialog steps are shown in the same order that they're registered.
        }

        /// <summary>
        /// Handle the Wizard finish, perform final actions the finalise the task.
        /// It is empty in this implementation.
        /// </summary>
        protected override void OnFinishWizard()
        {
        }

        /// <summary>
        /// DisableCalibrationViewMethod
        /// </summary>
        public void DisableCalibrationViewMethod()
        {
            // Every page is both disabled and made inactive; commands are not re-evaluated here.
            foreach (IWizardPageViewModel page in Pages)
            {
                page.IsPageEnabled = false;
                page.IsPageActive = false;
            }
        }

        /// <summary>
        /// Page property changed event handler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void PageViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on a page recomputes wizard validity and page enabling, lifts
            // the DisablePages button block, and refreshes all commands.
            this.UpdateArePagesValid();

            this.UpdatePageEnability();

            this.disableNextOrBackButton = false;

            this.ReevaluateCommandsCanExecute();
        }

        /// <summary> 
        /// Update the ArePagesValid variable according to the individual page states.
        /// </summary>
        private void UpdateArePagesValid()
        {
            // All pages must be valid; with no pages the result stays true, and the loop stops at
            // the first invalid page.
            bool result = true;
            foreach (IWizardPageViewModel page in Pages)
            {
                if (!page.IsPageValid)
                {
                    result = false;
                    break;
                }
            }

            this.ArePagesValid = result;
        }

        /// <summary>
        /// Update the page enability depending on the setting of the relevant input controls.
        /// This is used to disable (effectively hide) Steps 3,4 until Step 1 and 2 has been
        /// completed.
        /// </summary>
        private void UpdatePageEnability()
        {
            // The tip-rack page is enabled exactly when the volume page is valid.
            bool newEnabled = this.volumeCalibrationViewModel.IsPageValid;
            this.tipRackCalibrationViewModel.IsPageEnabled = newEnabled;
            // The labware page needs both earlier pages to be valid. Validate on the concrete
            // tip-rack view model runs after this validity read, just before labware enabling is
            // set.
            if (!this.tipRackCalibrationViewModel.IsPageValid)
            {
                newEnabled = false;
            }
            (this.tipRackCalibrationViewModel as TipRacksForQIACubeViewModel).Validate();
            // For example, a valid volume page with an invalid tip-rack page enables tip-rack and
            // disables labware.
            labwareCalibrationViewModel.IsPageEnabled = newEnabled;
        }

        /// <summary>
        /// CalibrationWizardViewModel_PropertyChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CalibrationWizardViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Publishes false when both the volume and tip-rack pages are valid, and true
            // otherwise.
            if (this.volumeCalibrationViewModel.IsPageValid &&
                this.tipRackCalibrationViewModel.IsPageValid)
            {
                // Pipetting calibration exists
                this.eventAggregator.GetEvent<ValidateCalibrationEvent>().Publish(new ValidateCalibrationEventArgs(false));
            }
            else
            {
                // Pipetting calibration does not exists
                this.eventAggregator.GetEvent<ValidateCalibrationEvent>().Publish(new ValidateCalibrationEventArgs(true));
            }
        }

        /// <summary>
        /// Check CoreEngine Service Running Status
        /// </summary>
        /// <param name="args">Param to Check If Core Engine if Running Or Not</param>
        private void CheckCoreEngineServiceAvailable(CoreEngineStatusCheckEventArgs args)
        {
            // DisableCalibrationView directly mirrors the reported running state of the core
            // engine service.
            if (args.IsCoreEngineRunning)
            {
                this.DisableCalibrationView = true;
            }
            else
            {
                this.DisableCalibrationView = false;
            }
        }

        /// <summary>
        /// Display Information To Close the Calibration Page So That the Test/Service Run Can be Started.
        /// </summary>
        /// <param name="args">invalidPageIndex</param>
        private void DisablePages(DisableCalibrationPagesEventArgs args)
        {
            // Disabling all steps detaches the page handler, disables every page and blocks Next
            // and Back. The current page is then re-enabled so it stays usable, and the method
            // returns without re-evaluating commands.
            if (args.DisableAllSteps)
            {
                foreach (IWizardPageViewModel page in this.Pages)
                {
                    page.PropertyChanged -= this.PageViewModelPropertyChanged;
                    page.IsPageEnabled = false;
                }

                this.disableNextOrBackButton = true;
                this.CurrentPage.IsPageEnabled = true;
                return;
            }

            // Re-enables every page and attaches the page handler. Each call with DisableAllSteps
            // false adds the handler again, and each true call removes one per page.
            foreach (IWizardPageViewModel page in this.Pages)
            {
                page.IsPageEnabled = true;
                page.PropertyChanged += this.PageViewModelPropertyChanged;
            }

            // Clearing the flag lifts the Next and Back block; CanExecute picks it up on the next
            // re-evaluation.
            this.disableNextOrBackButton = false;
        }

        /// <summary>
        /// Instrument state change event handler.
        /// </summary>
        /// <param name="args">State of the Instrument</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // One labware proxy per status event, closed in the finally block.
            ICoreEngineLabwareManagementProxy proxy = Container.Resolve<ICoreEngineLabwareManagementProxy>();
            try
            {
                // NoAccess or NotConnected clears DisableCalibrationView and IsInstrumentConnected
                // without any service call.
                if (args.InstrumentState == InstrumentState.NoAccess || args.InstrumentState == InstrumentState.NotConnected)
                {
                    this.DisableCalibrationView = false;
                    IsInstrumentConnected = false;
                }

                else if (args.InstrumentState == InstrumentState.Initialised || args.InstrumentState == InstrumentState.Busy || args.InstrumentState == InstrumentState.DelayInProgress)
                {
                    // whenever instrument is in Labware Currently In Process Use Case and user connects different instrument we should validate the Labaware availability
                    bool isLabwareAvailable = proxy.IsLabwareAvailable();
                    // For Initialised, Busy or DelayInProgress, labware availability is checked
                    // again. Any other state changes nothing but the finally-block reset.
                    if (isLabwareAvailable)
                    {
                        this.DisableCalibrationView = true;

                        // The instrument is refetched for import validation and page enabling is
                        // recomputed only when IsInstrumentConnected was already true on entry.
                        if (IsInstrumentConnected)
                        {
                            // This is for Import Calibration dialog validation purpose.
                            this.defaultInstrument = Container.Resolve<ICoreEngineRobotAccessProxy>().FetchConnectedInstrument();
                            // Tells listeners to reload calibration data for the newly connected
                            // instrument.
                            this.eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Publish(new CalibrationDataForInstrumentConnectionEventArgs());
                            this.UpdatePageEnability();
                        }

                        // Tips data fetch once again while connecting to the instrument.
                        this.eventAggregator.GetEvent<InstrumentConnectedEvent>().Publish(new InstrumentConnectedEventArgs(this.CurrentPage.StepLabel, args.InstrumentState));
                    }
                    else if (this.IsActive)
                    {
                        // Without labware, the error is shown only while this wizard is active. An
                        // inactive wizard leaves DisableCalibrationView unchanged.
                        RalsatraMessage message = new RalsatraMessage(ErrorMessageKeys.Calibration_CoreEngine_NoLabware_Available_msg);
                        var errorDialogView = Container.Resolve<IErrorDialogViewModel>();
                        errorDialogView.ShowError(message, ErrorMessages.Error);
                        this.DisableCalibrationView = false;
                    }
                }
            }

            //catch the specific exception first and then the more general one
            catch (EndpointNotFoundException ex)
            {
                // Each WCF failure type shows the connection-failed error, and the finally block
                // still runs.
                HandleWcfException(ex, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException comEx)
            {
                HandleWcfException(comEx, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeEx)
            {
                HandleWcfException(timeEx, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Always runs, so IsInstrumentConnected ends false and commands are re-evaluated
                // after every status event.
                CloseConnection(proxy);
                this.IsInstrumentConnected = false;
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Show the asynchronous message messages
        /// </summary>
        /// <param name="args">Async message arguments</param>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            // Only the missing-calibration message id is handled; all other asynchronous messages
            // are ignored.
            if (args.Message.Message.MessageId == CommonErrorMessageKeys.CoreEngine_MissingCalibrationData.Id)
            {
                var errorDialogView = Container.Resolve<IErrorDialogViewModel>();
                RalsatraMessage message = new RalsatraMessage(ErrorMessageKeys.No_Calibration_Simulation_err);
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
                errorDialogView.ShowError(message, ErrorMessages.Error);
                // After showing the error once, the view flag is cleared and both the aggregator
                // and monitor subscriptions are dropped, so the message is not shown again during
                // this activation.
                this.DisableCalibrationView = false;

                this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(ShowMessageForAsynchronous);
                monitor.Unsubscribe(MessageClass.Info);
                monitor.Unsubscribe(MessageClass.Warning);
                monitor.Unsubscribe(MessageClass.Error);
            }
        }

        /// <summary>
        /// Called when user control is loaded on view.
        /// Sets the current page to labware handling only if the technician privilege is present, else the current page is set to tipRacks.
        /// </summary>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            // Both an active session and the calibration privilege are needed.
            bool technicianPrivilege = this.sessionController.IsSessionActive && this.sessionController.CurrentUserHasPermission(SecurityCodes.privilege_calibration);

            if (!technicianPrivilege)
            {
                // Users without them jump straight to the tip-rack page; privileged users stay on
                // whatever page is current.
                MoveToPage(CurrentPage, tipRackCalibrationViewModel);
            }
        }
        #region CloseConnection
        /// <summary>
        /// Close WCF connection.
        /// </summary>
        /// <param name="proxy">Communicating Instance(proxy).</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise the shared close helper is given this view
            // model's logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the export calibration command
        /// </summary>
        public RalsatraCommand ExportCalibrationDataCommand { get; private set; }

        /// <summary>
        /// Gets or sets the import command
        /// </summary>
        public RalsatraCommand ImportCommand { get; private set; }

        /// <summary>
        /// Gets or sets the Next command
        /// </summary>
        public RalsatraCommand NextCommand { get; private set; }

        /// <summary>
        /// Gets or sets the Back command
        /// </summary>
        public RalsatraCommand BackCommand { get; private set; }
        #endregion
    }
}
