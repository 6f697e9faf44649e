/*
 * Stops and pauses a run on the engine through RunControlProxy, turns failures of those calls into
 * a logged error and an error dialog, and handles saving the plate file and printing the plate
 * barcode. CreateLocalCommands binds each command to its execute and can-execute pair. StopRun and
 * PauseCommandExecute first change the local run monitor and then call the proxy, so a failed
 * proxy call still leaves the view in its stopped or paused state. Saving a plate is split in two
 * steps: SavePlateCommandExecute opens the save dialog, and SavePlateFile writes the file when the
 * dialog raises its path validation event. SavePlateFile only acts while the
 * isPlateFileSaveRequested flag is set.
 */
using DraviTec.QCHTAppPlugins.QIACubeHT.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using System.Windows;
using Microsoft.Practices.Composite.Presentation.Events;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.DataExchange.Interfaces;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation;
using Ralsatra.ApplicationFramework.Presentation.Commands;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.Events;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreApp.CommonDialogs.TransferObject;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.CoreApp.ObjectModel.Settings;
using DraviTec.CoreApp.ObjectModel.Settings.User;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
using ZXing;
using ReportDataSource = Microsoft.Reporting.WinForms.ReportDataSource;
using ResourcesLabelsPlugin = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Labels;
using ResourcesMessage = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.Run
{
    /// <summary>
    /// Represents the logic behind the view for the run step.
    /// </summary>
    public partial class RunViewModel : FlexiblePageViewModelBase, IRunViewModel
    {
        /// <summary>
        /// Handles WcfException
        /// </summary>
        /// <param name="exeption">The communication exception to handle.</param>
        private void HandleWcfException(Exception exeption)
        {
            // Every failure type passed in produces the same connection-failed message; only the
            // logged exception differs.
            RalsatraMessage commMsg = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
            GetLogger().Log(RalsatraLogCategory.Exception, exeption);

            //close instrument busy dialog if active
            if (BusyDialogViewModel is ViewModelBase && ((ViewModelBase)BusyDialogViewModel).IsActive)
            {
                // The busy dialog is closed first so the error dialog below is not hidden behind
                // it.
                this.BusyDialogViewModel.Close();
            }
            // A new error dialog view model is resolved from the container on each call, instead
            // of using the ErrorDialogViewModel property that StopRun uses.
            IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
            // This reads the busy dialog's state after the close attempt above, so the error is
            // shown only once the busy dialog reports itself inactive.
            if (errorDialog is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
            {
                errorDialog.ShowError(commMsg, ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl);
            }
            // The message is logged at Error level whether or not the dialog was shown.
            GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, commMsg);
        }

        /// <summary>
        /// Stops the run.
        /// </summary>
        /// <param name="message">The custom message for stop.</param>
        /// <param name="callCoreEngine">A value indicating whether CoreEngine should be called to stop the run.</param>
        /// <param name="runCompleted">true if run completed normally, otherwise false</param>
        public void StopRun(string message, bool callCoreEngine, bool runCompleted)
        {
            // The outer handlers catch failures from the monitor, the controller update or the
            // task copy. The inner handlers cover only the proxy call, so the UI reset below still
            // runs if stopping on the engine fails.
            try
            {
                // The local monitor timer is stopped before the engine is asked to stop, so the
                // monitor no longer advances even if the proxy call throws.
                this.runMonitor.StopTimer(message, runCompleted);

                // When false, only local state is updated. This is used when the engine already
                // knows the run has ended.
                if (callCoreEngine)
                {
                    try
                    {
                        RunControlProxy.StopRun();
                    }
                    catch (EndpointNotFoundException endpointNotFoundException)
                    {
                        HandleWcfException(endpointNotFoundException);
                    }
                    catch (CommunicationException communicationException)
                    {
                        HandleWcfException(communicationException);
                    }
                    catch (TimeoutException timeOutException)
                    {
                        HandleWcfException(timeOutException);
                    }
                }

                // Pause and resume are disabled and the view goes back to showing Pause, so a
                // stopped run cannot be paused or resumed.
                this.EnabledPauseResume = false;
                this.IsPauseVisible = true;
                this.IsResumeVisible = false;
                this.IsEnabled = true;
                // Status and overall progress are taken from the monitor after its timer has
                // stopped, so they are the final values.
                this.RunInformation.Status = this.runMonitor.RunStatus;
                this.RunInformation.CompletionTime = DateTime.Now;
                this.RunInformation.OverallProgressValue = this.runMonitor.OverallProgressValue;
                // For each local task, progress is copied from the monitor task with the same
                // Code. FirstOrDefault returns null when there is no match, so every local task's
                // Code must exist in the monitor's task list.
                this.taskList.ForEach(t1 => t1.Progress = this.runMonitor.TaskList.Where(t2 => t2.Code == t1.Code).FirstOrDefault().Service.ProgressBarObj.CurrentValue);
                // The list is cleared before it is refilled, so calling StopRun again does not
                // duplicate entries.
                this.RunInformation.TaskList.Clear();
                // New TaskTO objects are built, so RunInformation does not share task instances
                // with taskList.
                this.RunInformation.TaskList.AddRange(this.taskList.Select(t => new TaskTO { TaskId = t.TaskId, TaskName = t.TaskName, DisplayName = t.DisplayName, Code = t.Code, CommandName = t.CommandName, IsAdded = t.IsAdded, TaskStatus = t.TaskStatus, RemainingTime = t.RemainingTime, Progress = t.Progress, StartTime = t.StartTime, ShouldDisplayStartTime = t.ShouldDisplayStartTime }));
                // The controller receives the finished snapshot only after every field above is
                // set.
                this.Controller.UpdateRunInformation(this.RunInformation);
                // The flag is set last, so it stays false if any earlier step throws.
                this.isRunStopped = true;
            }
            catch (EndpointNotFoundException endpointNotFoundException)
            {
                RalsatraMessage commMsg = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                GetLogger().Log(RalsatraLogCategory.Exception, endpointNotFoundException);

                // The error dialog is shown only when the busy dialog is not active. The message
                // is logged either way.
                if (this.BusyDialogViewModel is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
                {
                    this.ErrorDialogViewModel.ShowError(commMsg, ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl);
                }
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, commMsg);
            }
            catch (CommunicationException commException)
            {
                RalsatraMessage commMsg = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                GetLogger().Log(RalsatraLogCategory.Exception, commException);

                if (this.BusyDialogViewModel is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
                {
                    this.ErrorDialogViewModel.ShowError(commMsg, ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl);
                }
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, commMsg);
            }
            catch (TimeoutException timeOutException)
            {
                RalsatraMessage commMsg = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                GetLogger().Log(RalsatraLogCategory.Exception, timeOutException);

                if (this.BusyDialogViewModel is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
                {
                    this.ErrorDialogViewModel.ShowError(commMsg, ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl);
                }
                GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, commMsg);
            }
        }


        /// <summary>
        /// Creates all local commands
        /// </summary>
        private void CreateLocalCommands()
        {
            // Each command is bound to this view model together with its execute and can-execute
            // pair. They must be created before the view binds to them.
            this.PauseCommand = new RalsatraCommand(this, this.PauseCommandExecute, this.PauseCommandCanExecute);
            this.ResumeCommand = new RalsatraCommand(this, this.ResumeCommandExecute, this.ResumeCommandCanExecute);
            this.CreateReportCommand = new RalsatraCommand(this, this.CreateReportCommandExecute, this.CreateReportCommandCanExecute);
            this.PrintBarcodeCommand = new RalsatraCommand(this, this.PrintBarcodeCommandExecute, this.PrintBarcodeCommandCanExecute);
            this.SavePlateCommand = new RalsatraCommand(this, this.SavePlateCommandExecute, this.SavePlateCommandCanExecute);
        }

        private void SavePlateCommandExecute(EmptyCommandArgument args)
        {
            // Stays empty when neither origin nor standard directory saving is configured, so the
            // dialog opens with no default path.
            string defaultPath = String.Empty;
            IExtendedSaveFileDialogViewModel extendedSaveFileDialogViewModel = this.unityContainer.Resolve<IExtendedSaveFileDialogViewModel>();
            IFileOptionsViewModel fileOptionsViewModel = this.unityContainer.Resolve<IFileOptionsViewModel>();
            // Saving to the origin directory takes precedence over the standard directory when
            // both settings are on.
            if (this.Controller.PluginSettings.ReportSettings.IsSampleSaveToOriginDirectory)
            {
                string directoryPath = Path.GetDirectoryName(this.Controller.ExperimentFile);
                // For a UNC origin, the dialog's UNC tab is preselected with that folder, and the
                // ordinary default path falls back to the standard plate directory. The prefix
                // check uses current-culture comparison.
                if (directoryPath.StartsWith(DraviTec.CoreApp.Infrastructure.Protocol.ProtocolLoadManager.UNCPrefix, StringComparison.CurrentCulture))
                {
                    extendedSaveFileDialogViewModel.IsUncTabSelected = true;
                    extendedSaveFileDialogViewModel.EnteredUncPath = directoryPath;
                    defaultPath = this.GetDefaultPlateFilePath();
                }
                else
                {
                    defaultPath = directoryPath;
                }
            }
            else if (this.Controller.PluginSettings.ReportSettings.IsSampleSaveToStandardDirectory)
            {
                defaultPath = this.GetDefaultPlateFilePath();
            }

            // The flag and the subscription cover only the time ShowDialog runs. SavePlateFile
            // checks the flag, so validation events raised outside this window write nothing.
            this.isPlateFileSaveRequested = true;
            this.FileDialogEventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Subscribe(this.SavePlateFile);
            // The ".rck" argument is passed to the dialog together with the file options view
            // model.
            if (MessageBoxResult.OK == extendedSaveFileDialogViewModel.ShowDialog(ResourcesLabelsPlugin.SavePlate_Dialog, defaultPath, ".rck", fileOptionsViewModel))
            {
                // Only an OK result stores the chosen path. Cancel leaves DiscoveredReagentKit
                // unchanged.
                this.DiscoveredReagentKit = extendedSaveFileDialogViewModel.SelectedPath;
            }

            this.isPlateFileSaveRequested = false;
            // The handler is unsubscribed after the dialog closes, so later file dialogs sharing
            // this aggregator do not trigger a plate save.
            this.FileDialogEventAggregator.GetEvent<ValidateFileDialogSelectedPathEvent>().Unsubscribe(this.SavePlateFile);
        }

        private string GetDefaultPlateFilePath()
        {
            string retVal;
            string path = string.Empty;
            var standardDirectoryList = this.Controller.PluginSettings.StandardDirectoryList;
            // The entry must be named exactly "Export Plate" (case-sensitive) and its folder must
            // exist on disk; otherwise the application setting below is used.
            var directory = standardDirectoryList.Where(sd => "Export Plate".Equals(sd.Name)).FirstOrDefault();
            if (directory != null && Directory.Exists(directory.DirectoryPath))
            {
                path = directory.DirectoryPath;
                return path;
            }

            // A rooted setting is used as it is. A relative one is resolved against the process
            // working directory; for example "Exports" with working directory C:\App gives
            // C:\App\Exports.
            retVal = ConfigurationManager.AppSettings[StandardDirectoryTransferObject.DefaultDirectoryKey];
            if (Path.IsPathRooted(retVal))
            {
                path = Path.Combine(retVal);
            }
            else
            {
                path = Path.Combine(Directory.GetCurrentDirectory(), retVal);
            }

            return path;
        }


        /// <summary>
        /// Invoked through the validation event while the save dialog is open, using the path it
        /// chose.
        /// </summary>
        private void SavePlateFile(ValidateFileDialogSelectedPathEventArgs args)
        {
            if (this.isPlateFileSaveRequested)
            {
                List<RalsatraMessageBase> ralsatraWarningMessages = new List<RalsatraMessageBase>();
                List<RalsatraMessageBase> exceptionMessages = new List<RalsatraMessageBase>();
                CompositeRalsatraMessage messageContainer = new CompositeRalsatraMessage();
                CompositeRalsatraMessage executionErrorContent = new CompositeRalsatraMessage();

                // The plate content is built by the controller from the popup data model, the
                // chosen path and the comment.
                PlateFile plateFile = this.Controller.OutputPlateFileDetails(this.popupDataModel, args.Path, this.AcrobatFileData.Comment);

                //export plate file xml file format and its xsl transform if xslt file path is configured.
                var xsltFilePath = this.Controller.PluginSettings.ReportSettings.XsltTFilePath;
                // An existing XSLT file switches to the transform save. An unset or missing path
                // writes the plain plate file and logs the missing XSLT at Error level.
                if (File.Exists(xsltFilePath))
                {
                    var xslText = File.ReadAllText(xsltFilePath);
                    // The transform output sits beside the plate file with the same base name; for
                    // example D:\out\plate1.rck also produces D:\out\plate1.xbad.
                    var xslOutputFileName = Path.Combine(Path.GetDirectoryName(args.Path), Path.GetFileNameWithoutExtension(args.Path) + ".xbad");
                    // The service reports problems by appending to the two lists passed in; they
                    // are reported after the save call.
                    this.Container.Resolve<IRackFileService>().SavePlateFileXslTransform(plateFile, args.Path, xslText, xslOutputFileName, ralsatraWarningMessages, exceptionMessages);
                }
                else
                {
                    this.Container.Resolve<IRackFileService>().SavePlateFile(plateFile, args.Path, ralsatraWarningMessages, exceptionMessages);
                    var xsltMessage = new RalsatraMessage(ErrorMessages.MessageKeys.XsltFileNotFound_msg, xsltFilePath);
                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, xsltMessage);
                }

                // All exception messages are merged into one composite message, logged once and
                // shown in one error dialog.
                if (exceptionMessages.Count > 0)
                {
                    IErrorDialogViewModel exceptionViewModel = this.Container.Resolve<IErrorDialogViewModel>();

                    foreach (RalsatraMessageBase ralsatraMessage in exceptionMessages)
                    {
                        executionErrorContent.AppendMessage(ralsatraMessage);
                    }

                    this.GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, executionErrorContent);

                    // The error dialog is skipped while the busy dialog is active. The log entry
                    // above is written regardless.
                    if (exceptionViewModel is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
                    {
                        exceptionViewModel.ShowError(executionErrorContent, ResourcesMessage.Error);
                    }
                }

                // Warnings are logged at Warning level and always shown in an information dialog,
                // even after errors were shown.
                if (ralsatraWarningMessages.Count > 0)
                {
                    IInformationDialogViewModel warningInformation = this.Container.Resolve<IInformationDialogViewModel>();

                    foreach (RalsatraMessageBase ralsatraMessage in ralsatraWarningMessages)
                    {
                        messageContainer.AppendMessage(ralsatraMessage);
                    }

                    this.GetLogger().Log(RalsatraLogLevel.Warning, RalsatraLogCategory.Application, messageContainer);
                    warningInformation.ShowInformation(messageContainer, ResourcesMessage.Warning);
                }
            }
        }


        private bool SavePlateCommandCanExecute(EmptyCommandArgument args)
        {
            return true;
        }


        private void PrintBarcodeCommandExecute(EmptyCommandArgument args)
        {
            IBarcodeGenerationService barcodeService = this.Container.Resolve<IBarcodeGenerationService>();
            // The plate ID from the controller is encoded in the format chosen by MapBarCodeType
            // and sent to the printer named in the global settings.
            barcodeService.GenerateBarcode(this.Controller.PlateIDForBarcode, MapBarCodeType(), this.GlobalSettings.BarcodePrinter);
        }

        private BarcodeFormat MapBarCodeType()
        {
            switch (this.GlobalSettings.BarcodeType)
            {
                case BarcodeType.Code128:
                    return BarcodeFormat.CODE_128;

                case BarcodeType.Pdf417:
                    return BarcodeFormat.PDF_417;

                case BarcodeType.QRCode:
                    return BarcodeFormat.QR_CODE;

                case BarcodeType.DataMatrix:
                    return BarcodeFormat.DATA_MATRIX;

                // Any barcode type not listed here falls back to Code 128.
                default:
                    return BarcodeFormat.CODE_128;
            }
        }


        private bool PrintBarcodeCommandCanExecute(EmptyCommandArgument args)
        {
            // The command is disabled only when the printer setting equals the exact string
            // "None". This comparison is ordinal and case-sensitive.
            return (this.GlobalSettings.BarcodePrinter != "None");
        }


        private void PauseCommandExecute(EmptyCommandArgument args)
        {
            GetLogger().Log(RalsatraLogLevel.Log, RalsatraLogCategory.Application, new RalsatraMessage(LogMessages.MessageKeys.ButtonClicked_log, ResourcesLabelsPlugin.ExperiemntWizard_Pause_btn));
            // A pause is refused while the vacuum is on. An error is shown and logged, and no run
            // or UI state changes.
            if (this.IsVacuumOn)
            {
                RalsatraMessage errorMsg = new RalsatraMessage(ErrorMessages.MessageKeys.PauseDuringVacuumNotPossible);
                string errorHeader = ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl;
                IErrorDialogViewModel errorDialog = this.Container.Resolve<IErrorDialogViewModel>();
                errorDialog.ShowError(errorMsg, errorHeader);
                GetLogger().Log(RalsatraLogLevel.Log, RalsatraLogCategory.Application, errorMsg);
            }
            else
            {
                try
                {
                    // The local UI and the monitor switch to the paused state before the engine
                    // call. A failed call is reported through HandleWcfException but does not undo
                    // these changes.
                    this.PauseStartTime = DateTime.Now;
                    this.PausePopup.Enabled = true;
                    // Pause and resume stay disabled until PauseTimer_Elapsed enables them again.
                    this.EnabledPauseResume = false;
                    this.IsPauseVisible = false;
                    this.IsResumeVisible = true;
                    this.runMonitor.PauseTimer();

                    try
                    {
                        RunControlProxy.PauseRun();
                    }
                    catch (EndpointNotFoundException endpointNotFoundException)
                    {
                        HandleWcfException(endpointNotFoundException);
                    }
                    catch (CommunicationException communicationException)
                    {
                        HandleWcfException(communicationException);
                    }
                    catch (TimeoutException timeOutException)
                    {
                        HandleWcfException(timeOutException);
                    }
                }
                catch (EndpointNotFoundException endpointNotFoundException)
                {
                    RalsatraMessage commMsg = new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg);
                    GetLogger().Log(RalsatraLogCategory.Exception, endpointNotFoundException);

                    if (this.BusyDialogViewModel is ViewModelBase && !((ViewModelBase)this.BusyDialogViewModel).IsActive)
                    {
                        this.ErrorDialogViewModel.ShowError(commMsg, ResourcesLabelsPlugin.ErrorDialog_HeaderName_lbl);
                    }

                    GetLogger().Log(RalsatraLogLevel.Error, RalsatraLogCategory.Application, commMsg);
                }
            }
        }

        /// <summary>
        /// Its ElapsedEventArgs signature comes from System.Timers, whose Elapsed event is raised
        /// on a thread-pool thread rather than the UI thread.
        /// </summary>
        private void PauseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Pause and resume are enabled again only while IsEnabled is false. When StopRun has
            // set IsEnabled to true, they stay disabled after a stop.
            if (!this.IsEnabled)
            {
                this.EnabledPauseResume = true;
            }

            // PausePopup is disabled here; PauseCommandExecute enables it again on the next pause.
            this.PausePopup.Enabled = false;
        }


        private bool PauseCommandCanExecute(EmptyCommandArgument args)
        {
            // The command is always executable; the vacuum check is made inside
            // PauseCommandExecute instead.
            return true;
        }
    }
}
