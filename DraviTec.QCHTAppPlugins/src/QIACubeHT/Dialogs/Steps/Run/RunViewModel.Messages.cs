/*
 * Handles core-engine messages for the run page: status messages drive the vacuum flag and the
 * busy dialog, and user-intervention messages drive a modal dialog, optional mail and sound, pause
 * timing and run-control events. On the synchronous path, the instrument's power state is checked
 * over the robot proxy and the progress timer is paused. The dialog is then shown, args.Blocker is
 * signalled, and failure, stop, resume or a one-shot timer resume follows. The timer resume rides
 * on a ProgressBarEvent subscription that removes itself on first delivery. OnPrepare subscribes
 * the UnsubscribeCoreEngineEvent handlers and OnRelease removes them, while initialization
 * completion starts the run and seeds the run information.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;

    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Model;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;

    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using static DraviTec.Common.ObjectModel.Resources.Messages;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.RunProgressDialog;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.CommonDialogs.TransferObject;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;

    using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;

    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Builds the sound file path in three parts. The base folder is the RelativeURIvalue app
        /// setting when it is a rooted path; otherwise it is the current directory plus "Plugins".
        /// Constants.SoundFileName is appended as a folder, then the per-class notification setting
        /// plus ".wav". For example, with the setting "D:\S", a folder name F and a warning setting
        /// W, the result is "D:\S\F\W.wav". A missing setting gives null, which Path.IsPathRooted
        /// treats as not rooted, so the fallback folder is used.
        /// </summary>
        private string RetrieveSelectedSound(MessageClass messageClass)
        {
            string strRelativeURIvalue = ConfigurationManager.AppSettings["RelativeURIvalue"];
            string uriOfScanner;
            if (Path.IsPathRooted(strRelativeURIvalue))
            {
                uriOfScanner = Path.Combine(strRelativeURIvalue, Constants.SoundFileName);
            }
            else
            {
                uriOfScanner = Path.Combine(Directory.GetCurrentDirectory(), "Plugins", Constants.SoundFileName);
            }

            // Any class other than Warning or Error, including User, uses the user notification
            // sound.
            switch (messageClass)
            {
                case MessageClass.User:
                    return Path.Combine(uriOfScanner, Controller.PluginSettings.MailNotificationSettings.SendUserNotification + ".wav");

                case MessageClass.Warning:
                    return Path.Combine(uriOfScanner, Controller.PluginSettings.MailNotificationSettings.SendWarningNotification + ".wav");

                case MessageClass.Error:
                    return Path.Combine(uriOfScanner, Controller.PluginSettings.MailNotificationSettings.SendErrorNotification + ".wav");

                default:
                    return Path.Combine(uriOfScanner, Controller.PluginSettings.MailNotificationSettings.SendUserNotification + ".wav");
            }
        }

        public void ShowStatusMessage(CoreEngineAsynchronousMessageEventArguments args)
        {
            // The vacuum on and off messages only update IsVacuumOn and return early, so they
            // never touch the busy dialog even when they are status messages.
            if (args.Message.Message.MessageId == MessageKeys.VacuumCommand_VaccumON.Id)
            {
                IsVacuumOn = true;
                return;
            }

            if (args.Message.Message.MessageId == MessageKeys.VacuumCommand_VaccumOFF.Id)
            {
                IsVacuumOn = false;
                return;
            }

            if (args.Message.IsStatusMessage)
            {
                // A close request closes the busy dialog only if it is active; if it is inactive,
                // nothing happens.
                if (args.Message.CloseBusyDialog)
                {
                    if ((BusyDialogViewModel as Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress.BusyDialogViewModel).IsActive)
                    {
                        BusyDialogViewModel.Close();
                        return;
                    }
                }
                else
                {
                    // An active busy dialog only gets its caption replaced, so repeated status
                    // messages reuse one dialog instead of opening another.
                    if ((BusyDialogViewModel as Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress.BusyDialogViewModel).IsActive)
                    {
                        (BusyDialogViewModel as Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress.BusyDialogViewModel).CaptionText = args.Message.RalsatraMessage.ToString();
                        return;
                    }
                    else
                    {
                        BusyDialogViewModel.Show(args.Message.RalsatraMessage.ToString());
                    }
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "CN : Required for implementation")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "CN : Required for implementation")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "CN : Required")]
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // Only user-intervention messages get the full handling below; the busy-dialog close
            // at the end applies to every synchronous message.
            if (args.Message.IsUserInterventionMessage)
            {
                // A proxy is resolved for each message and closed in the finally block, whether or
                // not the fetch throws.
                ICoreEngineRobotAccessProxy robotAccessProxy = Container.Resolve<ICoreEngineRobotAccessProxy>();
                try
                {
                    var instrument = robotAccessProxy.FetchConnectedInstrument();
                    // A powering-down instrument marks the run as failed, and after the dialog
                    // that flag wins over any option the user picked.
                    if (instrument.InstrumentState == InstrumentState.PoweringDown)
                    {
                        isRunFailed = true;
                    }
                }
                catch (System.ServiceModel.EndpointNotFoundException endpointNotFoundException)
                {
                    // Each connection failure goes through LogException, which shows an error box
                    // and cancels the run; the message handling then continues with the dialog.
                    LogException(
                        endpointNotFoundException,
                        new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                catch (System.ServiceModel.CommunicationException communicationException)
                {
                    LogException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                catch (TimeoutException communicationException)
                {
                    LogException(communicationException, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                }
                finally
                {
                    CloseConnection(robotAccessProxy);
                }

                // The timer stays paused while the dialog is open; it resumes later through
                // OnProgressBarEvent, which the branch at the end subscribes.
                if (!args.Message.IsRunFinished)
                {
                    runProgressDialog.PauseTimer();
                }

                var runMessageDialog = Container.Resolve<IRunMessageDialogViewModel>();
                // The pause start is taken only for pause messages that offer options; the same
                // test below takes the end, so the recorded span covers the dialog's open time.
                if (args.Message.IsPause && args.Message.AvailableOptions.Count != 0)
                {
                    interruptionStartTime = DateTime.Now;
                }

                try
                {
                    // True for every non-pause message and for pause messages with ShowPausePopup
                    // set; the sound step and the dialog use the same test, so mail, sound and
                    // dialog go together.
                    if ((args.Message.IsPause && args.Message.ShowPausePopup) || !args.Message.IsPause)
                    {
                        if (Controller.PluginSettings.MailNotificationSettings != null && IsSendEmail(args.Message.MessageClass))
                        {
                            // Mail is sent on a background task; this catch covers only starting
                            // the task and the checks before it, not failures inside SendMail.
                            System.Threading.Tasks.Task.Factory.StartNew(() => ExchangeService.SendMail(Controller.PluginSettings.MailNotificationSettings, ConnectedInstrument, args.Message.RalsatraMessage.ToString(), RetrieveSelectedSound(args.Message.MessageClass)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                }

                //// Sound Wav Implementation

                try
                {
                    if ((args.Message.IsPause && args.Message.ShowPausePopup) || !args.Message.IsPause)
                    {
                        if (IsSoundSelected(args.Message.MessageClass))
                        {
                            // Sound playback also runs on a background task, and errors raised
                            // while scheduling it are swallowed.
                            System.Threading.Tasks.Task.Factory.StartNew(() => ReadSoundFile(RetrieveSelectedSound(args.Message.MessageClass)));
                        }
                    }
                }
                catch
                {
                }

                // The branches below read args.Message.SelectedOption after this call returns.
                ShowMessage(args, runMessageDialog);

                if (args.Message.IsPause && args.Message.AvailableOptions.Count != 0)
                {
                    interruptionEndTime = DateTime.Now;
                    // Duration is plain text in the current culture, for example "<start> to
                    // <end>", with both times taken around the dialog.
                    PauseDuringRun pauseDuringRun = new PauseDuringRun
                                                        {
                                                            Duration = interruptionStartTime.ToString(CultureInfo.CurrentCulture)
                                                            + " to " + interruptionEndTime.ToString(CultureInfo.CurrentCulture)
                                                        };
                    Controller.AddPauseDuringRun(pauseDuringRun);
                }

                // The blocker is signalled after the dialog closes and the pause is recorded, but
                // before the stop, resume or failure events are published.
                args.Blocker.Set();
                if (isRunFailed)
                {
                    eventAggregator.GetEvent<RunFailedEvent>().Publish(new RunFailedEventArgs());
                    // A failed run publishes both the failure event and an instrument-state
                    // change, with a null payload for the latter.
                    eventAggregator.GetEvent<ChangeInstrumentStateForSingleExperiment>().Publish(null);
                }
                else if (args.Message.SelectedOption is AvailableOption.StopRunOption)
                {
                    // An active dialog held in checkVacuumViewModel is closed and
                    // disposed before StopRunEvent goes out. isCheckVacuumDialogClosedByStop
                    // is set only in that case.
                    if (checkVacuumViewModel != null && ((IViewModel)checkVacuumViewModel).IsActive)
                    {
                        ((ViewModelBase)checkVacuumViewModel as DialogViewModelBase).Close();
                        // This flag is set only when a stop closes an active vacuum dialog, which
                        // lets other code tell that closure apart from a user closing it.
                        isCheckVacuumDialogClosedByStop = true;
                        ((ViewModelBase)checkVacuumViewModel as DialogViewModelBase).Dispose();
                    }

                    eventAggregator.GetEvent<StopRunEvent>().Publish(new StopRunEventArgs());
                    // isRunEnded is set only on the stop path; the resume and failure branches
                    // leave it unchanged.
                    isRunEnded = true;
                }
                else if (args.Message.SelectedOption is AvailableOption.ResumeOption)
                {
                    eventAggregator.GetEvent<ResumeRunEvent>().Publish(null);
                }
                else if (!args.Message.IsRunFinished)
                {
                    // With no stop or resume chosen and the run still going, the paused timer
                    // restarts on the next progress update.
                    eventAggregator.GetEvent<ProgressBarEvent>().Subscribe(OnProgressBarEvent);
                }

                // Error and user messages are logged at Critical, and all other classes at Debug;
                // the user's selection is always logged at Debug.
                if (args.Message.MessageClass == MessageClass.Error || args.Message.MessageClass == MessageClass.User)
                {
                    GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.UserInterface, args.Message.RalsatraMessage);
                    GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, args.Message.SelectedOption));
                }
                else
                {
                    GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, args.Message.RalsatraMessage);
                    GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, args.Message.SelectedOption));
                }
            }

            // The busy dialog closes after any synchronous message except a warning, including
            // messages that are not user-intervention messages.
            if ((BusyDialogViewModel is ViewModelBase) && (BusyDialogViewModel as ViewModelBase).IsActive && !args.Message.IsWarningMessage)
            {
                BusyDialogViewModel.Close();
            }
        }

        /// <summary>
        /// Shows the dialog under the same condition that gates mail and sound: any non-pause
        /// message, or a pause message that asks for a popup.
        /// </summary>
        private void ShowMessage(CoreEngineSynchronousMessageEventArguments args, IRunMessageDialogViewModel runMessageDialog)
        {
            if ((args.Message.IsPause && args.Message.ShowPausePopup) || !args.Message.IsPause)
            {
                runMessageDialog.ShowDialog(args.Message, runID);
            }
        }

        /// <summary>
        /// Fires once: the handler removes its own subscription, so later progress updates do not
        /// keep resuming the timer.
        /// </summary>
        private void OnProgressBarEvent(ProgressBarEventArguments args)
        {
            runProgressDialog.ResumeTimer();

            // Unsubscribing event for first time
            eventAggregator.GetEvent<ProgressBarEvent>().Unsubscribe(OnProgressBarEvent);
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the calling thread until the user dismisses the error box and
        /// the run is cancelled on the UI thread; only then is the Critical entry logged.
        /// </summary>
        private void LogException(Exception ex, RalsatraMessage ralsatraMessage)
        {
            GetLogger().Log(RalsatraLogCategory.DataAccess, ex);
            Application.Current.Dispatcher.Invoke(
                () =>
                    {
                        MessageBox(
                            ralsatraMessage,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                        Controller.CancelRun();
                    });
            GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.UserInterface, ralsatraMessage);
        }

        /// <inheritdoc />
        protected override void OnDeactivate()
        {
            base.OnDeactivate();
            // Deactivation removes the instrument-status, core-engine-check and deactivation
            // handlers, so a page that is not active stops reacting to them.
            GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.DeactivatedView_log, DisplayName));

            // Unsubscribe Event Aggregator
            eventAggregator.GetEvent<DeactivateRunCheckEvent>().Unsubscribe(OnDeactivateRun);
            eventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Unsubscribe(OnDeactivateWorkTableAndRun);
            eventAggregator.GetEvent<InstrumentStatusEvent>().Unsubscribe(InstrumentStatusUpdate);
            eventAggregator.GetEvent<CoreEngineStatusCheckEvent>().Unsubscribe(CheckCoreEngineServiceAvailable);

            if (RunInformation != null)
            {
                runInformations.PropertyChanged -= RunInformationPropertyChanged;
            }
        }

        /// <inheritdoc />
        protected override void OnPrepare()
        {
            base.OnPrepare();

            // Both the synchronous and asynchronous unsubscribe handlers hang on the same event,
            // so one publish detaches both core-engine subscriptions.
            eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Subscribe(UnSubscribeCoreEngineSynchronousEvent);
            eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Subscribe(UnSubscribeCoreEngineAsynchronousEvent);
        }

        /// <inheritdoc />
        protected override void OnRelease()
        {
            base.OnRelease();

            // This mirrors the two subscriptions made in OnPrepare, so a release removes both
            // handlers.
            eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Unsubscribe(UnSubscribeCoreEngineSynchronousEvent);

            eventAggregator.GetEvent<UnsubscribeCoreEngineEvent>().Unsubscribe(UnSubscribeCoreEngineAsynchronousEvent);
        }

        /// <summary>
        /// Handles OnInitializationCompleted event from ProxyHost.
        /// </summary>
        /// <param name="args">The arguments.</param>
        private void OnInitializationCompletedEvent(EmptyEventArgument args)
        {
            // Display the stating time
            ShowStartTime();

            // Package creation runs on a background task and is not awaited, so the progress
            // dialog starts at once.
            System.Threading.Tasks.Task.Factory.StartNew(() => Controller.CreateOrUpdatePackage());
            runProgressDialog.StartRun();

            EnabledPauseResume = true;
            IsResumeVisible = false;

            RunInformation.StartTime = DateTime.Now;
            // The run information takes the current overall progress value of the progress dialog
            // at start time.
            RunInformation.OverallProgressValue = runProgressDialog.OverallProgressValue;
            // Every entry in taskDetailsForReport needs a task of the same name in TaskList;
            // both are built from the same run tasks. Otherwise FirstOrDefault gives null and the
            // Service access throws.
            taskDetailsForReport.ForEach(
                t1 =>
                    {
                        // Each report task's progress is copied from the progress-dialog task with
                        // the same name.
                        t1.Progress =
                            runProgressDialog.TaskList.Where(
                                t2 => t2.Name == t1.Name)
                                .FirstOrDefault()
                                .Service.ProgressBarObj.CurrentValue;
                    });
            // The report task list replaces the previous contents instead of adding to them, so
            // repeated initialization does not create duplicate entries.
            RunInformation.TaskList.Clear();
            RunInformation.TaskList.AddRange(taskDetailsForReport);
            Controller.UpdateRunInformation(RunInformation);
            // The busy dialog shown during run validation is closed here, and completion is logged
            // only when it was open.
            if ((BusyDialogViewModel is ViewModelBase) && (BusyDialogViewModel as ViewModelBase).IsActive)
            {
                BusyDialogViewModel.Close();
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.UserInterface, new RalsatraMessage(LogMessages.MessageKeys.RunValidationCompletedMessage));
            }
        }
    }
}
