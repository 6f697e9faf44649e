/*
 * Handles the run step's reactions to engine and event-aggregator notifications during a run.
 * SubscribeEvents registers for engine message classes and wires aggregator events to the handlers
 * below. When run execution ends, OnCompleteExecuteRun either handles a failure, reports
 * validation messages and marks the run failed, or publishes RunCompletedEvent, which reaches
 * OnRunCompleted. OnRunCompleted gathers the final status and per-task progress into
 * RunInformation, hands it to the Controller and starts mail and sound notifications. The handlers
 * share runProgressDialog, RunInformation, taskDetailsForReport and the busy and error dialogs,
 * and a timer callback sends heartbeats while the experiment is running.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Threading.Tasks;

    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.CoreEngineProxy;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Infrastructure;

    using MessageClass = DraviTec.Common.ObjectModel.DataModel.Monitoring.MessageClass;
    using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;

    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Handles ExecuteRunCompletedEvent, and exactly one of three branches runs: the failed
        /// flag is checked first, then a non-empty validation list.
        /// </summary>
        private void OnCompleteExecuteRun(ExecuteRunCompletedEventArgs args)
        {
            // Called on every outcome before any branch is chosen; the validation branch later
            // stops the timer of this same dialog.
            this.runProgressDialog.StartRun();

            // A run that neither failed nor produced validation messages is completed.
            if (args.IsFailed)
            {
                // A run the engine failed carries no exception: the engine has shown its message.
                if (args.Exception != null)
                {
                    // Only a failure with an attached exception is handed on here; the busy dialog
                    // below is closed either way.
                    this.HandleWcfException(args.Exception);
                }

                ////notifying validation error after closing the BusyDialog
                if (this.BusyDialogViewModel is ViewModelBase &&
                    (this.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    // The busy dialog is closed only when it is a ViewModelBase that is still
                    // active, and the completion entry is logged only when that close happened.
                    this.BusyDialogViewModel.Close();
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.RunValidationCompletedMessage));
                }
            }
            else if (this.RunTasksAndResults.ValidationMessageList.Count > 0)
            {
                // Every validation message is merged into one composite message, so the log entry
                // and the error dialog present them together.
                var composite = new CompositeRalsatraMessage();
                var errorDialogViewModel = this.Container.Resolve<IErrorDialogViewModel>();

                foreach (var validationMessage in this.RunTasksAndResults.ValidationMessageList)
                {
                    composite.AppendMessage(validationMessage.ToRalsatraMessage());
                }

                // Listeners are told of the validation failure before any dialog is shown; the
                // event carries no payload.
                this.eventAggregator.GetEvent<RunValidationErrorEvent>().Publish(null);
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, composite);

                // The error is shown only when the error dialog model is a ViewModelBase that is
                // not already active, so an open error dialog is not shown a second time.
                if (this.errorDialogModel is ViewModelBase && !(this.errorDialogModel as ViewModelBase).IsActive)
                {
                    errorDialogViewModel.ShowError(composite, Messages.Error);
                }

                // The caption is reset while the busy dialog is still visible, before it is closed
                // further down.
                if ((this.BusyDialogViewModel as BusyDialogViewModel).IsActive)
                {
                    (this.BusyDialogViewModel as BusyDialogViewModel).CaptionText = Messages.RunProgress_msg.ToString();
                }

                // The timer stops with the run-failed label first, so the RunStatus copied next
                // and passed to the Controller is the one the dialog leaves after stopping.
                this.runProgressDialog.StopTimer(CoreApp.Infrastructure.Resources.Labels.RunProgress_RunFailed_lbl, false);
                this.RunInformation.Status = this.runProgressDialog.RunStatus;
                this.Controller.UpdateRunInformation(this.RunInformation);

                // Re-enables the page so the user can act again after a rejected run.
                this.IsEnabled = true;

                ////notifying validation and process error after closing the BusyDialog
                if (this.BusyDialogViewModel is ViewModelBase &&
                    (this.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    this.BusyDialogViewModel.Close();
                    this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.RunValidationCompletedMessage));
                }
            }
            else
            {
                // The engine has executed every task of the run: the run is completed.
                this.eventAggregator.GetEvent<RunCompletedEvent>().Publish(null);
            }
        }

        /// <summary>
        /// Stamps each finished task, one with state Completed or progress 100, with a display
        /// time: now plus the summed TaskDuration in milliseconds of the report entries whose Name
        /// equals its LocalizedName. Example: at 10:15:00 with matching entries of 1500 and 2500 ms
        /// the text is 10:15:04 AM; with no match the sum is 0 and the current time is shown.
        /// </summary>
        private void ShowStartTime()
        {
            var dateTime = DateTime.Now;
            var tasks =
                this.runProgressDialog.TaskList.Where(taskTO => (taskTO.State == DraviTec.Common.ObjectModel.DataModel.Monitoring.TaskStatus.Completed ||
                                                                             taskTO.Progress == 100))
                    .ToList();
            foreach (var task in tasks)
            {
                // The loop variable is copied so the lambda below captures this iteration's task.
                var myTask = task;
                // The hh:mm:ss tt pattern with the invariant culture gives a 12-hour clock with AM
                // or PM, independent of the user's culture.
                task.DisplayTime = dateTime.AddMilliseconds(
                    this.taskDetailsForReport.Where(o => o.Name.Equals(myTask.LocalizedName))
                        .Sum(t => t.TaskDuration)).ToString("hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling,",
            Justification = "test")]
        private void SubscribeEvents()
        {
            try
            {
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.E2Error);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.KernelError);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.SystemException);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.FatalError);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.DebugMessage);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.Debug3);
                this.coreEngineMonitoringProxy.Subscribe(MessageClass.Error);

                this.eventAggregator.GetEvent<UnsubscribeEvent>().Subscribe(this.UnSubscribeEvents);
                this.eventAggregator.GetEvent<CoreEngineSynchronousMessageEvent>().Subscribe(this.ShowMessage);
                this.eventAggregator.GetEvent<CoreEngineAsynchronousMessageEvent>().Subscribe(this.ShowStatusMessage);
                // RunCompletedEvent gets two handlers in this method: EnableSaveFile here and
                // OnRunCompleted further down.
                this.eventAggregator.GetEvent<RunCompletedEvent>().Subscribe(this.EnableSaveFile);

                // OnCompleteExecuteRun may itself publish RunCompletedEvent and so reach both
                // RunCompletedEvent handlers.
                this.eventAggregator.GetEvent<ExecuteRunCompletedEvent>().Subscribe(this.OnCompleteExecuteRun);
                this.eventAggregator.GetEvent<ProgressBarEvent>().Subscribe(this.UpdateRuntime);

                this.eventAggregator.GetEvent<RunCompletedEvent>().Subscribe(this.OnRunCompleted);
                this.eventAggregator.GetEvent<LiquidStateChangedEvent>().Subscribe(this.OnLiquidStateChanged);
                this.eventAggregator.GetEvent<LidStateChangedEvent>().Subscribe(this.OnLidStateChanged);
                this.eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Subscribe(this.OnShowCloggingWellDialogCallbackEvent);

                this.eventAggregator.GetEvent<RunFailedEvent>().Subscribe(this.OnRunFailedEvent);

                this.eventAggregator.GetEvent<StepChangedEvent>().Subscribe(this.OnStepChanged);
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch must
                // come first; each connection failure is logged both as an exception and as a
                // user-interface error.
                this.GetLogger().Log(RalsatraLogCategory.Exception, endpointNotFoundException);
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException communicationException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, communicationException);
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException timeoutException)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, timeoutException);
                this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
            }
        }

        /// <summary>
        /// Acts only on a disconnect: shows and logs the warning unless an error dialog is already
        /// active, and closes an active busy dialog in any case.
        /// </summary>
        private void InstrumentStatusUpdate(InstrumentStatusEventArgs args)
        {
            if (args.InstrumentState == InstrumentState.DisConnected)
            {
                var message = new RalsatraMessage(ErrorMessages.MessageKeys.InstrumentDisconnected_wrn);

                if (!(this.errorDialogModel is ViewModelBase) || !(this.errorDialogModel as ViewModelBase).IsActive)
                {
                    this.errorDialogModel.ShowError(message, Labels.ErrorDialog_HeaderName_lbl);
                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserInterface, message);
                    // Only a run still NOT_STARTED is marked failed and announced with a new,
                    // empty RunFailedEventArgs.
                    if (this.Controller.RunStatus == CoreApp.ObjectModel.DataType.RunStatus.NOT_STARTED)
                    {
                        this.isRunFailed = true;
                        if (this.isRunFailed)
                        {
                            this.eventAggregator.GetEvent<RunFailedEvent>().Publish(new RunFailedEventArgs());
                        }
                    }
                }

                if (this.BusyDialogViewModel is ViewModelBase && (this.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    this.BusyDialogViewModel.Close();
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "KM: Behavior is same for all exceptions.")]
        private void OnRemoteStateMonitorTimer(object state)
        {
            try
            {
                if (this.runID != Guid.Empty && this.Controller != null && this.Controller.ExperimentStatus == ExperimentStatus.Running)
                {
                    this.remoteStateMonitorController.SendHeartbeat(this.runID.ToString());
                }
            }
            catch (Exception e)
            {
                this.GetLogger().Log(RalsatraLogCategory.Exception, e);
            }
        }

        /// <summary>
        /// Leaving the step clears the completion flag in both the view model and the shared global
        /// service, matching OnRunCompleted, which sets both.
        /// </summary>
        private void OnStepChanged(EmptyEventArgument argument)
        {
            this.IsRunCompletedVisible = false;
            this.globalVariableService.RunCompleted = false;
        }

        /// <summary>
        /// Copies status, completion time and overall progress from the progress dialog, refreshes
        /// each report entry's Progress from the progress task with the same Name, and fills
        /// RunInformation.TaskList before passing RunInformation to the Controller; notifications
        /// and logging follow.
        /// </summary>
        private void OnRunCompleted(EmptyEventArgument argument)
        {
            this._isRunFinished = true;
            this.IsRunCompletedVisible = true;
            this.globalVariableService.RunCompleted = true;

            this.RunInformation.Status = this.runProgressDialog.RunStatus;
            this.RunInformation.CompletionTime = DateTime.Now;
            this.RunInformation.OverallProgressValue = this.runProgressDialog.OverallProgressValue;
            // Each entry must have a progress task of the same name. FirstOrDefault yields null
            // when none matches, and the chained .Service access then fails.
            this.taskDetailsForReport.ForEach(t1 =>
            {
                t1.Progress =
                    this.runProgressDialog.TaskList.Where(task => task.Name == t1.Name)
                        .FirstOrDefault()
                        .Service.ProgressBarObj.CurrentValue;
            });
            // Clear then AddRange replaces the list contents instead of appending, so a repeated
            // completion does not duplicate entries.
            this.RunInformation.TaskList.Clear();
            this.RunInformation.TaskList.AddRange(this.taskDetailsForReport);

            this.Controller.UpdateRunInformation(this.RunInformation);
            this.SendNotificationsOnRunCompleted();
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.RunCompletedMessage));
            this.isRunEnded = true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = " JD : required for notification exceptions.")]
        private void SendNotificationsOnRunCompleted()
        {
            if (this.Controller.PluginSettings.MailNotificationSettings != null)
            {
                if (this.Controller.PluginSettings.MailNotificationSettings.IsRunCompletedMail)
                {
                    try
                    {
                        Task.Factory.StartNew(() =>
                        {
                            // The mail names the run by the experiment file name without extension
                            // and carries the instrument type name and the completed keyword.
                            this.Container.Resolve<IEmailNotification>().SendMail(
                                    this.globalSettings,
                                    InstrumentType.QIACubeHT.ToString(),
                                    ExperimentStatusForEmail.KeyWordCompleted,
                                    Path.GetFileNameWithoutExtension(this.Controller.ExperimentPath),
                                    Messages.Email_Subject_RunCompleted,
                                    string.Empty);
                        });
                    }
                    catch
                    {
                    }
                }

                if (this.Controller.PluginSettings.MailNotificationSettings.IsRunCompletedSend)
                {
                    // A rooted value such as C:\Settings gives C:\Settings\runcompleted.wav; a
                    // relative value or a missing key, for which IsPathRooted returns false on
                    // null, falls back to the Configuration folder under the current working
                    // directory.
                    var appRoot = ConfigurationManager.AppSettings["Global_Setting_Key"];
                    var soundFilePath = string.Empty;

                    if (Path.IsPathRooted(appRoot))
                    {
                        soundFilePath = Path.Combine(
                            appRoot,
                            "runcompleted.wav");
                    }
                    else
                    {
                        soundFilePath =
                            Path.Combine(
                                Directory.GetCurrentDirectory(),
                                "Configuration",
                                "runcompleted.wav");
                    }

                    try
                    {
                        // The && short-circuits, so the sound is played only when ShowNotification
                        // returns true.
                        Task.Factory.StartNew(() =>
                                this.Controller.ShowNotification(this.Controller.DisplayName, Messages.NotificationsMessageBox_Body_RunCompleted, SystemIcons.Information, null) &&
                                this.Container.Resolve<ISoundNotification>().PlaySound(soundFilePath));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The liquid and lid handlers only forward their event payload to the Controller.
        /// </summary>
        private void OnLiquidStateChanged(LiquidStateChangedEventArgs args)
        {
            this.Controller.UpdateContentState(args.LiquidInformation);
        }

        private void OnLidStateChanged(LidStateChangedEventArgs args)
        {
            this.Controller.UpdateLidState(args.LidException);
        }
    }
}
