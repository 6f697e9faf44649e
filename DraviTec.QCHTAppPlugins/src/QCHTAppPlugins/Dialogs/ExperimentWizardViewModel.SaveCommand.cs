/*
 * Runs the wizard's Save command and the event-driven save and start-run flow, and decides when
 * Next is enabled. Save has two branches. An unsaved experiment gets a save-file dialog, and
 * ValidateSaveExperiment listens for path validation. A saved experiment first subscribes
 * OnSaveExperimentToFileSystemSaveCommand to SaveExperimentEvent and then asks the controller to
 * save to FilePath. That handler finishes the save, records the path once review is complete, and
 * publishes SaveCompletedEvent. OnSaveExperimentToFileStartRun consumes that result; on success
 * for FilePath it switches the experiment to Running and starts the run, rolling status back if
 * the core engine endpoint is not found. Each handler unsubscribes itself first, so one
 * subscription serves one save.
 */
#region Using Directives

using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
using System.Linq;
using System.ServiceModel;
using DraviTec.CoreApp.CommonDialogs.Events;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using System;
using System.Windows;
using System.IO;
using System.Linq.Expressions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Microsoft.Practices.Composite.Events;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Experiments;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.CoreApp.Infrastructure.Exceptions;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
using ExperimentStatus = DraviTec.CoreApp.ObjectModel.DataType.ExperimentStatus;
using ExperimentStatusInfrastructure = DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus;

#endregion

namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    /// <summary>
    /// The pages displayed within the experiment wizard for the QIACubeHT application plugin.
    /// </summary>
    public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        /// <summary>
        /// Updates the state of the next button, based on the state of the pages.
        /// </summary>
        /// <param name="arguments">an empty command argument</param>
        /// <returns></returns>
        private bool OnNextCommandCanExecute(EmptyCommandArgument arguments)
        {
            // On the plate assignment page, Next stays disabled unless review is both selected and
            // done by the user, or the experiment icon is in completed mode. Example: review
            // selected but not done, icon in edit mode → returns false.
            if (CurrentPage is PlateAssignmentViewModel)
            {
                if (!_isReviewSelected || !_classReviewDoneByUser)
                {
                    if (ExperimentImageState != QIACubeHTIcons.ExperimentInCompletedMode)
                    {
                        return false;
                    }
                }
            }
            // With the worktable view disabled, a completed experiment may go on and one in edit
            // mode may not. Any other icon state falls through to the checks below.
            if ((CurrentPage is WorkTableViewModel) && _worktableOwl.IsViewEnabled == false && ExperimentImageState == QIACubeHTIcons.ExperimentInCompletedMode)
            {
               
                return true;
            }
            else if ((CurrentPage is WorkTableViewModel) && _worktableOwl.IsViewEnabled == false && ExperimentImageState == QIACubeHTIcons.ExperimentInEditMode)
            {
                
                return false;
            }
            // Until the user has done the review, the worktable page needs a loaded worktable
            // before Next is allowed.
            if (CurrentPage is WorkTableViewModel && _classReviewDoneByUser == false)
            {
                if (_worktableOwl.Worktable == null)
                {
                    return false;
                }
            }
            // Distinct drops duplicate sockets before the last one is read. The Count check runs
            // first, so the index is never taken on an empty list. Next is blocked only when the
            // page is active, the last distinct socket is selected and the page is invalid; any
            // other worktable state returns true.
            if (CurrentPage is WorkTableViewModel)
            {
                var socketsSorted = _worktableOwl.SortedSockets.Distinct().ToList();
                if (_worktableOwl.IsPageActive && _worktableOwl.SortedSockets.Count > 0 && socketsSorted[socketsSorted.Count - 1].IsSelected &&
                    !_worktableOwl.IsPageValid)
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
                // The run page never allows Next; every other page needs to exist, be valid and be
                // enabled.
                if (CurrentPage is RunViewModel)
                {
                    return false;
                }
                else
                {

                    if (CurrentPage != null && CurrentPage.IsPageValid && CurrentPage.IsPageEnabled)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the experiment.
        /// </summary>
        /// <param name="arguments">an empty command argument</param>
        private void OnSaveCommandExecute(EmptyCommandArgument arguments)
        {
            GetLogger().Log(RalsatraLogLevel.Debug,
                      RalsatraLogCategory.UserAction,
                        new RalsatraMessage(LogMessages.MessageKeys.SaveExperimentStarted));

            // An unsaved experiment goes through the save dialog; a saved one is written straight
            // back to FilePath in the else branch.
            if (IsSaved == false)
            {
                // Both view models are kept in fields before SetSaveViewModelProperties runs and
                // before the dialog is shown.
                _saveViewModel = _container.Resolve<IExtendedSaveFileDialogViewModel>();
                _fileOptions = _container.Resolve<IFileOptionsViewModel>();
                var defaultPath = GetDefaultPath();
                SetSaveViewModelProperties(isPathValidationEnabled: false);
                // Subscribed before ShowDialog so that path validations published while the dialog
                // is open reach ValidateSaveExperiment.
                _eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(ValidateSaveExperiment);

                string path = null;
                // The most recently saved path is preferred; only when none is recorded does the
                // dialog open in the default standard directory.
                if (_mostRecentlyUsedService.RecentlySavedExperimentPath == null)
                {
                    path = defaultPath;
                }
                else
                {
                    path = _mostRecentlyUsedService.RecentlySavedExperimentPath;
                }

                // On OK, path validation is switched on. On cancel, both the start-run and the
                // validation handlers are removed, so a cancelled save neither starts a run later
                // nor validates stale paths.
                if (_saveViewModel.ShowDialog(Labels.Save_Dialog, path, SaveFileDialogConstants.ExperimentFileExtension, _fileOptions) ==
                    MessageBoxResult.OK)
                {
                    SetSaveViewModelProperties(isPathValidationEnabled: true);
                }
                else
                {
                    _eventAggregator.GetEvent<SaveCompletedEvent>().Unsubscribe(OnSaveExperimentToFileStartRun);
                    _eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateSaveExperiment);
                }
            }
            else
            {
                try
                {
                    // The handler must be subscribed before SaveExperimentToFileSystem so the
                    // SaveExperimentEvent raised by that save is caught; the handler then removes
                    // itself.
                    _eventAggregator.GetEvent<SaveExperimentEvent>().Subscribe(OnSaveExperimentToFileSystemSaveCommand);
                    _eaController.SaveExperimentToFileSystem(FilePath);
                }
                catch (XmlSerializationServiceException exception)
                {
                    // Only serialization failures are caught here and shown in an error dialog;
                    // any other exception leaves this method.
                    GetLogger().Log(RalsatraLogCategory.ExceptionHandling, exception);

                    var message = new RalsatraMessage(ErrorMessages.MessageKeys.Experiment_SaveFailed_msg);
                    var header = Labels.ErrorDialog_HeaderName_lbl;

                    IErrorDialogViewModel errorDialog = Container.Resolve<IErrorDialogViewModel>();
                    errorDialog.ShowError(message, header);
                }
            }
            // While review is not complete, the validation handler is dropped and any active busy
            // dialog is closed. The cast also filters out busy dialogs that are not a
            // ViewModelBase.
            if (!ReviewCompleted())
            {
                _eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(ValidateSaveExperiment);

                if ((_runViewModel.BusyDialogViewModel as ViewModelBase) != null && (_runViewModel.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    _runViewModel.BusyDialogViewModel.Close(); /*Loader shows before save screen initlaly while saving a new experiment*/
                }
            }

            GetLogger().Log(RalsatraLogLevel.Debug,
                     RalsatraLogCategory.UserAction,
                       new RalsatraMessage(LogMessages.MessageKeys.SaveExperimentCompleted));
        }

        /// <summary>
        /// Implements functionality if save is confirmed for 'start run from that point' option
        /// i.e. SaveExperimentToFileSaveCommand publishes that event
        /// </summary>
        /// <param name="args">Has event args as IsSaveSuccess, Path </param>
        private void OnSaveExperimentToFileStartRun(SaveCompletedEventArgs args)
        {
            // Removed before the result is checked, so this handler reacts to one save result
            // only, whether it succeeded or not.
            _eventAggregator.GetEvent<SaveCompletedEvent>().Unsubscribe(OnSaveExperimentToFileStartRun);

            // A failed save, or a result for a path other than FilePath, starts nothing; only the
            // busy dialog is closed in the else branch.
            if (args.IsSaveSuccess && args.Path == FilePath)
            {
                // Kept so the status can be rolled back if the run cannot start or the experiment
                // turns out not to be saved.
                ExperimentStatus previousStatus = ExperimentStatus;

                LogStartRunAuditTrailMsg();

                //Current experiment status set
                ExperimentStatus = ExperimentStatus.Running;
                // A run starts from a planned and loaded deck: after it completes, the worktable
                // page stays enabled (UpdatePageEnability's RUN_COMPLETE branch).
                DeckSetupFinished = true;
                // Listeners learn of the Running status before the run actually starts. The same
                // status is then copied into the global variable service and the controller.
                _eventAggregator.GetEvent<RunStartedEvent>().Publish(new RunStartedEventArguments
                {
                    Status = ExperimentStatusInfrastructure.Running,
                    RunningExperimentName = FilePath
                });
                EventSubscriptionsOnRun();
                _globalVariableService.ActiveExperimentStatus = ExperimentStatus;
                _eaController.ExperimentStatus = this.ExperimentStatus;
                _eaController.CurrentRunningExperimentName = FilePath;

                // When the experiment is not saved, the status is rolled back and a
                // CompletedWithAWarning status is published in place of starting a run.
                if (IsSaved)
                {
                    // Kept so the icon can be restored if the core engine cannot be reached.
                    var previousImageState = ExperimentImageState;
                    ExperimentImageState = QIACubeHTIcons.ExperimentInRunningMode;
                    IsStopEnabled = true;
                    ReevaluateCommandsCanExecute();
                    ChangeViewEnablilityOnRun();

                    // The controller is told the run has started before the run view model's
                    // StartRun is called.
                    _eaController.RunStarted();

                    try
                    {
                        var currentSession =
                            Container.Resolve<ISessionController>().CurrentSession;

                        // Service users are shown by user name, others by first and last name
                        // joined by a space. Example: first name "Ann", last name "Lee" → "Ann
                        // Lee". UserId always holds the user name. Without a session the user name
                        // is set to "Demo".
                        if (currentSession != null)
                        {
                            if (currentSession.CurrentUser.IsServiceUser)
                            {
                                _runViewModel.RunInformation.UserName =
                                 currentSession.CurrentUser.UserName;
                            }
                            else
                            {
                                _runViewModel.RunInformation.UserName =
                                 currentSession.CurrentUser.FirstName + " " + currentSession.CurrentUser.LastName;
                            }
                            _runViewModel.RunInformation.FirstName =
                               currentSession.CurrentUser.FirstName;
                            _runViewModel.RunInformation.LastName =
                     currentSession.CurrentUser.LastName;
                            _runViewModel.RunInformation.UserId = currentSession.CurrentUser.UserName;
                        }
                        else
                        {
                            _runViewModel.RunInformation.UserName = "Demo";
                        }

                        _runViewModel.StartRun();
                    }
                    catch (EndpointNotFoundException)
                    {
                        // When the core engine endpoint is missing, the status, the controller's
                        // run flag, the icon and the stop button are restored. Commands are
                        // re-evaluated, and CompletedWithAWarning is published so listeners leave
                        // the Running state.
                        var message = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                        GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.UserAction, message);

                        ExperimentStatus = previousStatus;
                        _eaController.ExperimentStatus = this.ExperimentStatus;
                        _eaController.IsRunStarted = false;
                        _globalVariableService.ActiveExperimentStatus = ExperimentStatus;
                        ExperimentImageState = previousImageState;
                        IsStopEnabled = false;
                        ReevaluateCommandsCanExecute();
                        _eventAggregator.GetEvent<RunStartedEvent>().Publish(new RunStartedEventArguments
                        {
                            Status = ExperimentStatusInfrastructure.CompletedWithAWarning,
                            RunningExperimentName = FilePath
                        });
                    }

                }
                else
                {

                    ExperimentStatus = previousStatus;
                    _eaController.ExperimentStatus = this.ExperimentStatus;

                    _globalVariableService.ActiveExperimentStatus = ExperimentStatus;
                    _eaController.CurrentRunningExperimentName = FilePath;
                    _eventAggregator.GetEvent<RunStartedEvent>().Publish(new RunStartedEventArguments
                    {
                        Status = ExperimentStatusInfrastructure.CompletedWithAWarning,
                        RunningExperimentName = FilePath
                    });

                }
                GetLogger().Log(RalsatraLogLevel.Verbose,
                   RalsatraLogCategory.UserAction,
                   new RalsatraMessage(Messages.MessageKeys.StartRun_CommandExecuteComplete));
            }
            else
            {
                // Closes a busy dialog still shown from the save that just failed or did not
                // match.
                if ((_runViewModel.BusyDialogViewModel as ViewModelBase) != null && (_runViewModel.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    _runViewModel.BusyDialogViewModel.Close(); /*Loader shows before save screen initlaly while saving a new experiment*/
                }
            }

        }

        /// <summary>
        /// Implements saving as per selected path, if user click on save button of the given dialog
        /// </summary>
        /// <param name="args">Has event args as LongFileName, Path  </param>
        private void OnSaveExperimentToFileSystemSaveCommand(SaveExperimentEventArgs args)
        {
            // The handler is one-shot: it removes itself whatever the result, and a later save
            // subscribes it again.
            _eventAggregator.GetEvent<SaveExperimentEvent>().Unsubscribe(OnSaveExperimentToFileSystemSaveCommand);

            // Success needs both a saved flag and a path equal to FilePath. Only then does the
            // extended save run and the unsaved-changes flag clear.
            if (args.IsSaved && args.Path == FilePath)
            {
                _eaController.SaveExperimentToFileSystemExtended(args.Path);


                HasUnsavedChanges = false;

                // The path is recorded, and IsSaved set, only once review is complete.
                if (ReviewCompleted())
                {
                    SaveFilePath(args.Path);
                }

                // The success result is what OnSaveExperimentToFileStartRun waits for when a run
                // is to start after saving.
                _eventAggregator.GetEvent<SaveCompletedEvent>().Publish(new SaveCompletedEventArgs()
                {
                    IsSaveSuccess = true,
                    Path = args.Path
                });
            }
            else
            {
                // On failure the open dialog's path is marked invalid when a dialog exists. Only
                // serialization and Ralsatra exceptions raise an error dialog; other failures just
                // publish the failed result.
                if (GetSaveFileDialogViewModel() != null)
                {
                    GetSaveFileDialogViewModel().IsPathValid = false;
                }

                if (args.IsXmlSerializationServiceException)
                {
                    GetLogger().Log(RalsatraLogCategory.ExceptionHandling, args.Exception);
                    HandleFileSaveError(new RalsatraMessage(ErrorMessages.MessageKeys.Experiment_SaveFailed_msg), Labels.ErrorDialog_HeaderName_lbl);
                }
                else if (args.IsRalsatraException)
                {
                    GetLogger().Log(RalsatraLogCategory.ExceptionHandling, args.Exception);
                    HandleFileSaveError(new RalsatraMessage(ErrorMessages.MessageKeys.Experiment_SaveFailed_msg), Labels.ErrorDialog_HeaderName_lbl);
                }

                // The failed result carries FilePath, not args.Path. Because IsSaveSuccess is
                // false, the start-run handler only closes the busy dialog.
                _eventAggregator.GetEvent<SaveCompletedEvent>().Publish(new SaveCompletedEventArgs()
                {
                    IsSaveSuccess = false,
                    Path = this.FilePath
                });
            }
        }

        /// <summary>
        /// Determines get default path
        /// </summary>
        private string GetDefaultPath()
        {
            // Takes the first standard directory flagged as default and uses it only if it exists
            // on disk. Example: the default entry points to a deleted folder → the initial empty
            // value is returned.
            string defaultPath = string.Empty;
            System.Collections.Generic.List<StandardDirectory> StandardDirectories = _eaController.PluginSettings.StandardDirectoryList;
            StandardDirectory defaultDirectory = StandardDirectories.Where(std => std.IsDefault).FirstOrDefault();
            if (defaultDirectory != null && Directory.Exists(defaultDirectory.DirectoryPath))
            {
                defaultPath = defaultDirectory.DirectoryPath;
            }
            return defaultPath;
        }

        /// <summary>
        /// Saves file path
        /// </summary>
        /// <param name="path">The path.</param>
        private void SaveFilePath(string path)
        {
            // Marks the experiment as saved, so the next Save writes straight to this path without
            // the dialog.
            IsSaved = true;
            FilePath = path;

            // The setup view is re-enabled only when the experiment is neither running nor
            // completed with a warning.
            if (ExperimentStatus != ExperimentStatus.Running && ExperimentStatus != ExperimentStatus.CompletedWithAWarning)
            {
                _setup.IsViewEnabled = true;
            }


            // Paths that begin with the startup-experiment label, compared with the current
            // culture, are not stored as the most recent path.
            if (!FilePath.StartsWith(Labels.Mru_StartupExperiment_Lbl, StringComparison.CurrentCulture))
            {
                _mostRecentlyUsedService.RecentlySavedExperimentPath = FilePath;
            }
        }

        /// <summary>
        ///  Determines does save
        /// </summary>
        private bool OnSaveCommandCanExecute(EmptyCommandArgument arguments)
        {
            // Save is available when there is no view yet or the view's model is active.
            if (View == null || View.ViewModel.IsActive)
            {
                return true;
            }
            return false;
        }
    }
}
