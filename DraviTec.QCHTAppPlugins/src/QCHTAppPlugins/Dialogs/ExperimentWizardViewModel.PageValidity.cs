/*
 * Controls page navigation, page enabling and run-event wiring for a multi-step experiment wizard
 * whose pages are run setup, plate selection, plate assignment, work table and run.
 * UpdatePageEnability passes a validity flag forward so that each page is enabled only while the
 * pages before it are valid, and UpdateArePagesValid combines the validity of all pages into one
 * flag. CanMove handles navigation: after a completed run it may offer the cleaning procedure, and
 * before a run it asks the user to confirm leaving the work table or run page.
 * EventSubscriptionsOnRun and UnSubscribeEventsAfterRun add and remove the run-event handlers on
 * the shared eventAggregator. Several steps record page state in ExperimentContext and then call
 * ReevaluateCommandsCanExecute.
 */
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
using DraviTec.CoreApp.Infrastructure.Events.Service;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using ResourcesErrorMessages = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;

namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using Resources = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;

    public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        /// <summary>
        /// Registers eight handlers on the shared eventAggregator: the run lifecycle events plus
        /// UnsubscribeEvent.
        /// </summary>
        private void EventSubscriptionsOnRun()
        {
            eventAggregator.GetEvent<SaveRunDetailsEvent>().Subscribe(OnSaveRunDetails);
            eventAggregator.GetEvent<RunCompletedEvent>().Subscribe(OnRunCompleted);
            eventAggregator.GetEvent<StopRunEvent>().Subscribe(StopRunOption);
            eventAggregator.GetEvent<ResumeRunEvent>().Subscribe(ResumeRunOption);
            eventAggregator.GetEvent<RunFailedEvent>().Subscribe(OnRunFailedEvent);
            eventAggregator.GetEvent<RunStartedEvent>().Subscribe(OnRunStarted);
            eventAggregator.GetEvent<RunValidationErrorEvent>().Subscribe(OnExecuteRunValidationError);
            eventAggregator.GetEvent<UnsubscribeEvent>().Subscribe(UnSubscribeEvents);
        }

        /// <summary>
        /// Removes seven of the handlers added by EventSubscriptionsOnRun. The UnsubscribeEvent
        /// subscription is not removed here.
        /// </summary>
        private void UnSubscribeEventsAfterRun()
        {
            eventAggregator.GetEvent<SaveRunDetailsEvent>().
                    Unsubscribe(OnSaveRunDetails);
            eventAggregator.GetEvent<RunCompletedEvent>().
                    Unsubscribe(OnRunCompleted);
            eventAggregator.GetEvent<ResumeRunEvent>().
                    Unsubscribe(ResumeRunOption);
            eventAggregator.GetEvent<StopRunEvent>().
                    Unsubscribe(StopRunOption);
            eventAggregator.GetEvent<RunFailedEvent>().
                    Unsubscribe(OnRunFailedEvent);
            eventAggregator.GetEvent<RunStartedEvent>().
                    Unsubscribe(OnRunStarted);
            eventAggregator.GetEvent<RunValidationErrorEvent>().
                    Unsubscribe(OnExecuteRunValidationError);
        }

        /// <summary>
        /// Guard for the back command. It records in ExperimentContext.IsRunPage whether the
        /// current page is the run page, refreshes the command states and always allows the move.
        /// </summary>
        private bool CanMoveToPreviousPageCommand()
        {
            if (CurrentPage is RunViewModel)
            {
                ExperimentContext.IsRunPage = true;
            }
            else
            {
                ExperimentContext.IsRunPage = false;
            }
            ReevaluateCommandsCanExecute();
            return true;
        }

        /// <summary>
        /// Decides whether the wizard may leave CurrentPage for targetPage, in three stages. First,
        /// an optional cleaning prompt after a completed run. Second, a confirmation before leaving
        /// the work table or run page before a run has started. Third, bookkeeping of
        /// ExperimentContext.IsRunPage and notifying that the step changed. Returning false cancels
        /// the navigation. Some branches call MoveToPage themselves before returning true.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "targetPage", Justification = "Required")]
        private bool CanMove(IWizardPageViewModel targetPage)
        {
            if (CurrentPage is RunViewModel && ExperimentStatus == ExperimentStatus.RUN_COMPLETE && RunStepPage.DisplayCleaningConfirmation && RunStepPage.IsRunFinished)
            {
                // The flag is cleared before the dialog opens, so the cleaning prompt appears once
                // per completed run even if the user declines it.
                RunStepPage.DisplayCleaningConfirmation = false;
                RalsatraMessage message = new RalsatraMessage(Resources.MessageKeys.Run_ConfirmCleaningProcedure_msg);
                IConfirmationDialogViewModel confirmationdialog = Container.Resolve<IConfirmationDialogViewModel>();
                var result = (confirmationdialog).ShowConfirmation(message, Labels.Confirmation_lbl);
                if (result == MessageBoxResult.OK)
                {
                    // On OK the environment switch and the cleaning-tab activation are published,
                    // and returning false keeps the wizard on the run page.
                    eventAggregator.GetEvent<SwitchEnvironmentEvent>().Publish(new SwitchEnvironmentArguments(""));
                    eventAggregator.GetEvent<ActivateServiceEnvironmentCleaningTabEvent>().Publish(new ActivateServiceEnvironmentCleaningTabEventArgs(false));
                    return false;
                }
                else
                {
                    // If the user declines cleaning, the wizard moves to the target page and the
                    // checks below still run.
                    MoveToPage(CurrentPage, targetPage);
                }
            }

            // Warns when leaving the enabled work table for any page except run, or when leaving
            // run for any page except work table. This only applies while no run is in progress or
            // complete and no work table undo is pending. Example: on the work table with status
            // NOT_STARTED, going back to plate assignment shows the warning.
            if (((CurrentPage is WorkTableViewModel && targetPage != RunStepPage && (CurrentPage as WorkTableViewModel).IsViewEnabled) ||
                (CurrentPage is RunViewModel && targetPage != WorkTableStepPage)) &&
                ExperimentStatus != ExperimentStatus.RUN_IN_PROGRESS && ExperimentStatus != ExperimentStatus.RUN_COMPLETE && !WorkTableStepPage.IsWorkTableUndo)
            {
                var recomputemessage = new RalsatraMessage(Resources.MessageKeys.WorkTable_Recompute_wrn);
                // Leaving the run page uses the combined work table and run message key instead.
                if (CurrentPage is RunViewModel && targetPage != WorkTableStepPage)
                {
                    recomputemessage = new RalsatraMessage(Resources.MessageKeys.WorkTableAndRun_Recompute_wrn);
                }

                IConfirmationDialogViewModel confirmationdialog = Container.Resolve<IConfirmationDialogViewModel>();
                var result = confirmationdialog.ShowConfirmation(recomputemessage, Labels.Confirmation_lbl);
                // Logs both the warning shown and the user's choice.
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Ux, recomputemessage);
                GetLogger().Log(RalsatraLogLevel.Debug, RalsatraLogCategory.Ux, new RalsatraMessage(LogMessages.MessageKeys.UserSelection_log, result));
                if (result == MessageBoxResult.OK)
                {
                    // IsWorktableInvalid is set before the move. A Cancel result returns false and
                    // leaves the wizard where it is.
                    ExperimentContext.IsWorktableInvalid = true;
                    MoveToPage(CurrentPage, targetPage);
                }
                else
                {
                    return false;
                }
            }

            // IsRunPage is true only for a move from run back to work table.
            // CanMoveToPreviousPageCommand instead looks only at the current page.
            if (CurrentPage is RunViewModel && targetPage == WorkTableStepPage)
            {
                ExperimentContext.IsRunPage = true;
            }
            else
            {
                ExperimentContext.IsRunPage = false;
            }

            // Once the run has finished, either by experiment status or by RunState, every
            // permitted move publishes StepChangedEvent with a null argument.
            if (ExperimentStatus == ExperimentStatus.RUN_COMPLETE || RunState.RunCompleted)
            {
                eventAggregator.GetEvent<StepChangedEvent>().Publish(null);
            }

            ReevaluateCommandsCanExecute();
            return true;
        }

        /// <summary>
        /// Saves the experiment only when the event names the experiment that is currently running.
        /// The SaveExperimentEvent handler is subscribed before the save is started. An XML
        /// serialization failure is logged and shown in an error dialog. Other exceptions are not
        /// caught here.
        /// </summary>
        private void OnSavePlate(SavePlateEventArgs argument)
        {
            try
            {
                if (ExperimentContext.CurrentRunningExperimentName == argument.CurrentRunningExperiment)
                {
                    eventAggregator.GetEvent<SaveExperimentEvent>().Subscribe(OnSaveExperimentToFileSystemSaveCommand);
                    ExperimentContext.SaveExperimentToFileSystem(argument.CurrentRunningExperiment);
                }
            }
            catch (XmlSerializationServiceException xmlSerializationException)
            {
                GetLogger().Log(RalsatraLogCategory.Application, xmlSerializationException);
                RalsatraMessage exceptionMessage = new RalsatraMessage(ResourcesErrorMessages.MessageKeys.Experiment_SaveFailed_msg);
                var header = Labels.ErrorDialog_HeaderName_lbl;
                IErrorDialogViewModel errorDialogViewModel = Container.Resolve<IErrorDialogViewModel>();
                errorDialogViewModel.ShowError(exceptionMessage, header);
            }
        }

        /// <summary>
        /// ArePagesValid becomes true only if every page is valid, and it is also true when Pages
        /// is empty. The loop stops at the first invalid page.
        /// </summary>
        private void UpdateArePagesValid()
        {
            bool result = true;
            foreach (IWizardPageViewModel page in Pages)
            {
                if (!page.IsPageValid)
                {
                    result = false;
                    break;
                }
            }

            ArePagesValid = result;
        }

        /// <summary>
        /// Carries pageValid forward: each page is enabled from the validity of the pages before it
        /// and then validated. Its own validity then feeds the next page. Example: run setup is
        /// valid but plate selection is invalid. Then plate assignment is disabled, pageValid
        /// becomes false, and with status NOT_STARTED both the work table and run pages are
        /// disabled.
        /// </summary>
        private void UpdatePageEnability()
        {
            bool pageValid = RunSetupStepPage.IsPageValid;
            PlateSelectionStepPage.IsPageEnabled = pageValid;
            PlateSelectionStepPage.Validate();
            pageValid = !PlateSelectionStepPage.IsPageValid ? false : pageValid;

            PlateAssignmentStepPage.IsPageEnabled = pageValid;
            PlateAssignmentStepPage.Validate();
            pageValid = !PlateAssignmentStepPage.IsPageValid ? false : pageValid;

            // Before a run, the work table also needs deck setup finished and the eluen cart
            // either finished or skipped. The run page needs EluenCartFinished, so skipping the
            // cart is not enough to enable it. For other statuses, such as a run in progress, the
            // work table and run enabling is left unchanged.
            if (ExperimentStatus == ExperimentStatus.NOT_STARTED)
            {
                WorkTableStepPage.IsPageEnabled = pageValid && DeckSetupFinished && (EluenCartFinished || EluenCartSkipped);
                pageValid = pageValid && WorkTableStepPage.IsPageEnabled;
                WorkTableStepPage.Validate();
                pageValid = pageValid && WorkTableStepPage.IsPageValid;
                RunStepPage.IsPageEnabled = pageValid && (WorkTableStepPage.IsViewEnabled || WorkTableStepPage.IsPageValid) && EluenCartFinished;
                pageValid = !WorkTableStepPage.IsPageValid ? false : pageValid;
                RunStepPage.Validate();
            }

            // After a completed run the eluen cart conditions are dropped. Only deck setup and the
            // earlier pages decide whether the work table and run pages are enabled.
            if (ExperimentStatus == ExperimentStatus.RUN_COMPLETE)
            {
                WorkTableStepPage.IsPageEnabled = pageValid && DeckSetupFinished;
                pageValid = pageValid && WorkTableStepPage.IsPageEnabled;
                WorkTableStepPage.Validate();
                pageValid = pageValid && WorkTableStepPage.IsPageValid;
                RunStepPage.IsPageEnabled = pageValid && (WorkTableStepPage.IsViewEnabled || WorkTableStepPage.IsPageValid);
                pageValid = !WorkTableStepPage.IsPageValid ? false : pageValid;
                RunStepPage.Validate();
            }
        }

        /// <summary>
        /// Resets the lysis flags of every sample in both SampleList and CurrentSampleList.
        /// LastDataTypeSpecificLysisTO is cleared and both realizable flags are set to true.
        /// Samples without a DataTypeSpecificLysisTO are skipped. ToList iterates over a snapshot
        /// of each list, but the SampleTO objects are the same ones, so the changes reach the
        /// original samples.
        /// </summary>
        private void UpdatePlateSelectionTO(EmptyEventArgument args)
        {
            PlateSelectionViewModel vm = PlateSelectionStepPage as PlateSelectionViewModel;
            if (vm.PlateSelectionTO != null)
            {
                if (vm.PlateSelectionTO.SampleList.Count > 0)
                {
                    List<SampleTO> cannotRealizeRelativeVolumeList = vm.PlateSelectionTO.SampleList.ToList();
                    cannotRealizeRelativeVolumeList.ForEach(delegate (SampleTO dstRelativeVolume)
                    {
                        if (dstRelativeVolume.DataTypeSpecificLysisTO != null)
                        {
                            dstRelativeVolume.DataTypeSpecificLysisTO.LastDataTypeSpecificLysisTO = false;
                        }
                    });
                    List<SampleTO> cannotRealizeDstVolumeList = vm.PlateSelectionTO.SampleList.ToList();
                    cannotRealizeDstVolumeList.ForEach(delegate (SampleTO dstVolume)
                    {
                        if (dstVolume.DataTypeSpecificLysisTO != null)
                        {
                            dstVolume.DataTypeSpecificLysisTO.IsRelativeVolumeRealizable = true;
                            dstVolume.DataTypeSpecificLysisTO.IsDstVolumeRealizable = true;
                        }
                    });
                }
                // The same reset is applied to CurrentSampleList. A sample that appears in both
                // lists is reset twice, which gives the same result.
                if (vm.PlateSelectionTO.CurrentSampleList.Count > 0)
                {
                    List<SampleTO> cannotRealizeRelativeVolumeList = vm.PlateSelectionTO.CurrentSampleList.ToList();
                    cannotRealizeRelativeVolumeList.ForEach(delegate (SampleTO dstRelativeVolume)
                    {
                        if (dstRelativeVolume.DataTypeSpecificLysisTO != null)
                        {
                            dstRelativeVolume.DataTypeSpecificLysisTO.LastDataTypeSpecificLysisTO = false;
                        }
                    });
                    List<SampleTO> cannotRealizeDstVolumeList = vm.PlateSelectionTO.CurrentSampleList.ToList();
                    cannotRealizeDstVolumeList.ForEach(delegate (SampleTO dstVolume)
                    {
                        if (dstVolume.DataTypeSpecificLysisTO != null)
                        {
                            dstVolume.DataTypeSpecificLysisTO.IsRelativeVolumeRealizable = true;
                            dstVolume.DataTypeSpecificLysisTO.IsDstVolumeRealizable = true;
                        }
                    });
                }
            }
        }
    }
}
