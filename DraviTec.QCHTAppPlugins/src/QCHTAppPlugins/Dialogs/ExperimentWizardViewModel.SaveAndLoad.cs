/*
 * Saves, saves-as (as an experiment or as a template) and loads experiments for the wizard, and
 * reacts to run and instrument events. A save starts when the file dialog publishes
 * ValidateFileDialogSelectedPathEvent. ValidateSaveAsExperimentOrTemplate or
 * ValidateSaveExperiment handles it once, subscribes a handler to SaveExperimentEvent and then
 * asks Experiment to write the file. The result comes back through SaveExperimentEvent, and
 * OnSaveExperimentToFileSystem finishes a save-as and publishes SaveCompletedEvent. Loading
 * decides which pages are enabled from the experiment's status, then refreshes the instrument
 * connection. FilePath, IsSaved, HasUnsavedChanges and ExperimentStatus are shared across these
 * steps.
 */
namespace DraviTec.QCHTAppPlugins.QCHTAppPlugins.Dialogs
{
    using DraviTec.QCHTAppPlugins.QIACubeHT.Icons;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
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
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
    using Ralsatra.ApplicationFramework.Presentation.Events;
    using Ralsatra.ApplicationFramework.Presentation.MVVM;
    using DraviTec.Common.Infrastructure;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.ExperimentHandling;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.Infrastructure.Interfaces;
    using DraviTec.CoreApp.ObjectModel.AuditTrail;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.QCHTCorePlugins.ObjectModel;
    using ErrorKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys;
    using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;

    public partial class ExperimentWizardViewModel : FlexibleWizardViewModelBase, IExperimentWizardViewModel
    {
        /// <summary>
        /// Handles the path picked in the save-as dialog. A template extension saves a template and
        /// writes an audit entry. Any other path resets the experiment to NotStarted and starts a
        /// save whose result arrives later in OnSaveExperimentToFileSystem.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Required.")]
        private void ValidateSaveAsExperimentOrTemplate(ValidateFileDialogSelectedPathEventArgs args)
        {
            try
            {
                // Unsubscribing first makes this a one-shot handler, so the next dialog validation
                // is not routed here; it has already happened if a later step throws.
                this.EventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(this.ValidateSaveAsExperimentOrTemplate);

                // The == comparison is ordinal and case-sensitive, so an extension that differs
                // from the template extension only in letter case takes the experiment branch.
                if (Path.GetExtension(args.Path) == Constants.TemplateExtension)
                {
                    // The template branch leaves FilePath and IsSaved unchanged and subscribes
                    // nothing, so on success this method publishes no SaveCompletedEvent.
                    this.Experiment.SaveAsExperimentTemplate(args.Path, this.ExperimentDescription.Description);
                    this.LogSaveAsTemplate_AuditTrailMsg(args);
                }
                else
                {
                    this.Experiment.UpdateKitConfigurationForSaveAs();
                   
                    // The status is written to the view model, to Data and to Experiment so all
                    // three agree; LoadExperiment, OnExecuteRunValidationError and OnRunCompleted
                    // repeat the same three writes.
                    this.ExperimentStatus = ExperimentStatus.NotStarted;
                    this.Data.ActiveExperimentStatus = this.ExperimentStatus;

                    this.Experiment.ExperimentStatus = this.ExperimentStatus;
                    this.Experiment.ResetIntermediateSupportPackageFilePath();
                    
                    // FilePath still holds the previous path here, because it is replaced only
                    // after the event and the audit message.
                    this.EventAggregator.GetEvent<RunStartedEvent>().Publish(new RunStartedEventArguments { Status = DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus.NotStarted, RunningExperimentName = this.FilePath });
                    this.PublishAuditTrailMessage(args);
                    
                    // FilePath must be set before the save because OnSaveExperimentToFileSystem
                    // accepts a result only when args.Path equals FilePath. The handler is
                    // subscribed before the save call so a result published during that call is
                    // not missed.
                    this.FilePath = args.Path;
                    this.EventAggregator.GetEvent<SaveExperimentEvent>().Subscribe(this.OnSaveExperimentToFileSystem);
                    this.Experiment.SaveExperimentToFileSystem(args.Path, this.ExperimentDescription.Description);
                }

                this.UpdatePageEnability();
            }
            catch (Exception e)
            {
                // Any failure is logged, shown to the user and reported as an unsuccessful
                // SaveCompletedEvent.
                this.GetLogger().Log(RalsatraLogCategory.Application, e);
                // Dropping the subscription stops a late SaveExperimentEvent from being treated as
                // the result of this failed save.
                this.EventAggregator.GetEvent<SaveExperimentEvent>().Unsubscribe(this.OnSaveExperimentToFileSystem);
                this.HandleFileSaveError(new RalsatraMessage(ErrorKeys.Experiment_SaveFailed_msg), Labels.ErrorDialog_HeaderName_lbl);
                this.EventAggregator.GetEvent<SaveCompletedEvent>().Publish(new SaveCompletedEventArgs { IsSaveSuccess = false, Path = this.FilePath });
            }
        }

        /// <summary>
        /// One-shot completion handler for save-as. Success needs both IsSaved and a matching path:
        /// a result for C:\a.exp while FilePath is C:\b.exp is handled as a failure.
        /// </summary>
        private void OnSaveExperimentToFileSystem(SaveExperimentEventArgs args)
        {
            this.EventAggregator.GetEvent<SaveExperimentEvent>().Unsubscribe(this.OnSaveExperimentToFileSystem);

            if (args.IsSaved && args.Path == this.FilePath)
            {
                this.IsSaved = true;
                // FilePath is replaced with the dialog's SelectedPath. That value is what the
                // recent-path record and the SaveCompletedEvent below receive.
                this.FilePath = ((IFileDialogViewModel)this.SelectFileDialog).SelectedPath;

                this.Experiment.SaveExperimentToFileSystemExtended(args.Path);
                this.Experiment.ClearPauseDuringRun();
                this.Experiment.ClearOutputPlateFileName();

                this.HasUnsavedChanges = false;

                // Files under the template list folder are not recorded as recently saved
                // experiments; the prefix test uses current-culture comparison.
                if (!this.FilePath.StartsWith(Constants.TemplateListPath, StringComparison.CurrentCulture))
                {
                    this.RecentExperimentPath.RecentlySavedExperimentPath = this.FilePath;
                }

                if (this.IsSaveAs())
                {
                    this.SaveAsFilePath();
                }

                this.EventAggregator.GetEvent<SaveCompletedEvent>().Publish(new SaveCompletedEventArgs { IsSaveSuccess = true, Path = this.FilePath });
                return;
            }

            // Any failure or path mismatch marks the dialog path invalid. Only the two exception
            // kinds are logged and shown to the user; other failures only publish the unsuccessful
            // SaveCompletedEvent below.
            this.GetValidatablePath().IsPathValid = false;

            if (args.IsXmlSerializationServiceException)
            {
                this.GetLogger().Log(RalsatraLogCategory.System, args.Exception);
                this.HandleFileSaveError(new RalsatraMessage(ErrorKeys.Experiment_SaveFailed_msg), Labels.ErrorDialog_HeaderName_lbl);
            }
            else if (args.IsRalsatraException)
            {
                this.GetLogger().Log(RalsatraLogCategory.System, args.Exception);
                this.HandleFileSaveError(new RalsatraMessage(ErrorKeys.Experiment_SaveFailed_msg), Labels.ErrorDialog_HeaderName_lbl);
            }

            this.EventAggregator.GetEvent<SaveCompletedEvent>().Publish(new SaveCompletedEventArgs { IsSaveSuccess = false, Path = this.FilePath });
        }

        /// <summary>
        /// Writes the audit entry for saving an experiment as a template. Names are the text after
        /// the last backslash: "C:\T\run.tpl" gives "run.tpl". With no backslash, LastIndexOf
        /// returns -1, so +1 gives 0 and the whole string is kept.
        /// </summary>
        private void LogSaveAsTemplate_AuditTrailMsg(ValidateFileDialogSelectedPathEventArgs args)
        {
            // The resolved proxy is stored in the field, and OnRunCompleted later writes through
            // that same field.
            this.auditTrailRepositoryProxy = this.unityContainer.Resolve<IAuditTrailRepositoryProxy>();
            string templateName = args.Path.Substring(args.Path.LastIndexOf('\\') + 1), experimentName;
            if (this.Experiment.ExperimentFile != null)
            {
                // A loaded file's name is preferred; ExperimentName is used only when
                // ExperimentFile is null.
                experimentName = this.Experiment.ExperimentFile.Substring(this.Experiment.ExperimentFile.LastIndexOf('\\') + 1);
            }
            else
            {
                experimentName = this.ExperimentName;
            }

            var ralsatraMessage = new RalsatraMessage(MessageKeys.SaveExpAsTemplate_AuditTrail_msg, experimentName, templateName);

            var auditMessage = new AuditTrailMessage
            {
                Context = 1,
                LogMessage = ralsatraMessage.ToString(),
                LogTime = DateTime.Now,
                MessageId = ralsatraMessage.MessageId.Id,
                UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
            };

            this.auditTrailRepositoryProxy.SaveAuditTrailMessage(auditMessage);
        }

        /// <summary>
        /// Resolves an error dialog from the container on each call and shows the message with the
        /// given caption.
        /// </summary>
        private void HandleFileSaveError(RalsatraMessageBase message, string caption)
        {
            var errorDialogViewModel = this.Container.Resolve<IErrorDialogViewModel>();
            errorDialogViewModel.ShowError(message, caption);
        }

        /// <summary>
        /// Plain Save of an already named experiment. Like save-as it is one-shot and sets FilePath
        /// before subscribing and saving, but it does not reset the status, uses a different result
        /// handler and has no try/catch.
        /// </summary>
        private void ValidateSaveExperiment(ValidateFileDialogSelectedPathEventArgs args)
        {
            this.EventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(this.ValidateSaveExperiment);
            this.PublishAuditTrailMessage(args);
            this.FilePath = args.Path;
            this.EventAggregator.GetEvent<SaveExperimentEvent>().Subscribe(this.OnSaveExperimentToFileSystemSaveCommand);
            this.Experiment.SaveExperimentToFileSystem(args.Path, this.ExperimentDescription.Description);
        }

        /// <summary>
        /// Paused, InProgress or Aborted experiments open with the setup, plate, tablet and result
        /// views disabled, the status set to Resume and miscellaneous editing off. Every other
        /// status opens with those views enabled for editing.
        /// </summary>
        private void LoadExperiment(LoadExperimentEventArgs args)
        {
            this.RunPageViewModel.IsInitialized = false;

            if (args.Experiment.ExperimentStatus == DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus.Paused || args.Experiment.ExperimentStatus == DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus.InProgress || args.Experiment.ExperimentStatus == DraviTec.CoreApp.ObjectModel.Experiments.ExperimentStatus.Aborted)
            {
                this.TabletPageViewModel.IsViewEnabled = false;
                this.ResultPageViewModel.IsViewEnabled = false;
                this.PlateSetupPageViewModel.IsViewEnabled = false;
                this.PageStateUpdated = true;
                this.SampleSetupPageViewModel.IsViewEnabled = false;
                this.ExperimentStatus = ExperimentStatus.Resume;
                this.Data.ActiveExperimentStatus = this.ExperimentStatus;
                this.Experiment.ExperimentStatus = this.ExperimentStatus;

                this.ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;
                this.IsEditExperimentMiscellaneous = false;
            }
            else
            {
                this.TabletPageViewModel.IsViewEnabled = true;
                this.ResultPageViewModel.IsViewEnabled = true;
                this.PlateSetupPageViewModel.IsViewEnabled = true;
                this.SampleSetupPageViewModel.IsViewEnabled = true;
                this.SampleSetupPageViewModel.IsPageEnabled = true;
                this.PageStateUpdated = true;//For editing after loading.
                this.IsEditExperimentMiscellaneous = true;
            }

            // The experiment's Name is overwritten with the file path before
            // Experiment.LoadExperiment receives it.
            args.Experiment.Name = args.FilePath;
            this.Experiment.LoadExperiment(args.Experiment, args.KitName);
            // An empty or whitespace path means the experiment has no file yet. It is marked
            // unsaved and given a default name: the label, a colon, then the year, abbreviated
            // month and day in the current culture.
            if (!string.IsNullOrWhiteSpace(args.FilePath))
            {
                this.IsSaved = true;
                this.FilePath = args.FilePath;
                this.HasUnsavedChanges = false;
            }
            else
            {
                this.IsSaved = false;
                this.ExperimentName = Labels.ExperimentName + ": " + DateTime.Now.ToString("yyyy MMM dd", CultureInfo.CurrentCulture);
                this.HasUnsavedChanges = true;
            }

            // If the fetch throws, InstrumentConnectionStatus keeps its earlier value, so the
            // update below may use a state from an earlier fetch.
            this.GetInstrumentStatus();
            if (this.InstrumentConnectionStatus != null)
            {
                this.InstrumentStatusUpdate(new InstrumentStatusEventArgs(this.InstrumentConnectionStatus.InstrumentState));
            }
        }

        /// <summary>
        /// Fetches the connected instrument into both the view model and Data. Endpoint,
        /// communication and timeout failures are logged as critical with the same prepared
        /// message; other exceptions propagate. The connection is closed in every case.
        /// EndpointNotFoundException derives from CommunicationException, so its catch must come
        /// first.
        /// </summary>
        private void GetInstrumentStatus()
        {
            var message = new RalsatraMessage(ErrorKeys.CoreEngine_Connection_Failed_msg);

            try
            {
                this.InstrumentConnectionStatus = this.RobotAccess.FetchConnectedInstrument();
                this.Data.Instrument = this.InstrumentConnectionStatus;
            }
            catch (EndpointNotFoundException)
            {
                this.GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.Application, message);
            }
            catch (CommunicationException)
            {
                this.GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.Application, message);
            }
            catch (TimeoutException)
            {
                this.GetLogger().Log(RalsatraLogLevel.Critical, RalsatraLogCategory.Application, message);
            }
            finally
            {
                this.CloseConnection(this.RobotAccess);
            }
        }

        /// <summary>
        /// Follows the editable branch of LoadExperiment with no status check. It also differs by
        /// not setting SampleSetup's IsPageEnabled, not renaming the experiment and calling the
        /// template loader.
        /// </summary>
        private void LoadExperimentFromTemplate(LoadExperimentFromTemplateEventArgs args)
        {
            this.RunPageViewModel.IsInitialized = false;

            this.TabletPageViewModel.IsViewEnabled = true;
            this.ResultPageViewModel.IsViewEnabled = true;
            this.PlateSetupPageViewModel.IsViewEnabled = true;
            this.SampleSetupPageViewModel.IsViewEnabled = true;
            this.PageStateUpdated = true;
            this.IsEditExperimentMiscellaneous = true;
            this.Experiment.LoadExperimentFromTemplate(args.Experiment);
            if (!string.IsNullOrWhiteSpace(args.FilePath))
            {
                this.IsSaved = true;
                this.FilePath = args.FilePath;
                this.HasUnsavedChanges = false;
            }
            else
            {
                this.IsSaved = false;
                this.ExperimentName = Labels.ExperimentName + ": " + DateTime.Now.ToString("yyyy MMM dd", CultureInfo.CurrentCulture);
                this.HasUnsavedChanges = true;
            }

            this.GetInstrumentStatus();
            if (this.InstrumentConnectionStatus != null)
            {
                this.InstrumentStatusUpdate(new InstrumentStatusEventArgs(this.InstrumentConnectionStatus.InstrumentState));
            }
        }

        /// <summary>
        /// A validation error before the run starts returns the experiment to Resume with Stop
        /// disabled, then refreshes command states.
        /// </summary>
        private void OnExecuteRunValidationError(EmptyEventArgument argument)
        {
            this.IsStopEnabled = false;
            this.ExperimentStatus = ExperimentStatus.Resume;
            this.Data.ActiveExperimentStatus = this.ExperimentStatus;
            this.Experiment.ExperimentStatus = this.ExperimentStatus;

            this.ReevaluateCommandsCanExecute();
        }

        private void OnRunStarted(RunStartedEventArguments argument)
        {
            this.ReevaluateCommandsCanExecute();
        }
        
        /// <summary>
        /// Page property changes trigger recomputation only while Experiment.IsPageUpdatingRequired
        /// is true, which stops unrelated changes from revalidating every page.
        /// </summary>
        private void PageViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.Experiment.IsPageUpdatingRequired)
            {
                this.UpdateArePagesValid();
                this.UpdatePageEnability();
                this.ReevaluateCommandsCanExecute();
            }
        }

        /// <summary>
        /// Ends a run: stops the run page, drops run subscriptions, sets RUN_COMPLETE everywhere,
        /// saves, refreshes pages and commands, and writes an audit entry.
        /// </summary>
        private void OnRunCompleted(EmptyEventArgument argument)
        {
            this.RunPageViewModel.EnabledPauseResume = false;
            this.Experiment.RunStatus = RunStatus.Completed;
            this.RunPageViewModel.StopRun(DraviTec.CoreApp.Infrastructure.Resources.Labels.RunProgress_RunCompleted_lbl, false, true);

            this.UnSubscribeEventsAfterRun();

            this.IsStopEnabled = false;
            this.ExperimentImageState = QIACubeHTIcons.ExperimentInCompletedMode;
            this.ExperimentStatus = ExperimentStatus.RUN_COMPLETE;
            this.Data.ActiveExperimentStatus = this.ExperimentStatus;
            this.Experiment.ExperimentStatus = this.ExperimentStatus;

            // The save runs after the status is set to RUN_COMPLETE, so it sees the completed
            // state. The audit entry below is written only after the save call.
            this.SaveCommand.Execute(null);
            this.ReevaluateCommandsCanExecute();
            this.PageStateUpdated = true;//For editing after running experiment.
            this.UpdatePageEnability();

            // The file name is taken after the last backslash, as in the template audit entry; the
            // pause and exception summary is appended to the logged text.
            string fileName = this.Experiment.ExperimentFile.Substring(this.Experiment.ExperimentFile.LastIndexOf('\\') + 1);
            var ralsatraMessage = new RalsatraMessage(MessageKeys.RunCompleted_AuditTrail_msg, fileName);

            var auditMessage = new AuditTrailMessage
            {
                Context = 1,
                LogMessage = ralsatraMessage.ToString() + this.Experiment.NumberOfPausesAndExceptions(),
                LogTime = DateTime.Now,
                MessageId = ralsatraMessage.MessageId.Id,
                UserId = this.Container.Resolve<ISessionController>().CurrentSession.CurrentUser.UserName
            };

            // Writes through the proxy stored by LogSaveAsTemplate_AuditTrailMsg.
            this.auditTrailRepositoryProxy.SaveAuditTrailMessage(auditMessage);
        }

        /// <summary>
        /// A lost script runner disables the wizard pages. For a not-started experiment it also
        /// moves off the sample setup or run page to plate setup, and the run page is disabled.
        /// </summary>
        public void InstrumentStatusUpdate(InstrumentStatusEventArgs args)
        {
            if (args.InstrumentState == InstrumentState.NotScriptrunnerConnected)
            {
                this.Data.InstrumentState = InstrumentState.NotScriptrunnerConnected;
                this.IsEnabledWizardPages = false;

                if (this.SampleSetupPageViewModel.IsPageActive && this.ExperimentStatus == ExperimentStatus.NotStarted)
                {
                    this.MoveToPage(this.SampleSetupPageViewModel, this.PlateSetupPageViewModel);
                }
                else if (this.RunPageViewModel.IsPageActive && this.ExperimentStatus == ExperimentStatus.NotStarted)
                {
                    this.MoveToPage(this.RunPageViewModel, this.PlateSetupPageViewModel);
                    this.RunPageViewModel.IsPageEnabled = false;
                }
            }
            else if (((args.InstrumentState == InstrumentState.Processing || args.InstrumentState == InstrumentState.Resuming) && this.FilePath != null && this.FilePath == this.Experiment.CurrentRunningExperimentName)
                || (args.InstrumentState != InstrumentState.Processing && args.InstrumentState != InstrumentState.Resuming))
            {
                this.IsEnabledWizardPages = true;
                this.PageStateUpdated = true;
                this.IsEditExperimentMiscellaneous = true;
            }

            // These refreshes run for every state, including the cases where no branch above
            // matched.
            this.UpdatePageEnability();
            this.UpdateArePagesValid();
            this.ReevaluateCommandsCanExecute();
        }
    }
}
