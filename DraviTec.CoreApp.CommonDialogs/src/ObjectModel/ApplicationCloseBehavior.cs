/*
 * Decides whether the application may close and drives the shutdown once the user confirms.
 * ApplicationClose runs a chain of checks (open modal dialogs, a paused or running instrument,
 * subscribers that veto through published event args), asks for confirmation, then switches off
 * the UV lamp and either closes at once or starts a safe shutdown on the core engine. During a
 * safe shutdown, handlers registered in SubscribeNeededEvents finish the close later:
 * EndApplication, OnInstrumnetStateChange and CheckCoreEngineStatus each call CloseApplication
 * when their condition holds. ApplicationCloseOfUVLamp starts the same safe shutdown with no
 * checks or confirmation. The static flag _isCloseApplicationClicked is shared by all instances
 * and, once true, makes ApplicationClose return true straight away.
 */
using System;
using System.Configuration;
using System.Windows;

namespace DraviTec.CoreApp.CommonDialogs.ObjectModel
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.ServiceModel;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.Composite.Regions;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using CommonServiceLocator;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Events.Service;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Security;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.GalteLin.Services;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using CommonMessages = DraviTec.Common.ObjectModel.Resources.Messages;

    /// <summary>
    /// Defines the behavior of the Application
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
    public class ApplicationCloseBehavior
    {
        #region Fields

        /// <summary>
        /// Static, so every instance shares the one container cached by the Container property.
        /// </summary>
        private static IUnityContainer _container;

        /// <summary>
        /// Read once in the constructor and used as the argument of the safe-shutdown busy text in
        /// both shutdown paths.
        /// </summary>
        private string _statusBarShutDownText;

        /// <summary>
        /// Logger instance
        /// </summary>
        private IRalsatraLoggerFacade _draviTecLogger;

        /// <summary>
        /// Is the instrument outside the safety position
        /// </summary>
        private bool _isInstrumentOutsideSafetyPosition;
        
        /// <summary>
        /// Was the close application button clicked
        /// </summary>
        private static bool _isCloseApplicationClicked;

        /// <summary>
        /// Event aggregator reference
        /// </summary>
        private IEventAggregator _eventAggregator;

        /// <summary>
        /// The experiment valid event argument
        /// </summary>
        private ExperimentValidEventArgs _experimentValidEventArgs;

        /// <summary>
        /// The core engine status check service
        /// </summary>
        private ICoreEngineStatusCheckService _coreEngineStatusCheckService;

        /// <summary>
        /// The busy dialog view model
        /// </summary>
        private IBusyDialogViewModel _busyDialogViewModel;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationCloseBehavior"/> class.
        /// </summary>
        public ApplicationCloseBehavior()
        {
            // AppSettings returns null for a missing key, in which case the null value is passed
            // on into the shutdown message unchanged.
            this._statusBarShutDownText = ConfigurationManager.AppSettings["StatusBarShutDownText"];
            // The three services are resolved at construction, so the container and
            // ServiceLocator.Current must already be set up before an instance is created.
            this._coreEngineStatusCheckService = Container.Resolve<ICoreEngineStatusCheckService>();
            this._busyDialogViewModel = Container.Resolve<IBusyDialogViewModel>();
            this._eventAggregator = Container.Resolve<IEventAggregator>();
        }

        #region Properties

        /// <summary>
        /// DI Container to retrieve unity services.
        /// </summary>
        public static IUnityContainer Container
        {
            get
            {
                // Lazy lookup: ServiceLocator.Current is only asked on the first access and the
                // result is kept for all later calls and all instances.
                if (_container == null)
                {
                    _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                }

                return _container;
            }
        }

        /// <summary>
        /// Gets the Ralsatra logger facade
        /// </summary>
        public IRalsatraLoggerFacade Logger
        {
            get
            {
                // Resolved per instance on first use, unlike the static container.
                if (this._draviTecLogger == null)
                {
                    this._draviTecLogger = ServiceLocator.Current.GetInstance<IRalsatraLoggerFacade>();
                }

                return this._draviTecLogger;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Defines the application close behavior.
        /// </summary>
        /// <returns>TRUE-> the application can be closed. FALSE-> application cannot be closed.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Needed.")]
        public bool ApplicationClose()
        {
            // The static flag is true once a close was confirmed here or started by
            // ApplicationCloseOfUVLamp; then every check and the prompt are skipped and the method
            // falls through to return true, so a repeated close request goes through without
            // asking again.
            if (_isCloseApplicationClicked == false)
            {
                var message = new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, CommonMessages.MessageKeys.Application_Close_Information_msg);
                this.Logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Gui, message);

                // Any open modal dialog blocks closing, except when the first active view in the
                // modal region is the authentication dialog.
                if (this.IsOneOrMoreModalDialogActive())
                {
                    var informationDialogViewModel = Container.Resolve<IInformationDialogViewModel>();
                    informationDialogViewModel.ShowInformation(
                        new FixedValueRalsatraMessage(Labels.ExitApplication_PopUp_Open_ConfirmationDialog_Body_lbl),
                        Labels.ExitApplication_CannotExitAtTheMoment_Header_lbl);
                    return false;
                }

                var engineProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
                var coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
                Instrument connectedInstrument;
                // The core engine calls can fail with endpoint, timeout or communication errors;
                // these are only logged and the flow goes on as if no instrument were busy, so an
                // unreachable engine never stops the user from closing.
                try
                {
                    // When the engine is not running, the instrument state check is skipped
                    // entirely and closing is not blocked here.
                    if (this._coreEngineStatusCheckService.IsCoreEngineRunning)
                    {
                        // Removes the message handlers and the Information-class monitoring
                        // subscription that SubscribeNeededEvents adds, so they are not registered
                        // twice if this close ends in a safe shutdown. If this call throws, the
                        // instrument check below is skipped too.
                        this.UnsubscrubeEvents(engineProxy);
                        connectedInstrument = coreEngineRobotAccessProxy.FetchConnectedInstrument();
                        // Only Paused and Running block closing; a null instrument (nothing
                        // connected) or any other state lets the flow continue.
                        if (connectedInstrument != null
                            && (connectedInstrument.InstrumentState == InstrumentState.Paused
                            || connectedInstrument.InstrumentState == InstrumentState.Running))
                        {
                            var errorDialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                            errorDialogViewModel.ShowError(
                                new RalsatraMessage(ErrorMessages.MessageKeys.ApplicationCannotClose_msg),
                                Messages.Error);
                            return false;
                        }
                    }
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    this.Logger.Log(RalsatraLogCategory.Gui, endpointNotFoundException);
                }
                catch (TimeoutException timeoutException)
                {
                    this.Logger.Log(RalsatraLogCategory.Gui, timeoutException);
                }
                catch (CommunicationException communicationException)
                {
                    this.Logger.Log(RalsatraLogCategory.Gui, communicationException);
                }

                // A fresh args object is published so subscribers can fill UnsavedDialogList,
                // which picks the prompt text below. It is kept in a field because the later
                // shutdown handlers pass its CloseApplicationMessage to CloseApplication.
                this._experimentValidEventArgs = new ExperimentValidEventArgs();
                this._eventAggregator.GetEvent<ExperimentValidEvent>().Publish(this._experimentValidEventArgs);

                // CannotClose is read right after Publish, so it only reflects subscribers that
                // set it during the publish call.
                var cannotCloseApplicationInTestExecutionEventArgs = new CannotCloseApplicationInTestExecutionEventArgs();
                this._eventAggregator.GetEvent<CannotCloseApplicationInTestExecutionEvent>()
                        .Publish(cannotCloseApplicationInTestExecutionEventArgs);

                if (cannotCloseApplicationInTestExecutionEventArgs.CannotClose)
                {
                    var errorDialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                    errorDialogViewModel.ShowError(
                        new RalsatraMessage(ErrorMessages.MessageKeys.ApplicationCannotClose_SystemTest_msg),
                        Messages.Error);
                    // Returns false here, since this branch is only reached while the static flag
                    // is false.
                    return _isCloseApplicationClicked;
                }

                // If a subscriber sets IsDeactivateRun, the method returns false without showing
                // the confirmation prompt.
                var deactivateRunCheckEventArgs = new DeactivateRunCheckEventArgs(false, true);
                this._eventAggregator.GetEvent<DeactivateRunCheckEvent>().Publish(deactivateRunCheckEventArgs);

                if (deactivateRunCheckEventArgs.IsDeactivateRun)
                {
                    return _isCloseApplicationClicked;
                }

                var confirmationDialogViewModel = Container.Resolve<IConfirmationDialogViewModel>();
                // Example: two dialogs with unsaved data give Count 2 and the unsaved-experiment
                // text; zero gives the no-active-run text. The chosen message stays on the args
                // for every later CloseApplication call.
                if (this._experimentValidEventArgs.UnsavedDialogList.Count > 0)
                {
                    this._experimentValidEventArgs.CloseApplicationMessage = new RalsatraMessage(Messages.MessageKeys.ApplicationClose_Experiment_UnSave_msg);
                }
                else
                {
                    this._experimentValidEventArgs.CloseApplicationMessage = new RalsatraMessage(Messages.MessageKeys.ApplicationClose_NoActiveRun_NoUnSavedData_msg);
                }

                // Only OK confirms; any other result, such as Cancel, takes the else branch and
                // keeps the application open.
                var result = confirmationDialogViewModel.ShowConfirmation(this._experimentValidEventArgs.CloseApplicationMessage, Labels.Confirmation_lbl);

                if (result == MessageBoxResult.OK)
                {
                    // The audit entry is written before the flag is set and before any engine
                    // call, so the stop is recorded even when the shutdown below fails.
                    this.LogAuditTrailMsgForApplicationStop();

                    // Set before the engine calls so that ApplicationClose called again returns
                    // true at once and EndApplication is allowed to close the application.
                    _isCloseApplicationClicked = true;

                    this._eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>()
                        .Publish(new UnsubscribeCoreEngineEventArgs());

                    message = new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, Messages.Events.MessageKeys.OK_lbl);
                    this.Logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Gui, message);

                    // Every outcome of this block ends in CloseApplication, directly or through a
                    // handler, including communication failures caught below.
                    try
                    {
                        var coreEngineMaintenanceProxy = Container.Resolve<ICoreEngineMaintenanceProxy>();
                        // The UV lamp is switched off first; if this call fails, the instrument is
                        // not fetched and the catch blocks close the application at once.
                        coreEngineMaintenanceProxy.SwitchUVLamp(false);

                        var connectedInstrument1 = coreEngineRobotAccessProxy.FetchConnectedInstrument();
                        // A null instrument or one in the Normal state takes the else branch and
                        // closes right away.
                        if (connectedInstrument1 != null
                            && connectedInstrument1.InstrumentState != InstrumentState.Normal)
                        {
                            // Safe shutdown: handlers are subscribed before DoSafeShutdown so that
                            // no completion event is missed. The method then returns true while
                            // the busy dialog stays open, and the close is finished by
                            // EndApplication, OnInstrumnetStateChange or CheckCoreEngineStatus.
                            if (coreEngineRobotAccessProxy.IsRobotInitialized())
                            {
                                this.SubscribeNeededEvents(engineProxy);
                                var coreEngineShutdownMessage = new RalsatraMessage(
                                    Messages.MessageKeys.CoreApplication_SafeShutdown,
                                    this._statusBarShutDownText);
                                this._busyDialogViewModel.Show(coreEngineShutdownMessage.ToString());
                                coreEngineRobotAccessProxy.DoSafeShutdown();
                            }
                            else
                            {
                                // Robot not initialized: the instrument is not in Normal state,
                                // but no safe shutdown is attempted and the application closes
                                // directly.
                                var applicationManager = Container.Resolve<IApplicationManager>();
                                applicationManager.CloseApplication(
                                    false,
                                    this._experimentValidEventArgs.CloseApplicationMessage);
                            }
                        }
                        else
                        {
                            // Closes any busy dialog still showing before closing the application.
                            this.CloseDialog();
                            var applicationManager = Container.Resolve<IApplicationManager>();
                            applicationManager.CloseApplication(
                                false,
                                this._experimentValidEventArgs.CloseApplicationMessage);
                        }
                    }
                    catch (EndpointNotFoundException endpointNotFoundException)
                    {
                        // In this class the handler of ShowBusyDialogEvent is CloseBusyDialog, so
                        // publishing it closes the busy dialog if that handler is subscribed. The
                        // application is then closed despite the failure.
                        this.Logger.Log(RalsatraLogCategory.Gui, endpointNotFoundException);
                        this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                        var applicationManager = Container.Resolve<IApplicationManager>();
                        applicationManager.CloseApplication(
                            false,
                            this._experimentValidEventArgs.CloseApplicationMessage);
                    }
                    catch (TimeoutException timeoutException)
                    {
                        this.Logger.Log(RalsatraLogCategory.Gui, timeoutException);
                        this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                        var applicationManager = Container.Resolve<IApplicationManager>();
                        applicationManager.CloseApplication(
                            false,
                            this._experimentValidEventArgs.CloseApplicationMessage);
                    }
                    catch (CommunicationException communicationException)
                    {
                        this.Logger.Log(RalsatraLogCategory.Gui, communicationException);
                        this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                        var applicationManager = Container.Resolve<IApplicationManager>();
                        applicationManager.CloseApplication(false, this._experimentValidEventArgs.CloseApplicationMessage);
                    }
                }
                else
                {
                    // Cancel path: the flag goes back to false so the next close request runs all
                    // checks again and this call returns false.
                    message = new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, Messages.Events.MessageKeys.Cancel_lbl);
                    this.Logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Gui, message);

                    _isCloseApplicationClicked = false;
                    
                    // Removes the two state handlers that can call CloseApplication, so they
                    // cannot close the application after the user declined.
                    this._eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
                    this._eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
                }
            }

            // True when OK was chosen in this call, or the flag was already set before it; false
            // on every blocked or cancelled path.
            return _isCloseApplicationClicked;
        }

        /// <summary>
        /// Subscribes the needed events.
        /// </summary>
        /// <param name="monitoringProxy">The monitoring proxy.</param>
        private void SubscribeNeededEvents(ICoreEngineMonitoringProxy monitoringProxy)
        {
            try
            {
                // The second argument true keeps a strong reference to this subscriber, unlike the
                // other subscriptions here, which use the default. EndApplication removes itself
                // on its first call.
                this._eventAggregator.GetEvent<ApplicationCloseEvent>().Subscribe(this.EndApplication, true);
                this._eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>()
                        .Subscribe(this.CloseBusyDialog);
                this._eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>()
                        .Subscribe(this.ShowMessage);
                this._eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>()
                        .Subscribe(this.ShowMessageForAsynchronous);
                this._eventAggregator.GetEvent<CoreEngineStatusCheckEvent>()
                        .Subscribe(this.CheckCoreEngineStatus);
                // A remote call that asks the engine for Information-class messages, which reach
                // ShowMessage and ShowMessageForAsynchronous through the two message events.
                monitoringProxy.Subscribe(MessageClass.Information);
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // Failures are only logged. A throw from any step skips the subscriptions after
                // it, and the caller still goes on to show the busy dialog and start the shutdown.
                // Exceptions of other types reach the caller.
                this.Logger.Log(RalsatraLogCategory.Gui, endpointNotFoundException);
            }
            catch (TimeoutException timeoutException)
            {
                this.Logger.Log(RalsatraLogCategory.Gui, timeoutException);
            }
            catch (NullReferenceException nullReferenceException)
            {
                this.Logger.Log(RalsatraLogCategory.Gui, nullReferenceException);
            }
        }

        /// <summary>
        /// Unsubscrubes the events.
        /// </summary>
        /// <param name="monitoringProxy">The monitoring proxy.</param>
        private void UnsubscrubeEvents(ICoreEngineMonitoringProxy monitoringProxy)
        {
          // Not wrapped in a try, so a failure here propagates to the caller's catch blocks.
          this._eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Unsubscribe(this.ShowMessage);
          this._eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Unsubscribe(this.ShowMessageForAsynchronous);
          monitoringProxy.Unsubscribe(MessageClass.Information);
        }

        /// <summary>
        /// Closes the busy dialog.
        /// </summary>
        /// <param name="args">ShowBusyDialog event arguments</param>
        private void CloseBusyDialog(ShowBusyDialogEventArgs args)
        {
            // Bound to ShowBusyDialogEvent; despite that event's name, receiving it closes the
            // busy dialog.
            this.CloseDialog();
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        private void CloseDialog()
        {
            // Only closes a busy dialog that derives from ViewModelBase and is currently active;
            // otherwise nothing happens, so callers may use it whether or not a dialog is shown.
            var busyDialog = this._busyDialogViewModel as ViewModelBase;
            if (busyDialog != null && busyDialog.IsActive)
            {
                this._busyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Displays the synchronous message raised from core engine on UI.
        /// </summary>
        /// <param name="args">Message to display on UI.</param>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // A MoveToSafetyPositionOption already chosen on the message marks the instrument as
            // outside its safety position, even when the message was acknowledged elsewhere. That
            // flag suppresses the final status dialog in EndApplication.
            if (args.Message.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.MoveToSafetyPositionOption)
            {
                this._isInstrumentOutsideSafetyPosition = true;
            }

            // Setting IsAcknowledged before the dialog means this handler, or another one that
            // checks the flag on the same args, skips the message.
            if (args.IsAcknowledged == false)
            {
                args.IsAcknowledged = true;
                if (args.Message.IsUserInterventionMessage)
                {
                    // Help is shown for engine messages but hidden for the closing status dialog
                    // in EndApplication, since both share the resolved view model.
                    var dialogViewModel = Container.Resolve<IRunMessageDialogViewModel>();
                    dialogViewModel.IsHelpVisible = true;
                    dialogViewModel.ShowDialog(args.Message);
                    // Choosing CloseImmediatelyOption in the dialog also counts as outside the
                    // safety position.
                    if (!(args.Message.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.MoveToSafetyPositionOption)
                        && args.Message.SelectedOption is DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption.CloseImmediatelyOption)
                    {
                        this._isInstrumentOutsideSafetyPosition = true;
                    }
                    
                    // Blocker is only signalled after the dialog returns, and only for
                    // user-intervention messages, so whatever waits on it stays held while the
                    // user chooses.
                    args.Blocker.Set();
                }
            }
        }

        /// <summary>
        /// Logs the asynchronous message raised from core engine.
        /// </summary>
        /// <param name="args">Message raised from core engine.</param>
        private void ShowMessageForAsynchronous(CoreEngineAsynchronousMessageEventArguments args)
        {
            // Asynchronous engine messages are only written to the log with their id, never shown
            // in a dialog.
            var message = new RalsatraMessage(LogMessages.MessageKeys.Core_Synchronous_log, args.Message.RalsatraMessage.ToStringUIWithId());
            this.Logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Gui, message);
        }

        /// <summary>
        /// Ends the application.
        /// </summary>
        /// <param name="args">Close application event.</param>
        private void EndApplication(ApplicationCloseEventArgs args)
        {
            // Unsubscribes before checking the message, so the first ApplicationCloseEvent of any
            // kind ends this subscription; a later completion is only handled after
            // SubscribeNeededEvents runs again.
            this._eventAggregator.GetEvent<ApplicationCloseEvent>().Unsubscribe(this.EndApplication);
            if (args.Message.Message.MessageId == CommonMessages.MessageKeys.CoreEngine_ShutdownComplete.Id)
            {
                // Closes the busy dialog through CloseBusyDialog before the status dialog is
                // shown.
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                var dialogViewModel = Container.Resolve<IRunMessageDialogViewModel>();
                dialogViewModel.IsHelpVisible = false;
                // The closing status dialog is skipped when the engine reported, through
                // ShowMessage, that the instrument left its safety position.
                if (this._isInstrumentOutsideSafetyPosition == false)
                {
                    dialogViewModel.ShowDialog(this.ShowStatusMessage());
                }

                // Closes only if a close was confirmed or started by ApplicationCloseOfUVLamp;
                // otherwise the completion is shown but the application stays open.
                if (_isCloseApplicationClicked)
                {
                    var applicationManager = Container.Resolve<IApplicationManager>();
                    applicationManager.CloseApplication(false, this._experimentValidEventArgs.CloseApplicationMessage);
                    var message = new RalsatraMessage(LogMessages.MessageKeys.Application_Close_log);
                    this.Logger.Log(RalsatraLogLevel.Information, RalsatraLogCategory.Gui, message);
                }
            }
        }

        /// <summary>
        /// Show Status Message Dialog.
        /// </summary>
        /// <returns>The QIA message DataModel.</returns>
        private StatusMessage ShowStatusMessage()
        {
            // Builds the paused, user-intervention message shown after a completed shutdown; the
            // number 5 is passed unchanged as a message argument.
            return new StatusMessage
            {
                IsPause = true,
                IsUserInterventionMessage = true,
                Message = new DraviTecMessage(CommonMessages.MessageKeys.Application_Close_Caption_msg.Id, 5),
                HelpMessage = new DraviTecMessage(CommonMessages.MessageKeys.CoreEngine_RunPaused_ForDuration_help.Id, 5),
                CaptionMessage = new DraviTecMessage(CommonMessages.MessageKeys.Application_Close_Information_msg.Id)
            };
        }

        /// <summary>
        /// Ises the one or more modal dialog active.
        /// </summary>
        /// <returns>return true if any modal dialog is opened. false if none dialog is opened.</returns>
        private bool IsOneOrMoreModalDialogActive()
        {
            // The region is looked up by the name "ModalDialogRegion", so that region must be
            // registered before closing is attempted.
            var iregionManager = Container.Resolve<IRegionManager>();
            var viewCollection = iregionManager.Regions["ModalDialogRegion"].ActiveViews;
            if (viewCollection.Count() > 0)
            {
                // Only the first active view is checked: an authentication dialog alone counts as
                // no modal dialog, and if it is first, other dialogs behind it are ignored too.
                if (viewCollection.FirstOrDefault() is AuthenticationDialogView)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// To shut down the application..
        /// Converted to non-return function to avoid deadlock and thread exception in the background.
        /// </summary>
        /// <param name="args">The instrument state change argument</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Every status change closes the busy dialog, but only the Normal state closes the
            // application; in any other state the application stays open without the busy dialog.
            this.CloseDialog();
            if (args.InstrumentState == InstrumentState.Normal)
            {
                var applicationManager = Container.Resolve<IApplicationManager>();
                applicationManager.CloseApplication(false, this._experimentValidEventArgs.CloseApplicationMessage);
            }
        }

        /// <summary>
        /// Checks the core engine status.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            // Closes the busy dialog on every status report and closes the application once the
            // engine reports it is no longer running.
            this.CloseDialog();
            if (!args.IsCoreEngineRunning)
            {
                var applicationManager = Container.Resolve<IApplicationManager>();
                applicationManager.CloseApplication(false, this._experimentValidEventArgs.CloseApplicationMessage);
            }
        }

        /// <summary>
        /// Applications the close of uv lamp.
        /// </summary>
        public void ApplicationCloseOfUVLamp()
        {
            // Starts the safe shutdown with no modal, instrument or veto checks, no prompt and no
            // UV lamp call. The flag is set first, so ApplicationClose returns true from now on
            // and EndApplication may close.
            _isCloseApplicationClicked = true;
            var engineProxy = Container.Resolve<ICoreEngineMonitoringProxy>();
            var coreEngineRobotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
            try
            {
                var coreEngineShutdownMessage = new RalsatraMessage(
                    Messages.MessageKeys.CoreApplication_SafeShutdown,
                    this._statusBarShutDownText);
                // The shutdown handlers read CloseApplicationMessage from this field, which stays
                // null until ApplicationClose or this line assigns it; fresh args are therefore
                // published here as well. Nothing on this path sets CloseApplicationMessage on
                // them.
                this._experimentValidEventArgs = new ExperimentValidEventArgs();
                this._eventAggregator.GetEvent<ExperimentValidEvent>().Publish(this._experimentValidEventArgs);

                // Handlers are subscribed before DoSafeShutdown, as on the confirmed close. A
                // communication failure of the subscription closes the application in the catch
                // blocks below.
                this.SubscribeNeededEvents(engineProxy);
                this._busyDialogViewModel.Show(coreEngineShutdownMessage.ToString());
                coreEngineRobotAccessProxy.DoSafeShutdown();
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // A failure to reach the engine closes the busy dialog through CloseBusyDialog, if
                // subscribed, and closes the application without waiting for a shutdown event.
                this.Logger.Log(RalsatraLogCategory.Gui, endpointNotFoundException);
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                var applicationManager = Container.Resolve<IApplicationManager>();
                applicationManager.CloseApplication(
                    false,
                    this._experimentValidEventArgs.CloseApplicationMessage);
            }
            catch (TimeoutException timeoutException)
            {
                this.Logger.Log(RalsatraLogCategory.Gui, timeoutException);
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                var applicationManager = Container.Resolve<IApplicationManager>();
                applicationManager.CloseApplication(
                    false,
                    this._experimentValidEventArgs.CloseApplicationMessage);
            }
            catch (CommunicationException communicationException)
            {
                this.Logger.Log(RalsatraLogCategory.Gui, communicationException);
                this._eventAggregator.GetEvent<ShowBusyDialogEvent>().Publish(new ShowBusyDialogEventArgs());
                var applicationManager = Container.Resolve<IApplicationManager>();
                applicationManager.CloseApplication(
                    false,
                    this._experimentValidEventArgs.CloseApplicationMessage);
            }
        }

        /// <summary>
        /// Log Audit Trail message for Application stop.
        /// </summary>
        private void LogAuditTrailMsgForApplicationStop()
        {
            // Writes one audit entry per confirmed close; it is called only from the OK branch of
            // ApplicationClose, not from ApplicationCloseOfUVLamp.
            var getAuditTrail = Container.Resolve<IAuditTrailRepositoryProxy>();
            var securityConfiguration = Container.Resolve<ISecurityConfiguration>();
            string autid = securityConfiguration.ApplicationVersion;
            // Reads the same shutdown text setting as the constructor and adds the application
            // version from the security configuration.
            var versionmsg = new RalsatraMessage(Messages.MessageKeys.Application_Close_AuditTrail_msg, ConfigurationManager.AppSettings["StatusBarShutDownText"], autid);
            // LogTime is local time, and the message id is taken from the built message so the
            // stored entry and its key match.
            AuditTrailMessage context = new AuditTrailMessage
                                            {
                                                Context = 2, 
                                                LogMessage = versionmsg.ToString(), 
                                                LogTime = DateTime.Now, 
                                                MessageId = versionmsg.MessageId.Id
                                            };
            var session = Container.Resolve<ISessionController>().CurrentSession;
            
            // Without a current session, the stored user id is the localized no-user text.
            if (session != null)
            {
                context.UserId = session.CurrentUser.UserName;
            }
            else
            {
                context.UserId = Messages.Application_Close_NoUser_msg;
            }

            getAuditTrail.SaveAuditTrailMessage(context);
        }

        #endregion
    }
}
