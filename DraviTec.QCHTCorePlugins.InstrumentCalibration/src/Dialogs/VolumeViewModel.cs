/*
 * Backs a fixed wizard page where a pipettor head id and a list of volume calibration points are
 * loaded from the core engine calibration service, edited, checked and saved back.
 * FetchVolumeCalibrationValues fills the shared VolumeTO from the service and attaches change
 * handlers to it and to each of its values. A change to any PValue or to the head id runs
 * CheckVolumeErrors, which sets AreButtonsEnabled, and both commands read that flag. Save copies
 * VolumeTO into Volume and sends it, while Cancel reloads from the service. Event subscriptions
 * are made in OnPrepare and removed in OnRelease, and the help handler follows OnActivate and
 * OnDeactivate.
 */
#define CODE_ANALYSIS
namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ServiceModel;

    using global::Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using global::Ralsatra.ApplicationFramework.Foundation.Logging;
    using global::Ralsatra.ApplicationFramework.Foundation.Utility;
    using global::Ralsatra.ApplicationFramework.Internationalization;
    using global::Ralsatra.ApplicationFramework.Presentation.Commands;
    using global::Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using global::Ralsatra.ApplicationFramework.Presentation.MVVM;
    using global::Ralsatra.Theme.AttachedProperties;

    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity;

    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Calibration;

    using DraviTec.QCHTCorePlugins.InstrumentCalibration.Resources;
    using CommonMessages = DraviTec.CoreApp.CommonDialogs.Resources.Messages;

    /// <summary>
    /// VolumeViewModel
    /// </summary>
    [HasSelfValidation]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "MC: Need.")]
    public class VolumeViewModel : FixedPageViewModelBase, IVolumeViewModel
    {
        #region Fields

        /// <summary>
        /// Resolved once in the constructor and used both for the permission check in OnActivate
        /// and for the service-user test during each load.
        /// </summary>
        private ISessionController sessionControllerProvider;

        /// EventAggregator
        private IEventAggregator eventAggregator;

        /// Errors in Volume
        private ValidationResults volumeErrors;

        /// Volume
        private VolumeCalibration volume;

        /// Cached CurrentProvider
        private VolumeCalibration currentProvider;

        /// TemporaryProvider
        private VolumeCalibration temporaryProvider;

        /// VolumeTransferObject
        private VolumeTO volumeProvider;

        /// To Check the Pipette Id Read/write state
        private bool isPipettorIdReadOnly;

        /// To Check the Button Enable state
        private bool areButtonsEnabled;

        /// To Check the Volume Calibration Status
        private bool volumeCalibrationStatus;

        /// To Check the Pipette Id
        private string pipettorHeadId;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the VolumeViewModel class.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="eventAggregator">The event aggregator.</param>
        public VolumeViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            this.sessionControllerProvider = Container.Resolve<ISessionController>();
            // ReevaluateCommandsCanExecute raises notifications on both commands, so they must
            // exist before any later step can reach that override.
            this.CreateLocalCommands();
            this.eventAggregator = eventAggregator;
            this.volumeErrors = new ValidationResults();
            this.volume = new VolumeCalibration();
            this.temporaryProvider = new VolumeCalibration();
            // Assigned through the property so a change notification is raised; its value list
            // stays empty until FetchVolumeCalibrationValues fills it.
            this.VolumeTO = new VolumeTO();
            // The page starts invalid and becomes valid only through a saved calibration, a true
            // calibration status in CheckSelfValidation, or a Cancel while the status is true.
            this.IsPageValid = false;
            this.DisplayName = Labels.Calibration_Volume_DisplayName_lbl;
            this.currentProvider = new VolumeCalibration();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// called before the view is loaded
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();
            // These three subscriptions let outside events trigger a reload of the values; each
            // one is removed again in OnRelease.
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Subscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
            // The load runs before Validate, so validation sees the calibration status and values
            // that the service has just returned.
            this.FetchVolumeCalibrationValues();
            this.Validate();
        }

        /// <summary>
        /// called when the ViewModel is activated
        /// </summary>
        protected override void OnActivate()
        {
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName));

            // Both conditions must hold: an active session and a current user who holds the named
            // permission.
            bool hasPermission = this.sessionControllerProvider.IsSessionActive && this.sessionControllerProvider.CurrentUserHasPermission("463");

            if (!hasPermission)
            {
                // This step only ever disables the page; nothing in this class sets IsPageEnabled
                // back to true.
                this.IsPageEnabled = false;
            }

            // Tied to activation so that only the active page answers help-topic requests;
            // OnDeactivate removes the same handler.
            this.eventAggregator.GetEvent<SetHelpTopicEvent>().Subscribe(this.SetHelpContextForShell);

            base.OnActivate();
        }

        private void SetHelpContextForShell(SetHelpTopicEventArgs args)
        {
            // The view is cast with as, so a view that is not a QiaViewBase is passed on as null
            // to both lookups.
            args.Context = ContextHelp.GetGlobalContext(this.View as QiaViewBase);
            args.Topic = ContextHelp.GetTopic(this.View as QiaViewBase);
        }

        /// <summary>
        /// called when the viewmodel is deactivated
        /// </summary>
        protected override void OnDeactivate()
        {
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName));

            this.eventAggregator.GetEvent<SetHelpTopicEvent>().Unsubscribe(this.SetHelpContextForShell);
            base.OnDeactivate();
        }

        /// <summary>
        /// called when the view is closed
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();
            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Unsubscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            // Handlers are detached only from the values currently in the list, which matches the
            // set that the last load or Cancel attached to.
            this.RemoveHandler();
            this.PipettorIdRemoveHandler();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Volume transfer object shown on the page
        /// </summary>
        public VolumeTO VolumeTO
        {
            get
            {
                return this.volumeProvider;
            }

            set
            {
                // The comparison is by reference, so assigning the same VolumeTO again raises no
                // notification.
                if (this.volumeProvider != value)
                {
                    this.volumeProvider = value;
                    this.OnPropertyChanged("VolumeTO");
                }
            }
        }

        /// <summary>
        /// Whether the pipettor head id is read only
        /// </summary>
        public bool IsPipettorIdReadOnly
        {
            get
            {
                return this.isPipettorIdReadOnly;
            }

            set
            {
                if (this.isPipettorIdReadOnly != value)
                {
                    this.isPipettorIdReadOnly = value;
                    this.OnPropertyChanged("IsPipettorIdReadOnly");
                }
            }
        }

        /// <summary>
        /// Whether the Save and Cancel buttons are enabled
        /// </summary>
        public bool AreButtonsEnabled
        {
            get
            {
                return this.areButtonsEnabled;
            }

            set
            {
                if (this.areButtonsEnabled != value)
                {
                    this.areButtonsEnabled = value;
                    this.OnPropertyChanged("AreButtonsEnabled");
                }
            }
        }

        /// <summary>
        /// Pipettor head id
        /// </summary>
        public string PipettorHeadId
        {
            get
            {
                return this.pipettorHeadId;
            }

            set
            {
                // Strings compare by value here, so setting an equal id raises no change.
                if (this.pipettorHeadId != value)
                {
                    this.pipettorHeadId = value;
                    this.OnPropertyChanged("PipettorHeadId");
                }
            }
        }

        /// <summary>
        /// CancelCommand
        /// </summary>
        public RalsatraCommand CancelCommand { get; private set; }

        /// <summary>
        /// SaveValuesCommand
        /// </summary>
        public RalsatraCommand SaveValuesCommand { get; private set; }

        /// <summary>
        /// Volume
        /// </summary>
        public VolumeCalibration Volume
        {
            get
            {
                return this.volume;
            }

            set
            {
                if (this.volume != value)
                {
                    this.volume = value;
                    this.OnPropertyChanged("Volume");
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// To Check Volume Errors
        /// </summary>
        private void CheckVolumeErrors()
        {
            // The flag starts true and is then decided in three stages: PValue ordering, each
            // value's own validation, and finally VolumeTO.IsValid.
            this.AreButtonsEnabled = true;
            // Each value is compared with the next one, so with zero or one values no pairs are
            // checked and this loop does nothing.
            for (int volumeErrorscount = 0; volumeErrorscount < this.VolumeTO.VolumeCalibrationValues.Count - 1; volumeErrorscount++)
            {
                ValidationResults validationResults = new ValidationResults();
                // PValues must strictly increase down the list, and any pair in which either value
                // is null is skipped. Example: 10, 20, 15 passes the first pair, but 20 >= 15 puts
                // an error on the third value.
                if ((this.VolumeTO.VolumeCalibrationValues[volumeErrorscount].PValue >= this.VolumeTO.VolumeCalibrationValues[volumeErrorscount + 1].PValue) && (this.VolumeTO.VolumeCalibrationValues[volumeErrorscount].PValue != null && this.VolumeTO.VolumeCalibrationValues[volumeErrorscount + 1].PValue != null))
                {
                    validationResults.AddResult(new ValidationResult(new RalsatraMessage(CommonMessages.MessageKeys.Volume_InconsistentValue_msg), this, "PValue", string.Empty, null));
                    this.AreButtonsEnabled = false;
                }

                // The result is attached to the later value of each pair, and an empty result
                // replaces any error that an earlier check left on that value.
                this.VolumeTO.VolumeCalibrationValues[volumeErrorscount + 1].SetExternalValidationResult(this, validationResults);
            }

            foreach (VolumeCalibrationValue volumeCalibrationValues in this.VolumeTO.VolumeCalibrationValues)
            {
                // Each value's own Validate sets the flag. The loop stops at the first value that
                // returns any result, which leaves the flag false.
                this.AreButtonsEnabled = volumeCalibrationValues.Validate().Count == 0;
                if (!this.AreButtonsEnabled)
                {
                    break;
                }
            }

            if (this.AreButtonsEnabled)
            {
                // VolumeTO.IsValid is consulted only when every value passed, so an empty list is
                // decided by this check alone.
                this.AreButtonsEnabled = this.VolumeTO.IsValid();
            }

            // After any edit the page counts as not valid until a save or reload marks it valid
            // again.
            this.IsPageValid = false;
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Fetching Volume Calibration
        /// </summary>
        private void FetchVolumeCalibrationValues()
        {
            // A fresh proxy is resolved for each load and is closed in the finally block, whether
            // or not the load succeeds.
            ICoreEngineCalibrationProxy coreEngineCalibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                // The list is cleared first so that a reload replaces the values instead of
                // appending to them.
                this.VolumeTO.VolumeCalibrationValues.Clear();
                this.volumeCalibrationStatus = coreEngineCalibrationProxy.VolumeCalibrationStatus();

                // For users who are not service users, the head id is locked when a calibration
                // status exists; otherwise it stays editable and the page is invalid. Service
                // users can always edit it.
                if (!this.sessionControllerProvider.CurrentSession.CurrentUser.IsServiceUser)
                {
                    if (this.volumeCalibrationStatus)
                    {
                        this.IsPipettorIdReadOnly = true;
                    }
                    else
                    {
                        this.IsPipettorIdReadOnly = false;
                        this.IsPageValid = false;
                    }
                }
                else
                {
                    this.IsPipettorIdReadOnly = false;
                }

                // When the service returns no calibration, the list stays empty and the head id on
                // VolumeTO keeps its old value.
                this.currentProvider = coreEngineCalibrationProxy.GetCurrentVolumeCalibration();
                if (this.currentProvider != null)
                {
                    this.VolumeTO.PipettorHeadId = this.currentProvider.PipettorHeadId;
                    foreach (VolumeCalibrationValue volumeCalibrationValue in this.currentProvider.VolumeCalibrationValues)
                    {
                        this.VolumeTO.VolumeCalibrationValues.Add(volumeCalibrationValue);
                    }

                    // Validation runs only when a calibration was loaded.
                    this.Validate();
                }

                // Value handlers are attached to the values that were just added, so that their
                // PValue changes reach CheckVolumeErrors.
                this.AddHandler();
                this.PipettorIdAddHandler();
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (NullReferenceException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }
        }

        /// <summary>
        /// Closes the proxy connection
        /// </summary>
        /// <param name="proxy">ICommunicationObject</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // A null proxy is skipped; otherwise the shared helper closes it and uses this page's
            // logger.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Subscribes to changes of the volume transfer object
        /// </summary>
        private void PipettorIdAddHandler()
        {
            // Only PipettorHeadId changes on VolumeTO are acted on, in Volume_PropertyChanged.
            this.VolumeTO.PropertyChanged += this.Volume_PropertyChanged; 
        }

        /// <summary>
        /// Unsubscribes from changes of the volume transfer object
        /// </summary>
        private void PipettorIdRemoveHandler()
        {
            this.VolumeTO.PropertyChanged -= this.Volume_PropertyChanged;
        }

        /// <summary>
        /// Rechecks the values when the pipettor head id changes
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void Volume_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name comes from an expression, so it follows any rename of
            // PipettorHeadId.
            if (PropertyHelper.GetPropertyName<VolumeTO>(p => p.PipettorHeadId) == e.PropertyName)
            {
                this.CheckVolumeErrors();
            }
        }

        /// <summary>
        /// Subscribes to changes of each calibration value
        /// </summary>
        private void AddHandler()
        {
            foreach (VolumeCalibrationValue volume in this.VolumeTO.VolumeCalibrationValues)
            {
                volume.PropertyChanged += this.VolumeCalibrationValue_PropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from changes of each calibration value
        /// </summary>
        private void RemoveHandler()
        {
            foreach (VolumeCalibrationValue volume in this.VolumeTO.VolumeCalibrationValues)
            {
                volume.PropertyChanged -= this.VolumeCalibrationValue_PropertyChanged;
            }
        }

        /// <summary>
        /// VolumeCalibrationValue_PropertyChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void VolumeCalibrationValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handlers are detached while the check runs and attached again afterwards, so
            // notifications raised by values during CheckVolumeErrors do not call this handler
            // again.
            this.RemoveHandler();
            // Only PValue changes trigger the check; changes to other properties only detach and
            // reattach the handlers.
            if (PropertyHelper.GetPropertyName<VolumeCalibrationValue>(p => p.PValue) == e.PropertyName)
            {
                this.CheckVolumeErrors();
            }

            this.AddHandler();
        }

        /// <summary>
        /// To initialize commands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Both commands use AreButtonsEnabled as their can-execute test, so they are always
            // enabled or disabled together.
            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);
            this.SaveValuesCommand = new RalsatraCommand(this, this.OnSaveValuesCommandExecute, this.OnSaveValuesCommandCanExecute);
        }

        /// <summary>
        /// To check Cancel Command can Execute
        /// </summary>
        /// <param name="args">EmptyCommandArgument - The parameter is of type EmptyCommandArgument and has no specific use.</param>
        /// <returns>Boolean</returns>
        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            return this.AreButtonsEnabled;
        }

        /// <summary>
        /// To perform Cancel Command Action
        /// </summary>
        /// <param name="args">EmptyCommandArgument - The parameter is of type EmptyCommandArgument and has no specific use.</param>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Volume_Cancel_btn));
            // Cancel throws away the edits by reloading the stored calibration from the service,
            // using its own proxy that is closed in finally.
            ICoreEngineCalibrationProxy coreEngineCalibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                this.VolumeTO.VolumeCalibrationValues.Clear();
                this.currentProvider = coreEngineCalibrationProxy.GetCurrentVolumeCalibration();
                // If the service returns no calibration, this read throws NullReferenceException,
                // which is caught below and logged after the list has already been cleared.
                this.VolumeTO.PipettorHeadId = this.currentProvider.PipettorHeadId;
                foreach (VolumeCalibrationValue volumeCalibrationValue in this.currentProvider.VolumeCalibrationValues)
                {
                    this.VolumeTO.VolumeCalibrationValues.Add(volumeCalibrationValue);
                }

                // The page is marked valid only when a calibration status exists; otherwise
                // IsPageValid keeps its current value.
                if (coreEngineCalibrationProxy.VolumeCalibrationStatus())
                {
                    this.IsPageValid = true;
                }

                this.AddHandler();
                // A notification is raised even though the VolumeTO reference is unchanged, so
                // that bindings read its values again.
                this.OnPropertyChanged("VolumeTO");
                // Right after a reload nothing is edited, so Save and Cancel are disabled until a
                // value changes.
                this.AreButtonsEnabled = false;
                this.ReevaluateCommandsCanExecute();
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (NullReferenceException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }
        }

        /// <summary>
        /// To check Save Command can Execute
        /// </summary>
        /// <param name="args">EmptyCommandArgument - The parameter is of type EmptyCommandArgument and has no specific use.</param>
        /// <returns>Boolean</returns>
        private bool OnSaveValuesCommandCanExecute(EmptyCommandArgument args)
        {
            return this.AreButtonsEnabled;
        }

        /// <summary>
        /// To perform Save Command Action
        /// </summary>
        /// <param name="args">EmptyCommandArgument - The parameter is of type EmptyCommandArgument and has no specific use.</param>
        private void OnSaveValuesCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(LogMessages.MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Volume_SaveValues_btn);
            // The current user's name is sent to the service together with the saved calibration.
            string userName = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            ICoreEngineCalibrationProxy coreEngineCalibrationProxy = Container.Resolve<ICoreEngineCalibrationProxy>();
            try
            {
                // The edited values are copied into the object that is sent to the service. The id
                // and instrument id are taken from the loaded calibration, when there is one, so
                // the save refers to the same stored record; without one, Id 0 saves a new record.
                this.Volume.VolumeCalibrationValues.Clear();
                this.Volume.VolumeCalibrationValues.AddRange(this.VolumeTO.VolumeCalibrationValues);
                if (this.currentProvider != null)
                {
                    this.Volume.CalibratedInstrumentId = this.currentProvider.CalibratedInstrumentId;
                }

                // The head id comes from the edited transfer object, not from the loaded
                // calibration.
                this.Volume.PipettorHeadId = this.VolumeTO.PipettorHeadId;
                this.Volume.Id = this.currentProvider != null ? this.currentProvider.Id : 0;
                coreEngineCalibrationProxy.SaveOrUpdateVolumeCalibration(this.Volume, userName);
                // After a successful save the head id is locked and the page is valid; if the call
                // throws, none of these four steps runs.
                this.AreButtonsEnabled = false;
                this.IsPipettorIdReadOnly = true;
                this.IsPageValid = true;
                this.ReevaluateCommandsCanExecute();
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            catch (NullReferenceException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
            }
            finally
            {
                this.CloseConnection(coreEngineCalibrationProxy);
            }
        }

        /// <summary>
        /// Extends the base re-evaluation so that the Cancel and Save buttons also query their
        /// can-execute state again.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.SaveValuesCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region PublicMethods

        /// <summary>
        /// Gets a value indicating whether a page wizard can be directly navigated to.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            get
            {
                // Always true, so the wizard may jump straight to this page.
                return true;
            }
        }

        /// <summary>
        /// Gets the step label.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return Labels.Calibration_Volume_StepMarker_DisplayName_lbl;
            }
        }

        /// <summary>
        /// Returns a value indicating whether validation is active for this page.
        /// </summary>
        /// <returns><c>true</c> always.</returns>
        protected override bool IsValidationActive()
        {
            // Always true, so validation of this page is never switched off.
            return true;
        }

        /// <summary>
        /// Validation - CheckSelfValidation
        /// </summary>
        /// <param name="validationResult">Validationresults</param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults validationResult)
        {
            // When a results object is given and a calibration status exists, the page counts as
            // valid and the buttons are disabled; otherwise both flags keep their values. No
            // results are added here.
            if (validationResult != null && this.volumeCalibrationStatus)
            {
                this.IsPageValid = true;
                this.AreButtonsEnabled = false;
            }

            this.ReevaluateCommandsCanExecute();
        }

        #endregion

        /// <summary>
        /// An import of calibration data reloads the page from the service.
        /// </summary>
        private void DisplayImportCalibrationData(DisplayImportCalibrationDataEventArgs args)
        {
            this.FetchVolumeCalibrationValues();
        }

        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            // Reloads only when the event reports that the core engine is running; other
            // notifications are ignored.
            if (args.IsCoreEngineRunning)
            {
                this.FetchVolumeCalibrationValues();
            }
        }

        /// <summary>
        /// Reloads the values when the instrument state changes
        /// </summary>
        /// <param name="args">InstrumentStatusEventArgs</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Only the Alert and Off states trigger a reload; every other instrument state is
            // ignored.
            if (args.InstrumentState == InstrumentState.Alert || args.InstrumentState == InstrumentState.Off)
            {
                this.FetchVolumeCalibrationValues();
            }
        }
    }
}
