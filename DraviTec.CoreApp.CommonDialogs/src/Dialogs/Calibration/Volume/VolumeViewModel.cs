namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Calibration.Volume
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ServiceModel;
    using Microsoft.Practices.Composite;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.Theme.AttachedProperties;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.Calibration;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.CommonDialogs.Resources;
    using static DraviTec.CoreApp.CommonDialogs.Resources.LogMessages;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.Calibration;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel;
    using Messages = DraviTec.CoreApp.CommonDialogs.Resources.Messages;

    /// <summary>
    /// Defines the view model for volume.
    /// </summary>
    [HasSelfValidation]
    public class VolumeViewModel : FixedPageViewModelBase, IVolumeViewModel
    {
        #region Private Members

        /// <summary>
        /// Instrument id returned for the volume calibration step.
        /// </summary>
        private const int DraviTecInstrumentIdVolume = 0;

        /// <summary>
        /// Defines the eventAggregator.
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Defines the isButtonsEnabled.
        /// </summary>
        private bool isButtonsEnabled;

        /// <summary>
        /// Defines the validationResult.
        /// </summary>
        private ValidationResults validationResult;

        /// <summary>
        /// Defines the isPageReadOnly.
        /// </summary>
        private bool isPageReadOnly;

        /// <summary>
        /// Defines the isReadOnly.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Defines the pipettorHeadId.
        /// </summary>
        private string pipettorHeadId;

        /// <summary>
        /// Defines the volumeCalibration.
        /// </summary>
        private VolumeCalibration volumeCalibration;

        /// <summary>
        /// Defines the previousVolumeCalibration.
        /// </summary>
        private VolumeCalibration previousVolumeCalibration;

        /// <summary>
        /// Defines the currentVolumeCalibration.
        /// </summary>
        private VolumeCalibration currentVolumeCalibration;

        /// <summary>
        /// Defines the volumeTO.
        /// </summary>
        private VolumeTO volumeTO;

        /// <summary>
        /// Defines the sessionController.
        /// </summary>
        private ISessionController sessionController;

        /// <summary>
        /// Defines the cancelCommand.
        /// </summary>
        private RalsatraCommand cancelCommand;

        /// <summary>
        /// Defines the saveValuesCommand.
        /// </summary>
        private RalsatraCommand saveValuesCommand;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeViewModel"/> class.
        /// </summary>
        /// <param name="container">container instance</param>
        /// <param name="eventAggregator">eventAggregator instance</param>
        public VolumeViewModel(IUnityContainer container, IEventAggregator eventAggregator)
            : base(container)
        {
            // Commands are created first because ReevaluateCommandsCanExecute calls into them, and
            // property setters later in the constructor may lead there.
            this.CreateLocalCommands();

            this.eventAggregator = eventAggregator;
            this.validationResult = new ValidationResults();
            this.volumeCalibration = new VolumeCalibration();
            this.currentVolumeCalibration = new VolumeCalibration();
            this.VolumeTO = new VolumeTO();
            // The page starts invalid until a fetch, a save or self-validation sets it valid.
            this.IsPageValid = false;
            this.DisplayName = Labels.Calibration_Volume_DisplayName_lbl;

            this.previousVolumeCalibration = new VolumeCalibration();
            this.sessionController = container.Resolve<ISessionController>();
        }

        #region properties

        /// <summary>
        /// Gets or sets the volumeTO property.
        /// </summary>
        public VolumeTO VolumeTO
        {
            get
            {
                return this.volumeTO;
            }

            set
            {
                if (this.volumeTO != value)
                {
                    this.volumeTO = value;
                    this.OnPropertyChanged(() => this.VolumeTO);
                }
            }
        }

        /// <summary>
        /// Gets or sets the isReadOnly property.
        /// </summary>
        public bool IsPipettorIdReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            set
            {
                if (this.isReadOnly != value)
                {
                    this.isReadOnly = value;
                    this.OnPropertyChanged(() => this.IsPipettorIdReadOnly);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the buttons are enabled.
        /// </summary>
        public bool AreButtonsEnabled
        {
            get
            {
                return this.isButtonsEnabled;
            }

            set
            {
                if (this.isButtonsEnabled != value)
                {
                    this.isButtonsEnabled = value;
                    this.OnPropertyChanged(() => this.AreButtonsEnabled);
                }
            }
        }

        /// <summary>
        /// Gets or sets the pipettorHeadId.
        /// </summary>
        public string PipettorHeadId
        {
            get
            {
                return this.pipettorHeadId;
            }

            set
            {
                if (this.pipettorHeadId != value)
                {
                    this.pipettorHeadId = value;
                    this.OnPropertyChanged(() => this.PipettorHeadId);
                }
            }
        }

        /// <summary>
        /// Gets DravitecInstrumentId.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dravitec", Justification = "MC : Required.")]
        public int DravitecInstrumentId
        {
            get
            {
                // This page always reports the same fixed instrument id.
                return DraviTecInstrumentIdVolume;
            }
        }

        /// <summary>
        /// Gets CancelCommand.
        /// </summary>
        public RalsatraCommand CancelCommand
        {
            get { return this.cancelCommand; }
            private set
            {
                this.cancelCommand = value;
            }
        }

        /// <summary>
        /// Gets SaveValuesCommand.
        /// </summary>
        public RalsatraCommand SaveValuesCommand
        {
            get { return this.saveValuesCommand; }
            private set
            {
                this.saveValuesCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the volumeCalibration.
        /// </summary>
        public VolumeCalibration Volume
        {
            get
            {
                return this.volumeCalibration;
            }

            set
            {
                if (this.volumeCalibration != value)
                {
                    this.volumeCalibration = value;
                    this.OnPropertyChanged(() => this.Volume);
                }
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Perform first-time initialization of the ViewModel. Called when the
        /// WizardPageView is activated in the Shell for the very first time. Only called once.
        /// - if the user has cancels, do not call this again.
        /// This is where was should engage the Core Engine communications in 
        /// order to "Prepare" this page for first display.
        /// </summary>
        protected override void OnPrepare()
        {
            base.OnPrepare();

            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Subscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Subscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Subscribe(this.ShowAvailableSteps);

            // The values are loaded before Validate so that self-validation sees the status read
            // from the engine.
            this.FetchVolumeCalibrationValues();

            // Validate the object
            this.Validate();
        }

        /// <summary>
        /// Called whenever the WizardPageView becomes active.
        /// </summary>
        protected override void OnActivate()
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_OnActivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.OnInstrumnetStateChange);
            base.OnActivate();

            // The page is disabled without an active session that has calibration permission. This
            // method never enables it again.
            bool enablePage = this.sessionController.IsSessionActive && this.sessionController.CurrentUserHasPermission(Permission.COMMON_DIALOGS_CALIBRATION);

            if (!enablePage)
            {
                this.IsPageEnabled = false;
            }

            this.eventAggregator.GetEvent<SetHelpTopicEvent>().Subscribe(this.SetHelpContextForShell);
        }

        /// <summary>
        /// Is called whenever the WizardPageView is no longer active.
        /// </summary>
        protected override void OnDeactivate()
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_OnDeactivate_Called_log, this.DisplayName);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);
            this.eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(this.OnInstrumnetStateChange);
            this.eventAggregator.GetEvent<SetHelpTopicEvent>().Unsubscribe(this.SetHelpContextForShell);

            base.OnDeactivate();
        }

        /// <summary>       
        /// Used to reset the ViewModel to the original conditions. Called when
        /// the WizardPageView is no longer in use at the WizardWindow
        /// level. This is where all event handlers and resources
        /// should be freed.
        /// </summary>
        protected override void OnRelease()
        {
            base.OnRelease();

            this.eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(this.CheckCoreEngineStatus);
            this.eventAggregator.GetEvent<DisplayImportCalibrationDataEvent>().Unsubscribe(this.DisplayImportCalibrationData);
            this.eventAggregator.GetEvent<CalibrationDataForInstrumentConnectionEvent>().Unsubscribe(this.ShowAvailableSteps);

            // Item handlers are removed before the head id handler; both are attached again only
            // by FetchVolumeCalibrationValues.
            this.RemoveHandler();
            this.PipettorIdRemoveHandler();
        }

        /// <summary>
        /// Checks that the volume calibration values are in ascending order and valid,
        /// and enables the buttons accordingly.
        /// </summary>
        private void CheckVolumeErrors()
        {
            // Buttons start enabled and each check below can only turn them off, so the result
            // reflects only the current values.
            this.AreButtonsEnabled = true;
            // Compares each value with the next one. With fewer than two values the loop does not
            // run; an empty list gives Count - 1 = -1.
            for (int index = 0; index < this.VolumeTO.VolumeCalibrationValues.Count - 1; index++)
            {
                var tempValidationResult = new ValidationResults();
                double? current = this.VolumeTO.VolumeCalibrationValues[index].PValue;
                double? next = this.VolumeTO.VolumeCalibrationValues[index + 1].PValue;

                // A lifted comparison with a null operand is false, so a pair with an empty value
                // is never reported as out of order. For 1.0, 2.0, 2.0 the pair at index 1 and 2
                // fails, because equal values count as not rising.
                if (current >= next && ((current != null) && (next != null)))
                {
                    tempValidationResult.AddResult(new ValidationResult(new RalsatraMessage(Messages.MessageKeys.Volume_InconsistentValue_msg), this, "HasVolume", string.Empty, null));
                    this.AreButtonsEnabled = false;
                }

                // The result is set on the later value of each pair, and an empty result is set
                // when the pair is in order, which clears an error left by an earlier edit. The
                // first value never gets an order result from this loop.
                this.VolumeTO.VolumeCalibrationValues[index + 1].SetExternalValidationResult(this, tempValidationResult);
            }

            foreach (var item in this.VolumeTO.VolumeCalibrationValues)
            {
                // This overwrites the flag for each item in turn and stops at the first item whose
                // own validation reports anything. An empty list leaves the flag as set above.
                this.AreButtonsEnabled = item.Validate().Count == 0;
                if (!this.AreButtonsEnabled)
                {
                    break;
                }
            }

            if (this.AreButtonsEnabled)
            {
                this.AreButtonsEnabled = this.VolumeTO.IsValid();
            }

            // Any edit marks the page as not valid. Only a successful save, or a cancel with a
            // true calibration status, sets it back to valid.
            this.IsPageValid = false;
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Fetch Volume calibration values from core engine.
        /// </summary>
        private void FetchVolumeCalibrationValues()
        {
            // Need Get data from Core Engine
            ICoreEngineCalibrationProxy proxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // The list is cleared before any engine call. If the engine call then throws, the
                // page shows no values.
                this.VolumeTO.VolumeCalibrationValues.Clear();
                // This status also drives CheckSelfValidation. When it is true, the page is
                // treated as valid and the buttons are disabled.
                this.isPageReadOnly = proxy.VolumeCalibrationStatus();

                // Only a signed-in user who is not a service user has the head id locked after a
                // completed status. Service users, and the case with no session, can always edit
                // it.
                if (this.sessionController.CurrentSession != null && !this.sessionController.CurrentSession.CurrentUser.IsServiceUser)
                {
                    if (this.isPageReadOnly)
                    {
                        //// If partial calibration performed
                        this.IsPipettorIdReadOnly = true;
                    }
                    else
                    {
                        //// Else result was NOT okay.
                        this.IsPipettorIdReadOnly = false;
                        this.IsPageValid = false;
                    }
                }
                else
                {
                    this.IsPipettorIdReadOnly = false;
                }

                // A null result leaves the list empty and the head id unchanged.
                this.previousVolumeCalibration = proxy.GetCurrentVolumeCalibration();

                if (this.previousVolumeCalibration != null)
                {
                    // Copy the Pipettorhead
                    this.VolumeTO.PipettorHeadId = this.previousVolumeCalibration.PipettorHeadId;

                    // Copy the Volumercalibrationvalues from the Previous Volmu to the current observable collection.
                    foreach (VolumeCalibrationValue volume in this.previousVolumeCalibration.VolumeCalibrationValues)
                    {
                        this.VolumeTO.VolumeCalibrationValues.Add(volume);
                    }

                    // Validate the object
                    this.Validate();
                }

                // Item handlers are attached only after the list has been refilled, so each loaded
                // value is watched for PValue edits.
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
                this.CloseConnection(proxy);
            }
        }

        /// <summary>
        /// Sets the Help Context for Shell.
        /// </summary>
        /// <param name="args">event argument object containing the context and topic</param>
        private void SetHelpContextForShell(SetHelpTopicEventArgs args)
        {
            args.Context = ContextHelp.GetGlobalContext(this.View as Ralsatra.ApplicationFramework.Presentation.MVVM.QiaViewBase);
            args.Topic = ContextHelp.GetTopic(this.View as Ralsatra.ApplicationFramework.Presentation.MVVM.QiaViewBase);
        }

        /// <summary>
        /// Closes the connection with the core engine if there is an Fault Exception
        /// </summary>
        /// <param name="proxy">communication object</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            // The proxy is closed only when one was resolved.
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// CreateLocalCommands.
        /// </summary>
        private void CreateLocalCommands()
        {
            this.CancelCommand = new RalsatraCommand(this, this.OnCancelCommandExecute, this.OnCancelCommandCanExecute);
            this.SaveValuesCommand = new RalsatraCommand(this, this.OnSaveValuesCommandExecute, this.OnSaveValuesCommandCanExecute);
        }

        /// <summary>
        /// Called when checking for whether CancelCommand CanExecute.
        /// </summary>
        /// <param name="args">empty command argument</param>
        /// <returns>true if CancelCommand CanExecute</returns>
        private bool OnCancelCommandCanExecute(EmptyCommandArgument args)
        {
            // Cancel and Save share one flag, so either both are available or neither is.
            return this.AreButtonsEnabled;
        }

        /// <summary>
        /// OnCancelCommandExecute.
        /// </summary>
        /// <param name="args">empty command argument</param>
        private void OnCancelCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Volume_Cancel_btn);
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            ICoreEngineCalibrationProxy proxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                this.VolumeTO.VolumeCalibrationValues.Clear();
                // Cancel discards the edits by reloading the stored calibration from the engine
                // rather than from a local copy.
                this.currentVolumeCalibration = proxy.GetCurrentVolumeCalibration();

                // Copy the Pipettorhead
                this.VolumeTO.PipettorHeadId = this.currentVolumeCalibration.PipettorHeadId;

                // Copy the Volumercalibrationvalues from the Current Volume to the current observable collection.
                foreach (VolumeCalibrationValue volume in this.currentVolumeCalibration.VolumeCalibrationValues)
                {
                    this.VolumeTO.VolumeCalibrationValues.Add(volume);
                }

                // The page becomes valid after a cancel only if the engine reports the calibration
                // status as true; otherwise IsPageValid keeps its earlier value.
                if (proxy.VolumeCalibrationStatus())
                {
                    this.IsPageValid = true;
                }

                this.AddHandler();

                // The same VolumeTO instance was refilled, and its setter only raises on a new
                // reference, so the change is raised explicitly here.
                this.OnPropertyChanged(() => this.VolumeTO);

                // Both commands bind to this flag. It must be cleared before
                // ReevaluateCommandsCanExecute, or Save and Cancel stay enabled after a revert.
                this.AreButtonsEnabled = false;

                // re-evaluate commands can execute (root cause of defect 8347)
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
                this.CloseConnection(proxy);
            }
        }

        /// <summary>
        /// Called when checking for whether SaveValuesCommand CanExecute.
        /// </summary>
        /// <param name="args">empty command argument</param>
        /// <returns>true if IsSaveValuesCommand CanExecute</returns>
        private bool OnSaveValuesCommandCanExecute(EmptyCommandArgument args)
        {
            return this.AreButtonsEnabled;
        }

        /// <summary>
        /// OnSaveValuesCommandExecute.
        /// </summary>
        /// <param name="args">empty command argument</param>
        private void OnSaveValuesCommandExecute(EmptyCommandArgument args)
        {
            RalsatraMessage message = new RalsatraMessage(MessageKeys.Calibration_ButtonClicked_log, Labels.Calibration_Volume_SaveValues_btn);
            string name = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
            this.GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, message);

            ICoreEngineCalibrationProxy proxy = this.Container.Resolve<ICoreEngineCalibrationProxy>();

            try
            {
                // Volume is reused for every save. It is refilled from the edited list so that
                // values from an earlier save do not remain.
                this.Volume.VolumeCalibrationValues.Clear();
                this.Volume.VolumeCalibrationValues.AddRange(this.VolumeTO.VolumeCalibrationValues);
                // The instrument id and the record id come from the calibration fetched last, when
                // there is one, so a save updates that record.
                if (this.previousVolumeCalibration != null)
                {
                    this.Volume.CalibratedInstrumentId = this.previousVolumeCalibration.CalibratedInstrumentId;
                }

                this.Volume.PipettorHeadId = this.VolumeTO.PipettorHeadId;

                // For update set Id to the existing value, else Id = 0.
                this.Volume.Id = this.previousVolumeCalibration != null ? this.previousVolumeCalibration.Id : 0;

                // If this call throws, the lines below do not run. The buttons stay enabled and
                // the page stays invalid, so the user can retry.
                proxy.SaveOrUpdateVolumeCalibration(this.Volume, name);

                // Keep the saved values as the current calibration
                this.currentVolumeCalibration.VolumeCalibrationValues.Clear();
                this.currentVolumeCalibration.VolumeCalibrationValues.AddRange(this.VolumeTO.VolumeCalibrationValues);

                // After a save both buttons are disabled until the next edit re-runs
                // CheckVolumeErrors, and the head id is locked.
                this.AreButtonsEnabled = false;
                this.IsPipettorIdReadOnly = true;

                // If User clicks on Apply, PageValid = true and other buttons will be disabled.
                this.IsPageValid = true;

                // re-evaluate commands can execute (root cause of defect 8347)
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
                this.CloseConnection(proxy);
            }
        }

        /// <summary>
        /// re-evaluate commands can execute
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            this.CancelCommand.RaiseCanExecuteChanged();
            this.SaveValuesCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets a value indicating whether CanNavigateDirectlyToPage.
        /// </summary>
        public override bool CanNavigateDirectlyToPage
        {
            // The page can be opened directly, without going through the earlier wizard steps.
            get { return true; }
        }

        /// <summary>
        /// Gets StepLabel.
        /// </summary>
        public override string StepLabel
        {
            get { return Labels.Calibration_Volume_StepMarker_DisplayName_lbl; }
        }

        /// <summary>
        /// Attach event handler.
        /// </summary>
        private void PipettorIdAddHandler()
        {
            this.VolumeTO.PropertyChanged += this.Volume_PropertyChanged;
        }

        /// <summary>
        /// Detach event handler.
        /// </summary>
        private void PipettorIdRemoveHandler()
        {
            this.VolumeTO.PropertyChanged -= this.Volume_PropertyChanged;
        }

        /// <summary>
        /// Checks the volume errors when the pipettor head id changes.
        /// </summary>
        /// <param name="sender">sender's object</param>
        /// <param name="e">event argument containing the property name</param>
        private void Volume_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the pipettor head id re-runs the checks here; value edits arrive
            // through VolumeCalibrationValue_PropertyChanged.
            if (PropertyHelper.GetPropertyName<VolumeTO>(entity => entity.PipettorHeadId) == e.PropertyName)
            {
                this.CheckVolumeErrors();
            }
        }

        /// <summary>
        /// Attach event handler.
        /// </summary>
        private void AddHandler()
        {
            foreach (VolumeCalibrationValue item in this.VolumeTO.VolumeCalibrationValues)
            {
                item.PropertyChanged += this.VolumeCalibrationValue_PropertyChanged;
            }
        }

        /// <summary>
        /// Detach event handler.
        /// </summary>
        private void RemoveHandler()
        {
            foreach (VolumeCalibrationValue item in this.VolumeTO.VolumeCalibrationValues)
            {
                item.PropertyChanged -= this.VolumeCalibrationValue_PropertyChanged;
            }
        }

        /// <summary>
        /// Removes and adds PropertyChanged Event Handler.
        /// </summary>
        /// <param name="sender">sender's object</param>
        /// <param name="e">event argument containing the property name</param>
        private void VolumeCalibrationValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Handlers come off before the check so that property changes raised on the items
            // during CheckVolumeErrors do not re-enter this method. They are attached again
            // whatever property changed.
            this.RemoveHandler();
            // Only PValue changes trigger the order check. The name comes from an expression, so
            // renaming the property keeps the comparison in step.
            if (PropertyHelper.GetPropertyName<VolumeCalibrationValue>(entity => entity.PValue) == e.PropertyName)
            {
                this.CheckVolumeErrors();
            }

            this.AddHandler();
        }
        #endregion

        /// <summary>
        /// Overrides IsValidationActive and returns true.
        /// </summary>
        /// <returns>bool Value</returns>
        protected override bool IsValidationActive()
        {
            return true;
        }
        #region Validation and Event Handlers

        /// <summary>
        /// This method gives the self validation results
        /// </summary>
        /// <param name="validationResult">Validation result</param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults validationResult)
        {
            //// If validation is available for the screen, then check for its result and Page will be valid.
            //// This method will be executed in case of import in QA partial cal.
            if (validationResult != null && this.isPageReadOnly)
            {
                this.IsPageValid = true;
                this.AreButtonsEnabled = false;
            }

            // Commands are re-evaluated on every validation pass, whether or not the page state
            // changed.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// This method displays the imported Calibration Data
        /// </summary>
        /// <param name="args">Event Args to be received</param>
        private void DisplayImportCalibrationData(DisplayImportCalibrationDataEventArgs args)
        {
            // An import replaces the stored calibration, so the page reloads the values from the
            // engine instead of using the event data.
            this.FetchVolumeCalibrationValues();
        }

        /// <summary>
        /// This method checks the Core Engine Status
        /// </summary>
        /// <param name="args">Event Args to be received</param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs args)
        {
            // A status check refetches only while the core engine is running, since the fetch
            // needs the engine.
            if (args.IsCoreEngineRunning)
            {
                this.FetchVolumeCalibrationValues();
            }
        }

        /// <summary>
        /// This method listens InstrumnetState changes
        /// </summary>
        /// <param name="args">Event Args to be received</param>
        private void OnInstrumnetStateChange(InstrumentStatusEventArgs args)
        {
            // Values are reloaded only when the instrument state is LoggedOut or NotMoving; other
            // states leave the page as it is.
            if (args.InstrumentState == InstrumentState.LoggedOut || args.InstrumentState == InstrumentState.NotMoving)
            {
                this.FetchVolumeCalibrationValues();
            }
        }

        /// <summary>
        /// This method will show available steps.
        /// </summary>
        /// <param name="args">Event args for CalibrationDataForInstrumentConnectionEvent that will contain information for calibration steps availability.</param>
        public void ShowAvailableSteps(CalibrationDataForInstrumentConnectionEventArgs args)
        {
            this.FetchVolumeCalibrationValues();
        }
        #endregion
    }
}
