/*
 * Responds to clogged-well alerts and progress updates while a run is shown in the run dialog.
 * When a clogging-well callback arrives, the handler pauses the progress timer and unsubscribes
 * itself. It may start an email and a sound in background tasks, then shows the check-vacuum
 * dialog. Once that returns, and the dialog was not closed by stop, it resubscribes, shifts
 * remaining and end times by the time spent, and either records a pause and resumes the timer or
 * publishes a stop. Progress updates mark report tasks as started or completed and push
 * RunInformation to the controller, and the helper switches map a message class to an email status
 * and to its email or sound setting.
 */
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Utility;
#pragma warning disable CA1506 // 
#pragma warning disable IDE0051 // Remove unused private members

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Microsoft.Practices.Composite.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Utility;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using SavePlateEvent = DraviTec.QCHTAppPlugins.QIACubeHT.Events.SavePlateEvent;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.Infrastructure.Utility;
    using DraviTec.CoreApp.ObjectModel;
    using DraviTec.CoreApp.ObjectModel.Settings;
    using InstrumentType = DraviTec.Common.Infrastructure.InstrumentType;
    using Labels = DraviTec.CoreApp.Infrastructure.Resources.Labels;
    using Messages = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
    using DraviTec.QCHTCorePlugins.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using DraviTec.CoreApp.CommonDialogs.Dialogs;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.QCHTCorePlugins.ObjectModel.Settings;
    using Task = DraviTec.Common.ObjectModel.DataModel.Monitoring.Task;
    using System.Diagnostics.CodeAnalysis;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using System.Configuration;

    /// <summary>
    /// ViewModel for Run Dialog
    /// </summary>
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Gets clogging wells callback
        /// Displays the clogging wells dialog
        /// </summary>
        /// <param name="args">Contains the CloggingWellDialogTO which contains the clogged wells and survaryResult</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "BM: required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "BM: required")]
        private void OnShowCloggingWellDialogCallbackEvent(ShowCloggingWellDialogCallbackEventArgs args)
        {
            // Cleared before the dialog opens because it is read after ShowDialog returns; a value
            // left from an earlier callback would otherwise skip the resubscribe and resume steps
            // below.
            this.isCheckVacuumDialogClosedByStop = false;
            // The local startTime feeds RecomputeRemainingTime, while the interruptionStartTime
            // field is used for the pause record written after the dialog.
            var startTime = DateTime.Now;
            interruptionStartTime = DateTime.Now;

            // The timer stays paused for the whole dialog and is resumed only on the non-stop path
            // further down.
            runProgressDialog.PauseTimer();
            // Unsubscribing keeps further callbacks from reaching this handler while the dialog is
            // open; the subscription is restored only if the dialog was not closed by stop.
            eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Unsubscribe(this.OnShowCloggingWellDialogCallbackEvent);

            // The proxy must be assigned before ShowDialog is called on this view model.
            checkVacuumViewModel = this.Container.Resolve<ICheckVacuumViewModel>();
            checkVacuumViewModel.CoreEngineInstrumentConfigurationProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();

            // The output position is fetched before the dialog and passed to ShowDialog with the
            // callback arguments.
            var outputPosition =
            Controller.FetchAssignedOutputPosition();
            try
            {
                // The email is started on a background task, so the dialog opens without waiting
                // for the send, and any exception thrown while starting it is swallowed here.
                if ((Controller.PluginSettings.MailNotificationSettings != null) && Controller.PluginSettings.MailNotificationSettings.IsUserInteractionMail)
                {
                    // The mail carries the user-interaction status, the experiment file name
                    // without its extension, an empty string argument and the clogging message
                    // text.
                    System.Threading.Tasks.Task.Factory.StartNew(() => { this.Container.Resolve<IEmailNotification>().SendMail((GlobalSettings) globalSettings, nameof(InstrumentType.QIACubeHT), MapMessageToExperimentStatusForEmail(MessageClass.UserInteraction), Path.GetFileNameWithoutExtension(Controller.ExperimentPath), string.Empty, Messages.Email_Message_ShowClogging); });
                }
            }
            catch
            {
            }

            try
            {
                // A rooted SoundPath setting is used as the sound folder; otherwise, including
                // when the setting is missing, since IsPathRooted returns false for null, the file
                // is looked up in a Sound folder under the current working directory.
                var path=ConfigurationManager.AppSettings[SoundPath];
                var soundFilePath = string.Empty;
                if (Path.IsPathRooted(path))
                {
                    soundFilePath = Path.Combine(path, FileName);
                }
                else
                {
                    soundFilePath = Path.Combine(Directory.GetCurrentDirectory(), "Sound", FileName);
                }
                // The sound is played only when the user-interaction sound flag is set, on a
                // background task, with the configured repeat setting; failures in this block are
                // swallowed like the email ones.
                if (Controller.PluginSettings.MailNotificationSettings.IsUserInteractionSend)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() => Controller.RunSoundBuzzer(soundFilePath, Controller.PluginSettings.AlertSettings.RepeatSound));
                }
            }
            catch
            {
            }

            // The code below runs once ShowDialog returns and depends on the option chosen in the
            // callback arguments.
            checkVacuumViewModel.ShowDialog(args, outputPosition);

            // When the dialog was closed by stop, the handler stays unsubscribed, the timer stays
            // paused and no times are recomputed.
            if (!this.isCheckVacuumDialogClosedByStop)
            {
                eventAggregator.GetEvent<ShowCloggingWellDialogCallbackEvent>().Subscribe(this.OnShowCloggingWellDialogCallbackEvent);

                // The full time since startTime, covering the dialog, is added back to the
                // remaining time of running tasks.
                RecomputeRemainingTime(startTime);
                //// Restarts run Time
                if (!(args.CloggingWellDialogTO.SelectedOption is StopRunOption))
                {
                    // Start and end are formatted as short times in the current culture, so a
                    // pause from 10:05 to 10:12 is recorded as the two short times joined by " :
                    // ".
                    interruptionEndTime = DateTime.Now;

                    Controller.AddPauseDuringRun(new PauseDuringRun()
                    {
                        Duration = this.interruptionStartTime.ToShortTimeString() + " : " +
                                   this.interruptionEndTime.ToShortTimeString()
                    });
                    // Resuming happens only after the pause is recorded, so the timer skips the
                    // time the dialog was open.
                    runProgressDialog.ResumeTimer();
                }
                else if (args.CloggingWellDialogTO.SelectedOption is StopRunOption)
                {
                    // publish stop user-event
                    eventAggregator.GetEvent<StopRunEvent>().Publish(new StopRunEventArgs());
                }
            }
        }

        /// <summary>
        /// Recompute the remaining time in seconds
        /// </summary>
        /// <param name="startTime">start time of when the method is called</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM: required")]
        private void RecomputeRemainingTime(DateTime startTime)
        {
            // One timestamp is used for both the delay and the end-time projection below, so every
            // task is projected from the same moment.
            var now = DateTime.Now;

            var delayTime = now - startTime;
            // Display Start Time is showed for the very first time after the first task is running.
            var task = runProgressDialog.TaskList.Where(i => i.IsAdded && i.IsRunNecessary)
                .OrderBy(i => i.Subservice.Subprocess.SubprocessPriority).FirstOrDefault();

            // Only the first task flagged for start-time display gets the current time, both in
            // the dialog list and in the report list.
            if (runProgressDialog.TaskList.Where(row => row.ShouldDisplayStartTime).FirstOrDefault() != null)
            {
                runProgressDialog.TaskList.Where(row => row.ShouldDisplayStartTime).FirstOrDefault().DisplayTime =
                    DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture);
                taskDetailsForReport.Where(row => row.ShouldDisplayStartTime).FirstOrDefault().StartTime =
                    DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture);
            }

            var taskRunning = runProgressDialog.TaskList.Where(row => row.TaskStatus == TaskStatus.Running).ToList();
            if (taskRunning.Count > 0)
            {
                // The delay is split evenly across running tasks: a 60 s pause with two running
                // tasks adds 30000 ms to each running, added subtask of each.
                var deltaMillieconds = delayTime.TotalMilliseconds / taskRunning.Count;
                foreach (var taskTo in taskRunning)
                {
                    foreach (var subTask in taskTo.Service.Tasks.Where(i => i.TaskStatus == TaskStatus.Running && i.IsAdded))
                    {
                        subTask.RemainingTime += deltaMillieconds;
                    }
                }
            }

            // For each task without a fixed end time, the projected end is now plus the
            // RemainingTime of every task whose priority is equal or higher; with priorities 1, 2,
            // 3 holding 10000, 20000 and 30000 ms, priority 2 ends 50 s from now.
            foreach (var item in runProgressDialog.TaskList.Where(row => row.IsEndTimeAssigned == false))
            {
                var updatedEndTime =
                    now.AddMilliseconds(runProgressDialog.TaskList.Where(row => row.Service.Subprocess.SubprocessPriority >= item.Service.Subprocess.SubprocessPriority).Sum(row => row.RemainingTime));
                // The projected end is written to the first task that shares the item's priority,
                // so tasks with equal priority show one time.
                runProgressDialog.TaskList.Where(row => row.Service.Subprocess.SubprocessPriority == item.Service.Subprocess.SubprocessPriority).FirstOrDefault().DisplayTime =
                    updatedEndTime.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture);
            }

            // Refreshing the UI
            RunInformation.Status = runProgressDialog.RunStatus;
            // The report list is replaced rather than merged, so it always mirrors
            // taskDetailsForReport.
            RunInformation.TaskList.Clear();
            RunInformation.TaskList.AddRange(taskDetailsForReport);

            // The controller receives the refreshed run information before the save event below is
            // published.
            Controller.UpdateRunInformation(RunInformation);

            var args = new SavePlateEventArgs
            {
                CurrentRunningExperiment = Controller.CurrentRunningExperimentName
            };
            // The save event carries only the name of the experiment that is running now.
            eventAggregator.GetEvent<SavePlateEvent>().Publish(args);
        }

        /// <summary>
        /// updates the remaining time and sets the task to not running or complete
        /// </summary>
        /// <param name="args"> Args contain progress percentage, remaining time, list of tasks</param>
        private void UpdateRuntime(ProgressBarEventArguments args)
        {
            //// Update Task cycle start/end time and its status
            if (args.Tasks.Any(row => row.TaskStatus == TaskStatus.Running))
            {
                // Only the first task in the update is matched, by command name ignoring case, and
                // its StartDate takes the time of this update.
                var task = taskDetailsForReport.FirstOrDefault(row => row.CommandName.Equals(args.Tasks.FirstOrDefault().CommandName, StringComparison.OrdinalIgnoreCase));
                if (task != null)
                {
                    task.StartDate = DateTime.Now;
                    task.TaskStatus = TaskStatus.Running;
                }
            }
            else if (args.Tasks.Any(row => row.TaskStatus == TaskStatus.Cycle))
            {
                // A cycle update closes the matched report task by setting its end date and
                // marking it completed.
                if (taskDetailsForReport.FirstOrDefault(row => row.CommandName.Equals(args.Tasks.FirstOrDefault().CommandName, StringComparison.OrdinalIgnoreCase)) != null)
                {
                    taskDetailsForReport.First(row => row.CommandName.Equals(args.Tasks.FirstOrDefault().CommandName, StringComparison.OrdinalIgnoreCase)).EndDate = DateTime.Now;
                    taskDetailsForReport.First(row => row.CommandName.Equals(args.Tasks.FirstOrDefault().CommandName, StringComparison.OrdinalIgnoreCase)).TaskStatus = TaskStatus.Completed;
                }

                // Completion time is set only when every task in the update is completed; this
                // branch runs only when the list holds at least one cycle task.
                if (args.Tasks.All(row => row.IsCompleted))
                {
                    RunInformation.CompletionTime = DateTime.Now;
                }
            }

            // Refreshing the UI
            RunInformation.Status = runProgressDialog.RunStatus;
            // The same report refresh as in RecomputeRemainingTime runs after every progress
            // update, whichever branch was taken.
            RunInformation.TaskList.Clear();
            RunInformation.TaskList.AddRange(taskDetailsForReport);

            Controller.UpdateRunInformation(RunInformation);

            // Checking if BusyDialog is still open
            if (this.BusyDialogViewModel is ViewModelBase && (this.BusyDialogViewModel as ViewModelBase).IsActive)
            {
                // The busy dialog is closed only when it is a ViewModelBase that is still active;
                // any other instance is left alone.
                this.BusyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Enables save file.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void EnableSaveFile(EmptyEventArgument args)
        {
            // The event argument is not used; the call only enables the page, hides pause and
            // labels the run as completed.
            this.IsEnabled = true;
            this.IsPauseVisible = false;
            runProgressDialog.RunStatus = Labels.RunProgress_RunCompleted_lbl;
        }

        private ExperimentStatusForEmail MapMessageToExperimentStatusForEmail(MessageClass messageClass)
        {
            // Warning maps to successful with warning, error to failed, and user interaction or
            // any other class to user interaction.
            switch (messageClass)
            {
                case MessageClass.UserInteraction:
                    {
                        return ExperimentStatusForEmail.UserInteraction;
                    }

                case MessageClass.Warning:
                    {
                        return ExperimentStatusForEmail.SuccessfulWithWarning;
                    }

                case MessageClass.Error:
                    {
                        return ExperimentStatusForEmail.Failed;
                    }

                default:
                    {
                        return ExperimentStatusForEmail.UserInteraction;
                    }
            }
        }

        private bool IsSendEmail(MessageClass messageClass)
        {
            // Each class reads its own mail flag; classes not listed fall back to the
            // user-interaction mail flag.
            switch (messageClass)
            {
                case MessageClass.UserInteraction:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsUserInteractionMail;
                    }

                case MessageClass.Warning:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsWarningMail;
                    }

                case MessageClass.Error:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsErrorMail;
                    }

                default:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsUserInteractionMail;
                    }
            }
        }

        private bool IsSoundSelected(MessageClass messageClass)
        {
            // The sound flags follow the same pattern, with unknown classes using the
            // user-interaction sound flag.
            switch (messageClass)
            {
                case MessageClass.UserInteraction:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsUserInteractionSend;
                    }

                case MessageClass.Warning:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsWarningSend;
                    }

                case MessageClass.Error:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsErrorSend;
                    }

                default:
                    {
                        return Controller.PluginSettings.MailNotificationSettings.IsUserInteractionSend;
                    }
            }
        }

    }
}
