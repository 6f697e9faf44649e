using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.ServiceModel;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using ErrorMessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.ErrorMessages.MessageKeys;
using MessageKeys = DraviTec.CoreApp.CommonDialogs.Resources.Messages.MessageKeys;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Composite.Utility.Wrappers;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using Ralsatra.ApplicationFramework.Presentation.Utility;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using Ralsatra.GalteLin.Model;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.CoreApp.Infrastructure.Utility;

namespace DraviTec.CoreApp.CommonDialogs.Dialogs.Service.Steps.Maintenance.SubDialogs
{
    /// <summary>
    /// Acknowledge step of service view model
    /// </summary>
    [HasSelfValidation]
    public class AcknowledgeServiceTaskViewModel : ModalDialogViewModelBase, IAcknowledgeServiceTaskViewModel
    {
        /// <summary>
        /// Indicates if this instance is acknowledge task
        /// </summary>
        private bool isAcknowledgeTask;

        /// <summary>
        /// Describes if view needs operation counter
        /// </summary>
        private bool showOperationCounter;

        /// <summary>
        /// Indicates whether this instance is completed button checked
        /// </summary>
        private bool isCompletedChecked;

        /// <summary>
        /// Indicates whether this instance is not completed button checked
        /// </summary>
        private bool isNotCompletedChecked;

        /// <summary>
        /// Service task info model
        /// </summary>
        private ServiceTaskInfo serviceInfo;

        /// <summary>
        /// Represents when the view model has some validation errors
        /// </summary>
        private bool isResultValid;

        /// <summary>
        /// The error dialog view model
        /// </summary>
        private IErrorDialogViewModel errorDialogViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="AcknowledgeServiceTaskViewModel" /> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        public AcknowledgeServiceTaskViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            this.CreateLocalCommands();

            // Resolved once here and reused by every HandleWcfException call in both ShowDialog
            // overloads and the close handler.
            this.errorDialogViewModel = container.Resolve<IErrorDialogViewModel>();
        }

        /// <summary>
        /// Gets the ServiceTaskInfo.
        /// </summary>
        /// <value>The service info.</value>
        public ServiceTaskInfo ServiceTaskInfo
        {
            get
            {
                return this.serviceInfo;
            }

            set
            {
                if (value != this.serviceInfo)
                {
                    this.serviceInfo = value;
                    this.OnPropertyChanged("ServiceTaskInfo");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [with operation counter].
        /// </summary>
        /// <value><c>true</c> if [with operation counter]; otherwise, <c>false</c>.</value>
        public bool WithOperationCounter
        {
            get
            {
                return this.showOperationCounter;
            }

            set
            {
                if (value != this.showOperationCounter)
                {
                    this.showOperationCounter = value;
                    this.OnPropertyChanged("WithOperationCounter");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is acknowledge task.
        /// </summary>
        /// <value><c>true</c> if this instance is acknowledge task; otherwise, <c>false</c>.</value>
        public bool IsAcknowledgeTask
        {
            get
            {
                return this.isAcknowledgeTask;
            }

            set
            {
                if (value != this.isAcknowledgeTask)
                {
                    this.isAcknowledgeTask = value;
                    this.OnPropertyChanged("IsAcknowledgeTask");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is completed.
        /// </summary>
        /// <value><c>true</c> if this instance is completed; otherwise, <c>false</c>.</value>
        public bool IsTaskCompleted
        {
            get
            {
                return this.isCompletedChecked;
            }

            set
            {
                if (value != this.isCompletedChecked)
                {
                    this.isCompletedChecked = value;

                    // Checking one choice clears the other, but unchecking leaves the other as it
                    // is, so both can end up false. Self validation rejects that state.
                    if (this.isCompletedChecked)
                    {
                        // Writes the field rather than the property, so the other setter does not
                        // run and Checked is not called twice. Both notifications below cover the
                        // change.
                        this.isNotCompletedChecked = false;
                    }

                    this.OnPropertyChanged("IsTaskCompleted");
                    this.OnPropertyChanged("IsTaskNotCompleted");
                    // Runs on every change, including unchecking, so the acknowledge time and user
                    // always reflect the last click.
                    this.Checked();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is not completed.
        /// </summary>
        /// <value><c>true</c> if this instance is not completed; otherwise, <c>false</c>.</value>
        public bool IsTaskNotCompleted
        {
            get
            {
                return this.isNotCompletedChecked;
            }

            set
            {
                if (value != this.isNotCompletedChecked)
                {
                    this.isNotCompletedChecked = value;

                    if (this.isNotCompletedChecked)
                    {
                        this.isCompletedChecked = false;
                    }

                    this.OnPropertyChanged("IsTaskNotCompleted");
                    this.OnPropertyChanged("IsTaskCompleted");
                    this.Checked();
                }
            }
        }

        /// <summary>
        /// Called when activating.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // ServiceTaskInfo must be set before activation, because a null value throws here.
            // Replacing it while active would leave this handler on the old instance and make the
            // removal in OnDeactivate miss it.
            this.ServiceTaskInfo.PropertyChanged += this.ServiceTaskInfo_PropertyChanged;
        }

        /// <summary>
        /// Called when de-activate.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Removes the handler from the same instance, so the model holds no reference to this
            // view model after the dialog closes.
            this.ServiceTaskInfo.PropertyChanged -= this.ServiceTaskInfo_PropertyChanged;
        }

        /// <summary>
        /// Determines whether validation is active or not.
        /// </summary>
        /// <returns>true, if validation is active, and false otherwise.</returns>
        protected override bool IsValidationActive()
        {
            return true;
        }

        /// <summary>
        /// Called when close is executed.
        /// </summary>
        /// <param name="result">Close dialog result.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Only OK saves. Any other result closes without contacting the service.
            if (result == MessageBoxResult.OK)
            {
                this.ServiceTaskInfo.IsCompletedSuccessfully = this.IsTaskCompleted;
                var proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

                try
                {
                    using (new WaitCursorBlock())
                    {
                        proxy.SaveAcknowledge(this.ServiceTaskInfo);
                        // Closes only after SaveAcknowledge returns. On a caught connection
                        // failure of the save the dialog stays open, so the user can retry or cancel.
                        base.Close();
                        // The audit entry is written only once the save has returned. A failure
                        // here still runs the finally below, which releases the proxy.
                        this.LogAcknowledgeAuditTrailMsg();
                    }
                }
                catch (EndpointNotFoundException endPointException)
                {
                    // EndpointNotFoundException derives from CommunicationException and must be
                    // caught first. TimeoutException is a separate type. All three show the same
                    // message. Any other exception propagates.
                    this.HandleWcfException(endPointException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (CommunicationException communicationException)
                {
                    this.HandleWcfException(communicationException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException timeoutException)
                {
                    this.HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    // Runs on success and on failure, so the proxy is released in both cases.
                    this.CloseConnection(proxy);
                }
            }
            else
            {
                base.Close();
            }
        }

        /// <summary>
        /// Logs the audit trail messages.
        /// </summary>
        private void LogAcknowledgeAuditTrailMsg()
        {
            RalsatraMessage auditLogMessage;
            var auditTrailProxy = this.Container.Resolve<IAuditTrailRepositoryProxy>();

            if (this.IsTaskCompleted)
            {
                auditLogMessage = new RalsatraMessage(MessageKeys.Maintenance_Acknowledge_Success_AuditTrail_msg, this.serviceInfo.ServiceTask);
            }
            else
            {
                auditLogMessage = new RalsatraMessage(MessageKeys.Maintenance_Acknowledge_Fail_AuditTrail_msg, this.serviceInfo.ServiceTask);
            }

            AuditTrailMessage message = new AuditTrailMessage()
            {
                Context = AuditTrailContext.ScheduleService,
                LogMessage = auditLogMessage.ToString(),
                LogTime = DateTime.Now,
                MessageId = auditLogMessage.MessageId.Id,
                UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
            };

            auditTrailProxy.SaveAuditTrailMessage(message);
        }

        /// <summary>
        /// Called when close command [can execute].
        /// </summary>
        /// <param name="result">Close dialog result.</param>
        /// <returns>
        /// <c>true</c> if this instance [can close command execute] the specified result; otherwise, <c>false</c>.
        /// </returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Cancel is always allowed. OK needs a valid model and one chosen result.
            // isResultValid starts false and is set only by CheckSelfValidation, so OK stays
            // disabled until validation has run.
            return result != MessageBoxResult.OK || (this.ServiceTaskInfo.IsValid() && this.isResultValid);
        }

        /// <summary>
        /// Creates the commands.
        /// </summary>
        private void CreateLocalCommands()
        {
        }

        /// <summary>
        /// Reevaluates the can execute.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            base.ReevaluateCommandsCanExecute();
            // Forces the buttons bound to CloseCommand to query OnCloseCommandCanExecute again.
            this.CloseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Show proper WCF error messages based on the exception type
        /// </summary>
        /// <param name="ex">The WCF exception</param>
        /// <param name="errorMessage">The error message</param>
        private void HandleWcfException(Exception ex, RalsatraMessage errorMessage)
        {
            // Logs the technical exception first, then shows the user message, then logs that same
            // message as a user interface error.
            this.GetLogger().Log(RalsatraLogCategory.Exception, ex);
            this.errorDialogViewModel.ShowError(errorMessage, CommonDialogs.Resources.Labels.ErrorDialog_HeaderName_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, errorMessage);
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "MC: The behavior is same for all exception types.")]
        private void CloseConnection(ICommunicationObject proxy)
        {
            if (proxy != null)
            {
                ProxyCloseConnection.CloseConnection(proxy, this.GetLogger());
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the ServiceTaskInfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ServiceTaskInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any model property change can alter IsValid, so the OK button state is recalculated.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Valueses the checked.
        /// </summary>
        private void Checked()
        {
            UserInfo userInfo = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser;
            this.ServiceTaskInfo.AcknowledgeDate = DateTime.Now;
            // AcknowledgeBy is a display text built from a label, with the user name and a single
            // space as arguments. UserId below keeps the bare user name.
            this.ServiceTaskInfo.AcknowledgeBy = StringFormatter.Format(CultureInfo.CurrentCulture, CommonDialogs.Resources.Labels.Service_Maintenance_AcknowledgeBY_lbl, userInfo.UserName, " ");
            this.ServiceTaskInfo.UserId = userInfo.UserName;
        }

        /// <summary>
        /// Represents a Self Validation.
        /// <para>Valida que se seleccione el check de acknowledgement o NotCompleted</para>
        /// </summary>
        /// <param name="results">The results.</param>
        [SelfValidation]
        public void CheckSelfValidation(ValidationResults results)
        {
            // Reset on every run, so the flag reflects only the latest validation.
            this.isResultValid = true;

            if (!this.IsTaskCompleted && !this.IsTaskNotCompleted)
            {
                this.isResultValid = false;
                // The same message is attached to both properties, so both choices show the error.
                results.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.Service_Maintenance_AckView_NoAcknowledgement_msg), this, "IsTaskCompleted", string.Empty, null));
                results.AddResult(new ValidationResult(new RalsatraMessage(MessageKeys.Service_Maintenance_AckView_NoAcknowledgement_msg), this, "IsTaskNotCompleted", string.Empty, null));
            }

            // isResultValid may have changed, and OnCloseCommandCanExecute reads it.
            this.ReevaluateCommandsCanExecute();
        }

        /// <summary>
        /// Shows maintenance acknowledge step dialog.
        /// </summary>
        /// <param name="connectedInstrument">The connected instrument.</param>
        /// <param name="scheduleServiceTask">The schedule service task.</param>
        /// <param name="isViewOnly">if set to <c>true</c> [is view only].</param>
        /// <returns>MessageBox result.</returns>
        public MessageBoxResult ShowDialog(Instrument connectedInstrument, ScheduleServiceTask scheduleServiceTask, bool isViewOnly)
        {
            ServiceTaskInfo serviceTaskInfo = null;
            var proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                using (new WaitCursorBlock())
                {
                    // A connection failure returns Cancel before the dialog is shown.
                    serviceTaskInfo = proxy.GetAcknowledgeDetails(connectedInstrument, scheduleServiceTask.ServiceTask);
                }
            }
            catch (EndpointNotFoundException endPointException)
            {
                this.HandleWcfException(endPointException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            catch (CommunicationException communicationException)
            {
                this.HandleWcfException(communicationException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            catch (TimeoutException timeoutException)
            {
                this.HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            finally
            {
                this.CloseConnection(proxy);
            }

            // View-only builds a fresh model from the schedule entry. It takes only the operation
            // counters and service period from the fetched details. The task status goes into
            // Comment.
            if (isViewOnly)
            {
                this.ServiceTaskInfo = new ServiceTaskInfo()
                {
                    Comment = scheduleServiceTask.Status,
                    ScheduledDueDate = scheduleServiceTask.DueDate,
                    Task = scheduleServiceTask.Task,
                    OperationsSinceLastService = serviceTaskInfo.OperationsSinceLastService,
                    OperationsBetweenService = serviceTaskInfo.OperationsBetweenService,
                    InstrumentSerialNumber = new Common.ObjectModel.Calibration.InstrumentSerialNumber() { SerialNumber = connectedInstrument.SerialNumber },
                    PeriodBetweenService = serviceTaskInfo.PeriodBetweenService
                };

                this.IsAcknowledgeTask = false;
                this.DisplayName = CommonDialogs.Resources.Labels.Service_Maintenance_View_Header_title;
            }
            else
            {
                this.ServiceTaskInfo = serviceTaskInfo;
                this.IsAcknowledgeTask = true;
                this.DisplayName = CommonDialogs.Resources.Labels.Service_Maintenance_Acknowledge_Header_title;
            }

            // The operation counter is shown only for these two tasks. Neither choice is set in
            // this overload, so validation fails and OK stays disabled until the user picks one.
            this.WithOperationCounter = scheduleServiceTask.ServiceTask == ServiceTask.WastePump || scheduleServiceTask.ServiceTask == ServiceTask.NormalPostRunServices;
            return base.ShowModal();
        }

        /// <summary>
        /// Shows maintenance acknowledge step dialog.
        /// </summary>
        /// <param name="connectedInstrument">The connected instrument.</param>
        /// <param name="serviceHistory">Completed maintenance task.</param>
        /// <returns>
        /// MessageBox result.
        /// </returns>
        public MessageBoxResult ShowDialog(Instrument connectedInstrument, ServiceHistory serviceHistory)
        {
            var proxy = this.Container.Resolve<ICoreEngineMaintenanceProxy>();

            try
            {
                using (new WaitCursorBlock())
                {
                    // Assigned inside the try block. On failure the previous value stays in place,
                    // but Cancel is returned without showing the dialog.
                    this.ServiceTaskInfo = proxy.GetLastServiceTaskDetails(serviceHistory.Id);
                }
            }
            catch (EndpointNotFoundException endPointException)
            {
                this.HandleWcfException(endPointException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            catch (CommunicationException communicationException)
            {
                this.HandleWcfException(communicationException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            catch (TimeoutException timeoutException)
            {
                this.HandleWcfException(timeoutException, new RalsatraMessage(ErrorMessageKeys.Calibration_Call_CoreEngine_Connection_Failed_msg));
                return MessageBoxResult.Cancel;
            }
            finally
            {
                this.CloseConnection(proxy);
            }

            // Writes the backing fields directly so Checked does not run. Checked would overwrite
            // the stored acknowledge time and user with the current ones.
            this.isCompletedChecked = this.ServiceTaskInfo.IsCompletedSuccessfully;
            // Reads the value set on the line above, so exactly one choice is true and self
            // validation passes.
            this.isNotCompletedChecked = !this.IsTaskCompleted;

            this.DisplayName = CommonDialogs.Resources.Labels.Service_Maintenance_View_Header_title;
            this.IsAcknowledgeTask = false;
            this.WithOperationCounter = this.ServiceTaskInfo.ServiceTask == ServiceTask.WastePump || this.ServiceTaskInfo.ServiceTask == ServiceTask.NormalPostRunServices;
            // Shows the user recorded in the history entry as it is, not the formatted label that
            // Checked builds.
            this.ServiceTaskInfo.AcknowledgeBy = serviceHistory.UserID;

            return base.ShowModal();
        }
    }
}
