/*
 * Handles the end of a run and the outside events that change what the wizard may do: a user stop,
 * a core engine going down or coming back, instrument state changes, page activation requests,
 * unsaved-change notices and run completion. Several handlers keep ExperimentStatus,
 * qcht.ExperimentStatus and instrumentService.ActiveExperimentStatus set to the same value. They
 * also change the flags _classReviewDoneByUser, _isReviewSelected, isCoreEngineAvailable and
 * isPageMovedForEngineOutage. These handlers set state first and then call UpdatePageEnability and
 * ReevaluateCommandsCanExecute, so that page enabling and command CanExecute checks read the new
 * values. Where a handler saves, SaveCommand runs last, after the status has become Cancelled.
 */
using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.Infrastructure;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using CoreAppInfraEvents=DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.AuditTrail;
using DraviTec.CoreApp.ObjectModel.DataType;
using QCHTEvents = DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using CoreAppObjectModel = DraviTec.CoreApp.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTCorePlugins.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;

namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    /// <summary>
    /// Represents the view model for Experiment Wizard
    /// </summary>
    public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        #region Prviate Methods

        /// <summary>
        /// Method to Update the Run Information when a Start/Stop Command occurs
        /// </summary>
        private void UpdateRunInformation()
        {
            // Copies the live status and overall progress from the progress view model into the
            // run information object before it is sent to qcht.
            RunStepPage.RunInformation.Status = RunStepPage.RunProgressViewModel.RunStatus;
            RunStepPage.RunInformation.OverallProgressValue = RunStepPage.RunProgressViewModel.OverallProgressValue;

            // Each task name must match the name of a progress task (the engine's task name);
            // FirstOrDefault returns null otherwise, and reading Service from it then throws.
            RunStepPage.TaskList.ForEach(
                t1 =>
                    t1.Progress =
                        RunStepPage.RunProgressViewModel.TaskList.Where(
                            t => t.Name == t1.Name)
                            .FirstOrDefault()
                            .Service.ProgressBarObj.CurrentValue);

            // The list is cleared before the refill, so calling this method more than once
            // replaces the task snapshot instead of adding duplicate entries.
            RunStepPage.RunInformation.TaskList.Clear();
            // Builds one new TaskTO per page task, copying eleven fields, including the Progress
            // value set just above.
            RunStepPage.RunInformation.TaskList.AddRange(
                RunStepPage.TaskList.Select(t => new TaskTO { TaskId = t.TaskId, TaskName = t.TaskName, DisplayName = t.DisplayName, Code = t.Code, CommandName = t.CommandName, IsAdded = t.IsAdded, TaskStatus = t.TaskStatus, RemainingTime = t.RemainingTime, Progress = t.Progress, StartTime = t.StartTime, ShouldDisplayStartTime = t.ShouldDisplayStartTime }));
            // Hands the refreshed run information to qcht. OnCoreEngineNotAvailable calls this
            // method before SaveCommand runs.
            qcht.UpdateRunInformation(
                RunStepPage.RunInformation);
        }

        /// <summary>
        /// Method to disable the pages on successful completion of Run.
        /// </summary>
        private void ChangeViewEnablilityOnRun()
        {
            // Turns off the four setup-side pages (setup, plate selection, plate assignment,
            // worktable); the run page is left as it is.
            RunSetupStepPage.IsViewEnabled = false;
            PlateSelectionStepPage.IsViewEnabled = false;
            PlateAssignmentStepPage.IsViewEnabled = false;
            WorkTableStepPage.IsViewEnabled = false;
        }

        /// <summary>
        /// Method Determines whether a Stop will execute.
        /// </summary>
        /// <param name="arguments">for the RunCommand.</param>
        ///<returns>True if a StopCommand will execute.False- if StopCommand will not execute as it does not meet the required condition</returns>
        private bool StopCommandCanExecute(EmptyCommandArgument arguments)
        {
            // Stop is allowed only while both flags hold, and the argument is ignored.
            // IsStopEnabled is cleared by a confirmed stop, an engine outage and run completion;
            // isCoreEngineAvailable is cleared by an engine outage and by the NotIdle branch of
            // SetupWorktableVisibility.
            if (IsStopEnabled == true && isCoreEngineAvailable)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Unsubscribes the unsubscribe.
        /// </summary>
        /// <param name="args">Argument to indicate close</param>
        private void UnSubscribeEvents(UnsubscribeEventArguments args)
        {
            // The handler removes itself first, so any later publish of UnsubscribeEvent does not
            // cancel and save the experiment again.
            eventAggregator.GetEvent<UnsubscribeEvent>().Unsubscribe(UnSubscribeEvents);
            // Sets Cancelled in all three places before commands are requeried and the save runs,
            // so both see the final status.
            ExperimentStatus = ExperimentStatus.Cancelled;
            qcht.ExperimentStatus = ExperimentStatus;
            instrumentService.ActiveExperimentStatus = ExperimentStatus;
            ReevaluateCommandsCanExecute();
            // Saves with a null argument as the last step, once the cancelled state is in place.
            SaveCommand.Execute(null);
        }

        /// <summary>
        /// Method to stop the Run
        /// </summary>
        /// <param name="arguments">Argument deines the arguments to be passed</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Needed")]
        private void StopCommandExecute(EmptyCommandArgument arguments)
        {
            // Builds the stop-confirmation warning and resolves a confirmation dialog from the
            // container each time Stop is used.
            RalsatraMessage confirmationMessage = new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys.StopRunConfirmation_wrn);
            var popup = Container.Resolve<IConfirmationDialogViewModel>();

            // Blocks until the user answers. Both the warning text and the user's choice are
            // logged at Info level in the User category, whatever the answer is.
            MessageBoxResult result = popup.ShowConfirmation(confirmationMessage, Labels.Confirmation_lbl);
            GetLogger()
                .Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, confirmationMessage);
            GetLogger()
                .Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, result));

            // Only OK goes on; any other result leaves the run untouched apart from the two log
            // entries.
            if (result == MessageBoxResult.OK)
            {
                // An experiment that is already Cancelled, for example after an engine outage or
                // UnSubscribeEvents, gets no second audit entry and no second stop.
                if (ExperimentStatus!=ExperimentStatus.Cancelled)
                {
                    auditTrailRepositoryProxy = container.Resolve<IAuditTrailRepositoryProxy>();
                    // Keeps the text after the last backslash, e.g. "C:\Runs\exp1" gives "exp1".
                    // With no backslash, LastIndexOf returns -1, the start index becomes 0, and
                    // the whole string is kept.
                    string strFileName =
                        qcht.ExperimentFile.Substring(
                            qcht.ExperimentFile.LastIndexOf('\\') + 1);
                    RalsatraMessage experimentStoppedMessage =
                        new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys.RunStopped_AuditTrail_msg,
                            strFileName);
                    // The audit entry is filed under the MultipleRuns context, with local time and
                    // the user name of the current session.
                    var auditTrailMessage = new AuditTrailMessage
                    {
                        Context = (int)AuditTrailContext.MultipleRuns,
                        LogMessage = experimentStoppedMessage.ToString(),
                        LogTime = DateTime.Now,
                        MessageId = experimentStoppedMessage.MessageId.Id,
                        UserId = Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
                    };
                    // The audit entry is written before any run state changes.
                    auditTrailRepositoryProxy.SaveAuditTrailMessage(auditTrailMessage);
                    GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User,
                        new RalsatraMessage(LogMessages.MessageKeys.RunCompletedMessage));
                    // Switches the icon to completed mode and disables Stop, so
                    // StopCommandCanExecute now returns false.
                    ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;
                    IsStopEnabled = false;
                    // Mirrors Cancelled into the instrument service and qcht, and marks the qcht
                    // run as aborted.
                    ExperimentStatus = ExperimentStatus.Cancelled;
                    instrumentService.ActiveExperimentStatus = ExperimentStatus;
                    qcht.ExperimentStatus = ExperimentStatus;
                    qcht.RunStatus = RunStatus.IsAborted;
                    // Tells the run page to stop, showing the run-stopped label and passing the
                    // two flags as given.
                    RunStepPage.StopRun(DraviTec.CoreApp.Infrastructure.Resources.Labels.RunProgress_RunStopped_lbl, true, false);
                    UnSubscribeEventsAfterRun();
                    // Pause/resume is disabled and qcht leaves run-page mode once the run has
                    // stopped.
                    RunStepPage.EnabledPauseResume = false;
                    qcht.IsRunPage = false;
                    // Requery comes after IsStopEnabled is cleared, so the Stop button picks up
                    // the new state.
                    ReevaluateCommandsCanExecute();
                    // The review flag is set before UpdatePageEnability so that the call reads it.
                    _classReviewDoneByUser = true;
                    UpdatePageEnability();
                }
            }

        }

        /// <summary>
        /// This method is used to evaluate weather a command is allowed to execute in 
        /// the current state of the application.
        /// </summary>
        protected override void ReevaluateCommandsCanExecute()
        {
            // Runs the base requery first, then raises CanExecuteChanged on five wizard commands,
            // so bound controls query their CanExecute methods again. Any state change that
            // affects these commands must be followed by a call to this method.
            base.ReevaluateCommandsCanExecute();
            NextCommand.RaiseCanExecuteChanged();
            BackCommand.RaiseCanExecuteChanged();
            StartCommand.RaiseCanExecuteChanged();
            StopCommand.RaiseCanExecuteChanged();
            SaveAsCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Setting visible or not the worktable based on instrument state and selected experiment
        /// </summary>
        private void SetupWorktableVisibility()
        {
            // Case one: the instrument is Idle (so neither Offline nor Throughput) and the
            // experiment is still in edit mode. Both review flags are set and the method returns.
            if (!(instrumentService.InstrumentState.Equals(InstrumentState.Offline)
                || instrumentService.InstrumentState.Equals(InstrumentState.Throughput)) &&
                ExperimentImageState == QIACubeHTIcons.ExperimentInEditMode && instrumentService.InstrumentState == InstrumentState.Idle)
            {
                _classReviewDoneByUser = true;
                _isReviewSelected = true;
                UpdatePageEnability();
                return;
            }
            // Case two: same edit-mode check, but the instrument is NotIdle.
            if (!(instrumentService.InstrumentState.Equals(InstrumentState.Offline)
                 || instrumentService.InstrumentState.Equals(InstrumentState.Throughput)) &&
                 ExperimentImageState == QIACubeHTIcons.ExperimentInEditMode && instrumentService.InstrumentState == InstrumentState.NotIdle)
            {
                // When the worktable or run page is active, the wizard falls back to plate
                // assignment and the worktable is dropped. If neither page is active, the
                // worktable is kept.
                if (WorkTableStepPage.IsPageActive)
                {
                    MoveToPage(CurrentPage, PlateAssignmentStepPage);
                    WorkTableStepPage.Worktable = null;
                }
                else if(RunStepPage.IsPageActive)
                {
                    MoveToPage(CurrentPage, PlateAssignmentStepPage);
                    WorkTableStepPage.Worktable = null;
                }


                // Clears both review flags. Marking the engine unavailable also makes
                // StopCommandCanExecute return false.
                _classReviewDoneByUser = false;
                _isReviewSelected = false;
                isCoreEngineAvailable = false;
                UpdatePageEnability();
                return;
            }
            // Case three: the instrument is Offline while an experiment is InProcess. Only the
            // user-review flag is set; the page and the worktable stay as they are.
            if (instrumentService.InstrumentState.Equals(InstrumentState.Offline) &&
                instrumentService.ActiveExperimentStatus== ExperimentStatus.InProcess)
            {
                _classReviewDoneByUser = true;
                UpdatePageEnability();
                return;
            }
            // Case four: Offline or Throughput. Only a Pending experiment is affected; any other
            // status falls through with no change.
            if (instrumentService.InstrumentState.Equals(InstrumentState.Offline) ||
                instrumentService.InstrumentState.Equals(InstrumentState.Throughput))
            {

                if (instrumentService.ActiveExperimentStatus == ExperimentStatus.Pending)
                {
                    // Moves back only when the worktable page is active, but clears the worktable
                    // and both review flags in every Pending case.
                    if (WorkTableStepPage.IsPageActive)
                    {
                        MoveToPage(CurrentPage, PlateAssignmentStepPage);
                    }
                    WorkTableStepPage.Worktable = null;
                    _isReviewSelected = false;
                    _classReviewDoneByUser = false;
                    UpdatePageEnability();
                }
            }
        }

        /// <summary>
        /// Method to Unsubscribe to the EmptyEventArgument Event RunCompleted.
        /// </summary>
        private void UnsubscribeRunCompletedEvent()
        {
            // Removes the same delegate that SubscribeRunCompletedEvent adds, so the two calls
            // must be used as a pair.
            eventAggregator.GetEvent<RunCompletedEvent>().Unsubscribe(RunCompletedOnTabChange);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Method to handle the event when work table exception occur. 
        /// </summary>
        /// <param name="args">Contains exception on worktable step.</param>
        private void OnWorkTableException(QCHTEvents.DisableNextOnWorktableEventArgs args)
        {
            // The event argument is not read; only the Next command is requeried.
            NextCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Method to handle the event when Core Engine is not available.
        /// </summary>
        /// <param name="args">Contains is Core Engine running for not.</param>
        private void OnCoreEngineNotAvailable(CoreAppInfraEvents.CoreEngineStatusCheckEventArgs args)
        {
            // Engine-down branch: the instrument is forced to NotIdle.
            if (!args.IsCoreEngineRunning)
            {
                instrumentService.InstrumentState = InstrumentState.NotIdle;
                // If a run had started, the status is set to Cancelled and mirrored, the run
                // snapshot is refreshed, and then the save runs, in that order so the save comes
                // after both.
                if (qcht.IsRunStarted)
                {
                    ExperimentStatus = ExperimentStatus.Cancelled;
                    instrumentService.ActiveExperimentStatus = ExperimentStatus;
                    qcht.ExperimentStatus = ExperimentStatus;
                    UpdateRunInformation();
                    SaveCommand.Execute(null);
                }
                // Stop and pause/resume are disabled whether or not a run had started.
                IsStopEnabled = false;
                RunStepPage.EnabledPauseResume = false;
                qcht.IsRunPage = false;
                isCoreEngineAvailable = false;

                // On the plate assignment page, only page enabling is recomputed.
                if (CurrentPage is PlateAssignmentViewModel)
                {
                    UpdatePageEnability();
                }
                if (CurrentPage is WorkTableViewModel)
                {
                    // Page moves happen only for a Pending experiment. A started run has just been
                    // set to Cancelled above, so for it these moves are skipped.
                    // isPageMovedForEngineOutage records that this move came from the outage.
                    if (WorkTableStepPage.IsPageActive && (ExperimentStatus == ExperimentStatus.Pending))
                    {
                        isPageMovedForEngineOutage = true;
                        MoveToPage(WorkTableStepPage, PlateAssignmentStepPage);
                        _classReviewDoneByUser = false;
                        WorkTableStepPage.Worktable = null;
                    }
                }
                else if (CurrentPage is RunViewModel)
                {
                    if (RunStepPage.IsPageActive && ExperimentStatus == ExperimentStatus.Pending)
                    {
                        isPageMovedForEngineOutage = true;
                        MoveToPage(RunStepPage, PlateAssignmentStepPage);
                        WorkTableStepPage.Worktable = null;
                        _classReviewDoneByUser = false;
                    }
                }

                // Requery runs after every flag above is set, so Stop and the navigation commands
                // reflect the outage.
                ReevaluateCommandsCanExecute();
            }
            else
            {
                // Engine-up branch: both Idle and NotIdle mark the engine available, clear the
                // outage-move flag and set the user-review flag. NotIdle is also reset to Idle.
                // For any other instrument state, such as Offline, these flags are left unchanged.
                if (instrumentService.InstrumentState == InstrumentState.Idle)
                {
                    isCoreEngineAvailable = true;
                    isPageMovedForEngineOutage = false;
                    _classReviewDoneByUser = true;
                    UpdatePageEnability();
                }
                else if (instrumentService.InstrumentState == InstrumentState.NotIdle)
                {
                    instrumentService.InstrumentState = InstrumentState.Idle;
                    isCoreEngineAvailable = true;
                    isPageMovedForEngineOutage = false;
                    _classReviewDoneByUser = true;
                    UpdatePageEnability();
                }
                // Review selection is set in every engine-up case, whatever the instrument state.
                _isReviewSelected = true;
            }
        }

        /// <summary>
        /// Method to handle the event when there are unsaved changes.
        /// </summary>
        /// <param name="args">Contains path of the active experiment.</param>
        private void OnUnsavedChangesEvent(QCHTEvents.UnsavedChangesEventArgs args)
        {
            // Only notices for this wizard's own experiment path count. The flag is only ever set
            // to true here, never cleared.
            if (args.FilePath == FilePath)
            {
                HasUnsavedChanges = true;
            }
        }

        /// <summary>
        /// Method to handle the event when ActivateStep event occurred.
        /// </summary>
        /// <param name="args">Contains which step to Activate.</param>
        private void OnActivateStepEvent(QCHTEvents.ActivateStepEventArgs args)
        {
            var pageToActivate = args.WizardPage;
            // A page that is not among this wizard's pages is an error and throws a
            // RalsatraException instead of being ignored.
            if (!Pages.Any(step => step == pageToActivate))
            {
                throw new RalsatraException(
                    new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.TechnicalMessages.MessageKeys.UnknowPageToActivate));
            }
            // All four conditions must hold. An already active page is skipped, so a repeated
            // request does nothing.
            if (pageToActivate.IsPageEnabled &&
                pageToActivate.CanActivate &&
                pageToActivate.UserCanActivate &&
                !pageToActivate.IsActive)
            {
                MoveToPageCommand.Execute(pageToActivate);
            }
        }

        /// <summary>
        /// Method to handle the event when ActivatePlateAssignmentStep event occurred.
        /// </summary>
        /// <param name="args">Contains which step to Activate.</param>
        private void OnActivatePlateAssignmentStep(QCHTEvents.ActivatePlateAssignmentStepEventArgs args)
        {
            // Only acts while the worktable page is the current, active page, and only if plate
            // assignment is both enabled and allowed to activate.
            if (CurrentPage.IsPageActive && CurrentPage == WorkTableStepPage)
            {
                if (PlateAssignmentStepPage.CanActivate && PlateAssignmentStepPage.IsPageEnabled)
                {
                    MoveToPage(CurrentPage, PlateAssignmentStepPage);
                }
            }
        }

        /// <summary>
        /// Method to Subscribe to the EmptyEventArgument Event RunCompleted.
        /// </summary>
        private void SubscribeRunCompletedEvent()
        {
            // Subscribes RunCompletedOnTabChange; pair this with UnsubscribeRunCompletedEvent.
            eventAggregator.GetEvent<RunCompletedEvent>().Subscribe(RunCompletedOnTabChange);
        }

        /// <summary>
        /// This method is used to handle a situation when the run is already done and the user is moving away from the run tab. 
        /// </summary>
        /// <param name="argument">The argument.</param>
        private void RunCompletedOnTabChange(EmptyEventArgument argument)
        {
            // Ignores the argument. It disables Stop and sets both review flags before
            // UpdatePageEnability and the command requery, so both of them see the finished run.
            IsStopEnabled = false;
            _isReviewSelected = true;
            _classReviewDoneByUser = true;
            UpdatePageEnability();
            ReevaluateCommandsCanExecute();
        }

        #endregion
    }

}
