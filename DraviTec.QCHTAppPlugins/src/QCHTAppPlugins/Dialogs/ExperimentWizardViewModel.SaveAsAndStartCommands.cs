/*
 * Handles the wizard's Save As flow, menu-driven Save and Save As requests, and the multi-step
 * gate that starts a run. Save As resolves save-dialog view models into fields and attaches a path
 * validation handler to the event aggregator. It then shows the dialog, seeded with either a
 * default path or the most recently saved path. Afterwards it either detaches the handler and
 * closes the run page's busy dialog, or revalidates setup and, for a completed experiment, returns
 * to the setup page. Starting a run checks HEPA settings, disk space, tip count and unsaved
 * changes in that order. It then shows a busy dialog, hands it to the run page, subscribes a
 * save-completed handler and issues SaveCommand, so the run continues only after the save
 * finishes.
 */
namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
    using DraviTec.QCHTAppPlugins.QIACubeHT;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows;
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Presentation.Events;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Events;
    using Ralsatra.ApplicationFramework.Foundation.Composite.Security;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Commands;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Files;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using Ralsatra.ApplicationFramework.Presentation.Utility;
    using DraviTec.CoreApp.CommonDialogs.Dialogs.StartRunConfirmationDialog;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.Infrastructure.Services;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.ObjectModel.Plugin;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateAssignment;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.PlateSelection;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Setup;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable;
    using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.ApplicationSettings;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
    using LogMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;
    using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;

    /// <summary>
    /// Defines properties and methods to manipulate the Experiment Wizard.
    /// It inherits the base class FlexibleWizardViewModelBase
    /// </summary>
    public partial class ExperimentWizardViewModel :
          FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        /// <summary>
        /// Execute method for the Save As command. Shows the SaveFileDialog to allow the user to specify the file path.
        /// </summary>
        /// <param name="arguments">Command argument of type EmptyCommandArgument</param>
        private void OnSaveAsCommandExecute(EmptyCommandArgument arguments)
        {
            // A start entry is logged here and a SaveExperimentCompleted entry at the end, so both
            // are written on every path, including when the user cancels the dialog.
            this.GetLogger().Log(
                    RalsatraLogLevel.Info,
                    RalsatraLogCategory.UserInterface,
                    new RalsatraMessage(LogMessageKeys.SaveAsExperimentStarted));

            // Both view models are stored in fields rather than locals because SaveAsFilePath
            // later casts extendedSaveFileDialogViewModel to read the filter the user picked.
            this.extendedSaveFileDialogViewModel = this.container.Resolve<IExtendedSaveFileDialogViewModel>();
            this.fileOptionsViewModel = this.container.Resolve<IFileOptionsViewModel>();
            // The status is captured before the dialog opens, so the Complete check further down
            // uses the state the user started from even if ExperimentStatus changes while the
            // dialog is open.
            ExperimentStatus experimentStatus = this.ExperimentStatus;
            string defaultPath = this.GetDefaultPath();
            // Clears the selection flag first; only the two calls with true below set it, and each
            // runs only when the dialog returns OK.
            this.UpdateSaveAsFileSelection(false);
          
            // Subscribed before ShowDialog so that path validation events raised while the dialog
            // is open reach ValidateSaveAsExperimentOrTemplate.
            this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(this.ValidateSaveAsExperimentOrTemplate);

            // The null check decides which single dialog is shown, and short-circuiting keeps the
            // other from opening. With no recent path, the default path is used; if the user then
            // cancels, the else-if is false because the path is still null, so no second dialog
            // appears.
            if (this.mostRecentlyUsedService.RecentlySavedExperimentPath == null &&
                this.extendedSaveFileDialogViewModel.ShowDialog(Labels.Save_Dialog, defaultPath, QIACubeHTConstants.FileFilter_ExperimentRun, this.fileOptionsViewModel) == MessageBoxResult.OK)
            {
                this.UpdateSaveAsFileSelection(true);
            }
            else if (this.mostRecentlyUsedService.RecentlySavedExperimentPath != null &&
            this.extendedSaveFileDialogViewModel.ShowDialog(Labels.Save_Dialog, this.mostRecentlyUsedService.RecentlySavedExperimentPath, QIACubeHTConstants.FileFilter_ExperimentRun, this.fileOptionsViewModel) == MessageBoxResult.OK)
            {
                this.UpdateSaveAsFileSelection(true);
            }

            // When Save As is not validated, the validation handler is detached and any active
            // busy dialog on the run page is closed, such as the one StartCommandExecute assigns
            // before it saves.
            if (!this.IsSaveAsValidated())
            {
                this.eventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(this.ValidateSaveAsExperimentOrTemplate);
                // The type test guards the cast, so a null busy dialog or one that is not a
                // ViewModelBase is left untouched.
                if (this.runPage.BusyDialogViewModel is ViewModelBase && (this.runPage.BusyDialogViewModel as ViewModelBase).IsActive)
                {
                    this.runPage.BusyDialogViewModel.Close();
                }
            }
            else
            {
                (this.setupPage as SetupViewModel).CheckValidation();
                // A completed experiment saved under a new name becomes editable again: the step
                // change is published with null, the worktable is cleared, the controller leaves
                // run-page mode, and the wizard moves back to setup.
                if (experimentStatus == ExperimentStatus.Complete)
                {
                    this.eventAggregator.GetEvent<DraviTec.CoreApp.Infrastructure.Events.StepChangedEvent>().Publish(null);
                    this.workTablePage.Worktable = null;
                    this.qIACubeHtController.IsRunPage = false;
                    this.MoveToPage(this.CurrentPage, this.setupPage);
                }
            }

            this.GetLogger().Log(
                   RalsatraLogLevel.Info,
                   RalsatraLogCategory.UserInterface,
                   new RalsatraMessage(LogMessageKeys.SaveExperimentCompleted));
        }

        /// <summary>
        /// Updates the SaveFileDialog FilePath.
        /// </summary>
        private void SaveAsFilePath()
        {
            // Only the template filter triggers the reset; any other filter leaves page and run
            // state as it was.
            if (((FileDialogViewModel)this.extendedSaveFileDialogViewModel).SelectedFilterEntry == QIACubeHTConstants.FileFilter_ExperimentRunTemplate)
            {
                // Every edit page is re-enabled and the validation flags are forced true, so a
                // template saved from a run starts out editable and valid.
                this.setupPage.IsViewEnabled = true;
                this.plateSelectionPage.IsViewEnabled = true;
                this.plateAssignmentPage.IsViewEnabled = true;
                this.workTablePage.IsViewEnabled = true;
                this.isImageValidated = true;
                this.isValidate = true;
                this.qIACubeHtController.IsRunStarted = false;
                this.ExperimentImageState = QIACubeHTIcons.ExperimentInEditMode;

                // to refresh at Run page
                this.runPage.IsInitialized = false;

                // These refreshes run after the flag resets above so they see isValidate and
                // IsRunStarted already updated.
                this.SetupWorktableVisibility();
                this.UpdateArePagesValid();
                this.UpdatePageEnability();

                // calling this method to enable Save and Save As commands which they work with themselves
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// CanExecute method for the Save As Command. The experiment status is checked to determine
        /// whether the command can be executed.
        /// </summary>
        /// <param name="arguments">Command argument of type EmptyCommandArgument</param>
        /// <returns>Returns false if the experiment is running and true otherwise</returns>
        private bool OnSaveAsCommandCanExecute(EmptyCommandArgument arguments)
        {
            // Only a running experiment blocks Save As; a complete one is allowed, which is what
            // the Complete branch in OnSaveAsCommandExecute relies on.
            if (this.ExperimentStatus == ExperimentStatus.Running)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fires the SaveCommand when the Save Requested event is received
        /// </summary>
        /// <param name="arguments">Represents the Save Experiment Event</param>
        private void SaveExperimentFromMenu(SaveExperimentFromMenuEventArgs arguments)
        {
            // Menu requests go through the command so its CanExecute rules also apply; when
            // CanExecute is false the request is dropped without feedback.
            if (this.SaveCommand.CanExecute(null))
            {
                this.SaveCommand.Execute(null);
            }
        }

        /// <summary>
        /// Fires the SaveAsCommand when the Save Requested event is received
        /// </summary>
        /// <param name="arguments">Represents the Save As Experiment Event</param>
        private void SaveAsExperimentTemplateFromMenu(SaveAsExperimentFromMenuEventArgs arguments)
        {
            // Because OnSaveAsCommandCanExecute is false only while running, a Save As menu
            // request is ignored during a run.
            if (this.SaveAsCommand.CanExecute(null))
            {
                this.SaveAsCommand.Execute(null);
            }
        }

        /// <summary>
        /// CanExecute method for the StartRun command. Determines if the command can be executed .
        /// </summary>
        /// <param name="arguments">Command argument of type EmptyCommandArgument</param>
        /// <returns>Returns true if the command can be executed and false otherwise.</returns>
        private bool StartCommandCanExecute(EmptyCommandArgument arguments)
        {
            // All five conditions must hold. For example, valid pages with isValidate true still
            // give false when the status is Complete, and newExperimentFromExisting must be true
            // as well.
            if (this.ArePagesValid
                && this.isValidate
                && this.ExperimentStatus != ExperimentStatus.Complete
                && this.ExperimentStatus != ExperimentStatus.Running
                && this.newExperimentFromExisting)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Execute method for the StartRun command. Navigates to the Run page and starts the run.
        /// </summary>
        /// <param name="arguments">Command argument of type EmptyCommandArgument</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required.")]
        private void StartCommandExecute(EmptyCommandArgument arguments)
        {
            // The wait cursor covers only the HEPA and disk checks; the early returns still
            // dispose it, and the confirmation dialogs later on appear without it.
            using (new WaitCursorBlock())
            {
                // A failed HEPA update, which GetHEPAFilterSetting has already logged, stops the
                // start without any message to the user.
                if (!this.GetHEPAFilterSetting())
                {
                    return;
                }

                this.GetLogger().Log(
                RalsatraLogLevel.Warning,
                RalsatraLogCategory.UserInterface,
                     new RalsatraMessage(MessageKeys.StartRun_CommandExecute));
                // IsDiskFull shows its own information dialog when space is lacking, so this
                // branch only needs to stop.
                if (this.IsDiskFull())
                {
                    return;
                }

                this.GetLogger().Log(
                          RalsatraLogLevel.Info,
                          RalsatraLogCategory.UserInterface,
                   new RalsatraMessage(LogMessageKeys.StartRunMessage));
            }

            // Navigation to the run page happens before the tip and save confirmations, so
            // cancelling either of them leaves the wizard on the run page.
            if (this.runPage.CanActivate)
            {
                this.MoveToPageCommand.Execute(this.runPage);
            }

            // For example, with 90 available and 96 required tips the confirmation appears; with
            // 96 or more available it is skipped.
            if (this.qIACubeHtController.AvailableTips < this.qIACubeHtController.RequiredTips)
            {
                RalsatraMessage qiaMessage = new RalsatraMessage(
                                            MessageKeys.StartRunTip_wrn);

                IStartRunConfirmationDialogViewModel startTipConfirmationDialog = this.Container.Resolve
                                <IStartRunConfirmationDialogViewModel>();
                MessageBoxResult tipStartrunMessageResult
                    = startTipConfirmationDialog.ShowConfirmation(
                        qiaMessage,
                        Labels.Confirmation_lbl);
                this.GetLogger().Log(
                                       RalsatraLogLevel.Info,
                                       RalsatraLogCategory.UserInterface,
                                       qiaMessage);
                this.GetLogger().Log(
                                       RalsatraLogLevel.Info,
                                       RalsatraLogCategory.UserInterface,
                                       new RalsatraMessage(LogMessageKeys.UserSelection_log, tipStartrunMessageResult));
                // Only an explicit Cancel aborts here, and any other result continues. The save
                // prompt below is stricter and proceeds only on OK.
                if (tipStartrunMessageResult == MessageBoxResult.Cancel)
                {
                    return;
                }
            }

            // An unsaved experiment must be saved as part of starting, so the user is asked to
            // confirm that save; any answer other than OK stops the start.
            if (!this.IsSaved)
            {
                RalsatraMessage qiaMessageSave = new RalsatraMessage(MessageKeys.SaveExperiment_wrn);

                IConfirmationDialogViewModel confirmationDialog = this.Container.Resolve<IConfirmationDialogViewModel>();
                MessageBoxResult saveMessageResult = confirmationDialog.ShowConfirmation(qiaMessageSave, Labels.Confirmation_lbl);
                this.GetLogger().Log(
                                      RalsatraLogLevel.Info,
                                      RalsatraLogCategory.UserInterface,
                                      qiaMessageSave);
                this.GetLogger().Log(
                                      RalsatraLogLevel.Info,
                                      RalsatraLogCategory.UserInterface,
                                      new RalsatraMessage(LogMessageKeys.UserSelection_log, saveMessageResult));
                if (saveMessageResult != MessageBoxResult.OK)
                {
                    return;
                }
            }

            // The busy dialog is stored on the run page so that other code, such as the
            // not-validated branch of Save As, can close it later.
            IBusyDialogViewModel busyDialogViewModel = this.Container.Resolve<IBusyDialogViewModel>();
            busyDialogViewModel.Show(Messages.BusyDialog_Caption);
            this.runPage.BusyDialogViewModel = busyDialogViewModel;

            // Subscribes to a save event from the instrument controller page to accomplish saving the experiment
            // later.
            this.eventAggregator.GetEvent<SaveCompletedEvent>().Unsubscribe(this.OnSaveExperimentToFileStartRun);
            // The Unsubscribe just above ensures only one subscription exists even when Start runs
            // repeatedly, so one save completion does not trigger the run handler twice.
            this.eventAggregator.GetEvent<SaveCompletedEvent>().Subscribe(this.OnSaveExperimentToFileStartRun);

            // This method returns once the save is issued; the run itself continues in
            // OnSaveExperimentToFileStartRun when SaveCompletedEvent is published.
            this.SaveCommand.Execute(null);
        }

        /// <summary>
        /// Gets HEPA Setting from SingleStationIsystem
        /// </summary>
        /// <returns>Returns true if the HEPA Setting has been retrieved successfully and false if the HEPA SETTING has not been done</returns>
        private bool GetHEPAFilterSetting()
        {
            // The result starts true and becomes false only in the three catch blocks; any other
            // exception propagates to the caller, although the finally block still runs.
            bool processSucceeded = true;
            IUserSettingService userSettingService = this.container.Resolve<IUserSettingService>();
            ICoreEngineMaintenanceProxy coreEngineMaintenanceProxy = this.container.Resolve<ICoreEngineMaintenanceProxy>();
            try
            {
                InstrumentType instrumentType = InstrumentType.QIACubeHT;
                string userName = this.container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName;
                // Settings are fetched per instrument type and current user name, so each user's
                // HEPA preferences are the ones sent to the maintenance proxy.
                PluginSettings applicationSettings = userSettingService.FetchUserSettings(instrumentType, userName) as PluginSettings;

                // IsLidOpen selects exactly one switch-off mode. When true, the filter turns off
                // at the first lid opening; when false, it turns off after the run. The during-run
                // switch is copied directly.
                UserSettings hepaFilterSettings = new UserSettings()
                {
                    ToOffHEPAFilterAfterRun = !applicationSettings.HEPAFilterSettings.IsLidOpen,
                    ToOffHEPAFilterOnFirstLidOpen = applicationSettings.HEPAFilterSettings.IsLidOpen,
                    ToOnHEPAFilterDuringRun = applicationSettings.HEPAFilterSettings.IsHepaFilterSwitchOn
                };

                coreEngineMaintenanceProxy.FillUserSettings(hepaFilterSettings);
            }
            catch (EndpointNotFoundException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                processSucceeded = false;
            }
            catch (CommunicationException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                processSucceeded = false;
            }
            catch (TimeoutException ex)
            {
                this.GetLogger().Log(RalsatraLogCategory.UserInterface, ex);
                processSucceeded = false;
            }
            finally
            {
                 // The proxy connection is closed whether the call succeeded or hit one of the
                 // caught failures.
                 this.CloseConnection(coreEngineMaintenanceProxy);
            }

            return processSucceeded;
        }

        /// <summary>
        /// Saves the experiment to file.
        /// </summary>
        /// <param name="argument">Represents an empty event argument.</param>
        private void OnSaveRunDetails(EmptyEventArgument argument)
        {
            // Unlike the menu handlers, this runs SaveCommand without checking CanExecute first.
            this.SaveCommand.Execute(null);
        }

        /// <summary>
        /// Method to log audittrail for starting the experiment
        /// </summary>
        private void LogStartRunAuditTrailMsg()
        {
            // The proxy is resolved again on each call and kept in a field. Nothing is written
            // when ExperimentFile is null.
            this.auditTrailRepositoryProxy = this.container.Resolve<IAuditTrailRepositoryProxy>();

            // if a file path has been specified, then prepare the audit trail
            if (this.qIACubeHtController.ExperimentFile != null)
            {
                // get the experiment name
                string expName = this.qIACubeHtController.ExperimentFile.Substring(
                    this.qIACubeHtController.ExperimentFile.LastIndexOf('\\') + 1);

                // make the audit trail message
                RalsatraMessage qiaMessage = new RalsatraMessage(MessageKeys.RunStart_AuditTrail_msg, expName);

                // Update the repositories with the necessary details
                AuditTrailMessage message = new AuditTrailMessage()
                {
                    Context = (int)AuditTrailContext.RunInfo,
                    LogMessage = qiaMessage.ToString(),
                    LogTime = DateTime.Now,
                    MessageId = qiaMessage.MessageId.Id,
                    UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
                };

                // The entry is tagged with the RunInfo context, local time, the message id and the
                // current session's user name.
                this.auditTrailRepositoryProxy.SaveAuditTrailMessage(message);
            }
        }

        /// <summary>
        /// Checks whether the disk is full while accessing
        /// </summary>
        /// <returns>Returns true if there is no space available on the disk</returns>
        private bool IsDiskFull()
        {
            // Returns true only when the service reports no space; the caller treats true as a
            // reason to abort the start.
            bool ret = false;
            // The support package export path is made absolute so that its root can be taken. For
            // example, "D:\Export\Support" gives the root "D:\", and that drive is the one
            // checked.
            string path = Path.GetFullPath(this.GetPath());
            // The service is disposed when the check ends, whether or not the dialog was shown.
            using (var diskspace = this.Container.Resolve<ISupportPackageService>())
               if (!diskspace.IsSpaceAvailable(Path.GetPathRoot(path)))
                {
                    IInformationDialogViewModel informationDialog = this.Container.Resolve<IInformationDialogViewModel>();
                    // The message carries both the drive root and the full path so the user can
                    // see which location lacks space.
                    informationDialog.ShowInformation(new RalsatraMessage(DraviTec.CoreApp.Infrastructure.Resources.Messages.MessageKeys.SupportPackage_DiskFull_msg, Path.GetPathRoot(path), path), DraviTec.CoreApp.Infrastructure.Resources.Labels.Information_lbl);
                    ret = true;
                }

            return ret;
        }

        /// <summary>
        /// Returns the Support Package Export Path
        /// </summary>
        /// <returns>Returns the Support Package Export Path</returns>
        private string GetPath()
        {
            IEnumerable<IPluginModule> corePlugins =
                 this.container.Resolve<IPluginManager>().CorePlugins;
            // The core plugin is found by lowercasing each module name with the current culture
            // and comparing it to the constant; the first match wins.
            IPluginModule corePluginModule = corePlugins.Where(
                        pluginModule => pluginModule.Name.ToLower(
                                    System.Globalization.CultureInfo.CurrentCulture).
                                        Equals(QIACubeHTConstants.CorePluginName)).FirstOrDefault();
            CorePluginKey corePluginKey = corePluginModule.PluginKey as CorePluginKey;

            // A plugin key that is not a CorePluginKey gives null here, and the method then
            // returns an empty string instead of querying the advanced settings service.
            if (corePluginKey != null)
            {
                IAdvancedSettingsService advancedSettingsService = this.container.Resolve<IPluginManager>().Resolve<IAdvancedSettingsService>(corePluginKey);
                return advancedSettingsService.SupportPackageExportPath;
            }

            return string.Empty;
        }
    }
}
