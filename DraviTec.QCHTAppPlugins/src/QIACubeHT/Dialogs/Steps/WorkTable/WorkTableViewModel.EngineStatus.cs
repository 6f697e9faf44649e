/*
 * Keeps the worktable view in step with the core engine: it asks a calibration service whether
 * each socket's labware is calibrated, enables or disables the view from engine status reports,
 * and fills a row of unavailable placeholder sockets when the worktable cannot be used. It also
 * hands a freshly loaded worktable to each loading sub view model that exists, and shows and logs
 * messages sent synchronously by the engine. Calibration calls go through CalibrationService(),
 * and the connection is closed and the calibrationServiceInstance field cleared after every
 * socket. ShowMessage must release the waiting worker thread for user intervention messages.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    /// <summary>
    /// The worktable view model.
    /// </summary>
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        /// <summary>
        /// To Update Calibration Status
        /// </summary>
        /// <param name="listOfWorktableSocket">List of worktable socket.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM: required")]
        private void UpdatedCalibrationStatus(RalsatraObservableList<SocketTO> listOfWorktableSocket)
        {
            // Each socket takes its status from the first branch whose condition matches, so a tip
            // rack wins over a plate and a plate wins over an adapter; a socket that matches no
            // branch keeps its previous IsSocketCalibrated value.
            foreach (var socket in listOfWorktableSocket)
            {
                // The try wraps one socket, so a connection failure ends the whole loop through
                // return and leaves every later socket unchecked.
                try
                {
                    // Only the first tip rack and the first socket name are used. In the plate
                    // branch below, SOCKET_EX is excluded, and the Z check runs only if the XY
                    // check passed, because && short-circuits.
                    if (socket.TipRackTO != null && socket.TipRackTO.Count > 0)
                    {
                        ////XY calibration interaction for each tip rack
                        socket.IsSocketCalibrated = CalibrationService().CheckTipRackXYCalibrationStatus(socket.SocketName.FirstOrDefault().ToString(), socket.TipRackTO.FirstOrDefault().TipRackId);
                    }
                    else if (socket.PlateTO != null && socket.PlateTO.Count > 0 && socket.SocketName.FirstOrDefault() != SocketName.SOCKET_EX)
                    {
                        ////XY and Z calibration interaction for each plate
                        socket.IsSocketCalibrated = CalibrationService().CheckPlateXYCalibrationStatus(socket.SocketName.FirstOrDefault().ToString(), socket.PlateTO.FirstOrDefault().PlateId) && CalibrationService().CheckPlateZCalibrationStatus(socket.PlateTO.FirstOrDefault().PlateId, string.Empty, string.Empty, socket.SocketName.FirstOrDefault().ToString());
                    }
                    else if (socket.AdapterTO != null && socket.AdapterTO.Tubes.Count > 0 && socket.SocketType == SocketType.Tip)
                    {
                        // An adapter on a tip socket is judged tube by tube, and each tube records
                        // its own flag.
                        foreach (var tube in socket.AdapterTO.Tubes)
                        {
                            // The adapter XY check is repeated for every tube with the same
                            // arguments; when it returns false the tube's Z check is skipped.
                            tube.IsTubeCalibrated = CalibrationService().CheckAdapterXYCalibrationStatus(socket.SocketName.FirstOrDefault().ToString(), socket.AdapterTO.AdapterId) && CalibrationService().CheckAdapterZCalibrationStatus(socket.AdapterTO.AdapterId, tube.TubeID, tube.Position.Label, string.Empty);
                        }

                        // Tubes.Count > 0 is part of this branch's condition, so All cannot return
                        // true for an empty tube list here.
                        socket.IsSocketCalibrated = socket.AdapterTO.Tubes.All(t => t.IsTubeCalibrated);
                    }
                    else if (socket.AdapterTO != null && socket.SocketName.FirstOrDefault() != SocketName.SOCKET_EX)
                    {
                        // Sample rack and reagent adapters are judged by their first tube only;
                        // any other adapter falls to its plates, and an adapter with neither
                        // leaves the status unchanged.
                        if (socket.AdapterTO.Tubes.Count > 0 && (socket.SocketType == SocketType.SampleRack || socket.SocketType == SocketType.Reagent))
                        {
                            socket.IsSocketCalibrated = CalibrationService().CheckAdapterXYCalibrationStatus(socket.SocketName.FirstOrDefault().ToString(), socket.AdapterTO.AdapterId) && CalibrationService().CheckAdapterZCalibrationStatus(socket.AdapterTO.AdapterId, socket.AdapterTO.Tubes.FirstOrDefault().TubeID, socket.AdapterTO.Tubes.FirstOrDefault().Position.Label, string.Empty);
                        }
                        else if (socket.AdapterTO.PlateTO.Count > 0)
                        {
                            // Unlike a bare plate, which passes string.Empty, the plate Z check
                            // here passes the adapter id as its second argument.
                            socket.IsSocketCalibrated = CalibrationService().CheckAdapterXYCalibrationStatus(socket.SocketName.FirstOrDefault().ToString(), socket.AdapterTO.AdapterId) && CalibrationService().CheckPlateZCalibrationStatus(socket.AdapterTO.PlateTO.FirstOrDefault().PlateId, socket.AdapterTO.AdapterId, string.Empty, socket.SocketName.FirstOrDefault().ToString());
                        }
                    }
                    else if (socket.SocketName.FirstOrDefault() == SocketName.SOCKET_EX)
                    {
                        // This is reached only by a SOCKET_EX that has no tip rack and does not
                        // match the tip-adapter branch; it counts as calibrated without any
                        // service call.
                        socket.IsSocketCalibrated = true;
                    }
                }
                catch (EndpointNotFoundException esex)
                {
                    // EndpointNotFoundException derives from CommunicationException, so its
                    // handler has to come first; C# rejects a derived catch placed after its base.
                    this.LogException(esex, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineEndpoint));
                    // Returning skips the remaining sockets, but the finally block below still
                    // runs.
                    return;
                }
                catch (CommunicationException esex)
                {
                    // Every connection-related failure is logged under the same message key,
                    // together with the endpoint stored in coreEngineEndpoint.
                    this.LogException(esex, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineEndpoint));
                    return;
                }
                catch (TimeoutException esex)
                {
                    // TimeoutException is not a CommunicationException, so it needs its own
                    // handler.
                    this.LogException(esex, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineEndpoint));
                    return;
                }
                finally
                {
                    // This runs after every socket, whether the checks succeeded, threw or
                    // returned, so each socket's calls end with the connection closed.
                    this.CloseConnection(this.CalibrationService());
                    // Clearing the field here means the next socket does not reuse the instance
                    // that was just closed.
                    this.calibrationServiceInstance = null;
                }
            }
        }

        /// <summary>
        /// To Check CoreEngine Status
        /// </summary>
        /// <param name="arguments">Core Engine Status Check Event Arguments.</param>
        private void CheckCoreEngineStatus(CoreEngineStatusCheckEventArgs arguments)
        {
            // When the engine reports it is running, the view is enabled and the method ends
            // before any error handling.
            if (arguments.IsCoreEngineRunning)
            {
                this.isCoreEngineAvailable = true;
                this.IsViewEnabled = true;
                return;
            }

            // On a not-running report the view is disabled and the error is shown;
            // isCoreEngineAvailable is left as it was.
            this.IsViewEnabled = false;
            this.CoreEngineUnavailabilityError();
        }

        /// <summary>
        /// To handle the core engine unavailability error
        /// </summary>
        private void CoreEngineUnavailabilityError()
        {
            // The busy dialog is closed before the error dialog is resolved and shown.
            this.CloseBusyDialog();

            // A new error dialog view model is resolved from the container on every call.
            IErrorDialogViewModel errWindow = this.Container.Resolve<IErrorDialogViewModel>();
            // The same message key is both logged at Info level and shown to the user.
            this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.CoreEngineNotAvailable));
            errWindow.ShowError(new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys.CoreEngineNotAvailable), Messages.Error);
        }

        /// <summary>
        /// To Load EMpty Dummy
        /// </summary>
        private void DisableWorkTable()
        {
            // This replaces the current collection with nine placeholder sockets, all marked
            // unavailable.
            this.WorkTableCollection = new RalsatraObservableList<SocketTO>();

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            // Only the first placeholder gets a waste bottle entry, and adding an empty new list
            // adds no items.
            this.EmptySocketTO.WasteBottleTO.AddRange(new RalsatraObservableList<WasteTO>());
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_1);
            // Only the first placeholder, SOCKET_1, starts out selected.
            this.EmptySocketTO.IsSelected = true;
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_2);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_3);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_EX);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_6);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_7);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_8);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_9);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            // SOCKET_5 is added last, after SOCKET_9, so the list order is 1, 2, 3, EX, 6, 7, 8,
            // 9, 5, and EmptySocketTO ends up pointing at the SOCKET_5 placeholder.
            this.EmptySocketTO = new SocketTO { IsAvailable = false };
            this.EmptySocketTO.SocketName.Add(SocketName.SOCKET_5);
            this.WorkTableCollection.Add(this.EmptySocketTO);

            // Worktable is set to the placeholders only while LoadWasteBottleViewModel runs, and
            // is cleared again right after it.
            this.Worktable = new WorkTableTO(this.WorkTableCollection);

            this.LoadWasteBottleViewModel();
            this.Worktable = null;
            this.IsViewEnabled = false;
        }

        /// <summary>
        /// To Load the current Worktable
        /// </summary>
        private void LoadWorktable()
        {
            // The worktable from the controller is passed to each loading sub view model that has
            // been created; any still null is skipped.
            this.Worktable = this.Controller.LoadWorkTable();
            if (this.sampleLoadingViewModel != null)
            {
                this.sampleLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.reagentLoadingViewModel != null)
            {
                this.reagentLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.tipLoadingViewModel != null)
            {
                this.tipLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.eluateLoadingViewModel != null)
            {
                this.eluateLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.deckLoadingViewModel != null)
            {
                this.deckLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.carrierLoadingViewModel != null)
            {
                this.carrierLoadingViewModel.Worktable = this.Worktable;
            }

            if (this.adapterTubeLoadingViewModel != null)
            {
                this.adapterTubeLoadingViewModel.Worktable = this.Worktable;
            }

            // The view is enabled unless the controller reports that a run has started.
            this.IsViewEnabled = true;
            if (this.Controller.IsRunStarted)
            {
                this.IsViewEnabled = false;
            }
        }

        /// <summary>
        /// Used in LoggerService Subscription.
        /// </summary>
        /// <param name="args">This is the CoreEngineSynchronousMessageEventArguements class </param>
        public void ShowMessage(CoreEngineSynchronousMessageEventArguments args)
        {
            // For a user intervention message, the engine's worker thread waits on Blocker until
            // this handler calls Set.
            if (args.Message.IsUserInterventionMessage)
            {
                IRunMessageDialogViewModel runMessageDialogViewModel = this.Container.Resolve<IRunMessageDialogViewModel>();

                // The dialog opens for any message that is not a pause, and for a pause only when
                // ShowPausePopup is set.
                if ((args.Message.IsPause == true && args.Message.ShowPausePopup) || args.Message.IsPause == false)
                {
                    runMessageDialogViewModel.ShowDialog(args.Message);
                }

                // A lid-open warning leaves the view enabled; any other intervention message
                // disables it.
                if (args.Message.IsLidOpenWarning == false)
                {
                    this.IsViewEnabled = false;
                }

                // Raise autoreset event for the worker thread
                args.Blocker.Set();
            }

            // Every message is logged: validation and error messages at Info level, others at
            // Detailed; the user's selected option is logged at Detailed in both cases.
            if (args.Message.MessageClass == MessageClass.Validation || args.Message.MessageClass == MessageClass.Error)
            {
                this.GetLogger().Log(RalsatraLogLevel.Info, RalsatraLogCategory.User, args.Message.RalsatraMessage);
                this.GetLogger().Log(RalsatraLogLevel.Detailed, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys.UserSelection_log, args.Message.SelectedOption));
            }
            else
            {
                this.GetLogger().Log(RalsatraLogLevel.Detailed, RalsatraLogCategory.User, args.Message.RalsatraMessage);
                this.GetLogger().Log(RalsatraLogLevel.Detailed, RalsatraLogCategory.User, new RalsatraMessage(DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys.UserSelection_log, args.Message.SelectedOption));
            }

            // An active busy dialog is closed for every message except a lid-open warning.
            if (this.busyViewModel != null && this.busyViewModel.IsActive && !args.Message.IsLidOpenWarning)
            {
                this.busyViewModel.Close();
            }
        }
    }
}
