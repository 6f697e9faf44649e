/*
 * Reacts to instrument, undo and worktable-deactivation events, plans a run through the core API,
 * and loads the per-socket view models of the worktable page. CoreEnginePlanRun sends a run
 * configuration to the core engine, saves the returned plan on the Controller and copies tip
 * racks, tip counts and waste bottle volumes from it into the sockets of the shared Worktable.
 * Each Load…View method resolves a child view model from the container, prepares it against the
 * scoped region manager, gives it the same Worktable (some also get the Controller) and activates
 * it if it can. AddHandler and RemoveHandler subscribe to and unsubscribe from change
 * notifications on that Worktable, its sockets and the tip rack view model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;

using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel;
using DraviTec.CoreApp.ObjectModel.DataType;

using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages.MessageKeys;
using Constants = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Constants;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {

        /// <summary>
        /// This method is used to update the status of the instrument based on the connection
        /// </summary>
        /// <param name="args"></param>
        private void InstrumentStatusUpdate(DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus.InstrumentStatusEventArgs args)
        {
            // Only a transition to Disconnected is handled. Any other instrument state leaves the
            // page untouched.
            if ((args.InstrumentState == DraviTec.Common.Infrastructure.InstrumentState.Disconnected))
            {
                RalsatraMessage msg = new RalsatraMessage(
                                                        Resources.ErrorMessages.MessageKeys.InstrumentDisconnected_wrn);

                // The busy dialog is closed before the error dialog is shown, and the page is
                // marked invalid. The same message is then logged at Information level.
                this.CloseBusyDialog();
                this.IsPageValid = false;
                DialogHelper.ShowError(msg, Resources.Labels.ErrorDialog_HeaderName_lbl);
                this.GetLogger().Log(RalsatraLogLevel.Information, RalsatraLogCategory.Application, msg);
            }
        }

        /// <summary>
        ///This method is used to enable or disable the undo button based on the tip rack map selection processing in TipRackViewModel
        /// </summary>
        /// <param name="args"></param>
        private void OnUndoRedoCancel(DraviTec.CoreApp.Infrastructure.Undo.Events.CancelUndoEventArgs args)
        {
            // The flag is set before the user answers, so it stays true even if the user chooses
            // Cancel.
            this.IsWorkTableUndo = true;
            IConfirmationDialogViewModel confirmationDialog = this.Container.Resolve<IConfirmationDialogViewModel>();
            RalsatraMessage confirmationMsg = new RalsatraMessage(Resources.Messages.MessageKeys.Worktable_Undo_msg);

            // The dialog blocks until the user answers. Both the question and the chosen result
            // are written to the traceability log, in that order.
            MessageBoxResult msgResult = confirmationDialog.ShowConfirmation(confirmationMsg, Resources.Labels.Confirmation_lbl);
            this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, confirmationMsg);
            this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.UserSelection_log, msgResult));

            // Only Cancel asks the caller to cancel the undo or redo. Every other result, such as
            // OK, Yes or No, sets the flag to false.
            if (msgResult == MessageBoxResult.Cancel)
            {
                args.CanCancelUndoRedo = true;
            }
            else
            {
                args.CanCancelUndoRedo = false;
            }
        }

        /// <summary>
        ///This method is used to recompute when section is modified when the experiment state is Idle it will show will the confirmation message to recompute
        /// </summary>
        /// <param name="argument"></param>
        private void OnDeactivateWorkTable(DraviTec.CoreApp.Infrastructure.Events.DeactivateWorkTableCheckEventArgs argument)
        {
            // Both messages are built up front, but each is used only in its own branch below.
            RalsatraMessage reassignMsg = new RalsatraMessage(MessageKeys.WorkTable_Recompute_wrn);
            RalsatraMessage exitMsg = new RalsatraMessage(MessageKeys.WorkTable_ExitApp_wrn);
            // In any experiment state other than Idle, the event arguments are left unchanged, so
            // the deactivation goes ahead without a prompt.
            if (this.Controller.ExperimentStatus == ExperimentStatus.Idle)
            {
                // When the application is exiting, no dialog is shown here. The exit warning is
                // handed back in the arguments for the caller to present.
                if (argument.IsApplicationExiting)
                {
                    argument.ConfirmApplicationExitMessage = exitMsg;
                }
                else
                {
                    IConfirmationDialogViewModel confirmationDialog = this.Container.Resolve<IConfirmationDialogViewModel>();

                    MessageBoxResult msgResult = confirmationDialog.ShowConfirmation(reassignMsg, Resources.Labels.Confirmation_lbl);
                    this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, reassignMsg);
                    this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.UserSelection_log, msgResult));

                    // Only Cancel stops the deactivation. Any other answer leaves
                    // IsCancelWorkTablePlan as the caller set it.
                    if (msgResult == MessageBoxResult.Cancel)
                    {
                        argument.IsCancelWorkTablePlan = true;
                    }
                }
            }
        }

        /// <summary>
        /// Coreapi method to PLAN RUN for updating the Sockets
        /// </summary>
        /// <param name="runConfig">the run configuration to plan</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "JD: temporary required.")]
        private void CoreEnginePlanRun(RunConfiguration runConfig)
        {
            // This method calls the PlanRun for the required function
            runConfig.Runscript = this.Controller.RunConfiguration.Runscript;

            // The plan is rebuilt from the run script alone, so tasks from an earlier plan are
            // cleared from both the outgoing configuration and the Controller's copy. The run view
            // model is flagged as not initialized.
            runConfig.TaskList.Clear();

            this.Controller.IsRunViewModelInitialized = false;
            this.Controller.RunConfiguration.TaskList.Clear();

            // Only the three connection-related exception types are caught and logged. Any other
            // exception from PlanRun escapes after the finally block has closed the connection.
            try
            {
                this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.StartPlanRunMessage));
                (this.BusyViewModel as BusyDialogViewModel).CaptionText = Resources.Messages.WorktablePlanning_CoreEnginePlanRun_Msg;
                // PlanRun is reached through the IRunPlanning cast of the client from
                // GetCoreApiToUse. If that client does not implement the interface, the cast
                // throws an InvalidCastException, which is not caught here.
                result = ((IRunPlanning)this.GetCoreApiToUse()).PlanRun(runConfig);

                // The run page executes the plan: its run script, tasks and worktable.
                if (result != null)
                {
                    // A null plan is not saved, and the socket updates further down are skipped.
                    this.Controller.SaveRunConfiguration(result);
                }

                // The labware availability start and end messages are logged back to back, with no
                // check between them.
                this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.EndPlanRunMessage));
                this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.StartLabwareCheckAvailabilityMessage));

                this.GetLogger().Log(RalsatraLogLevel.Traceability, RalsatraLogCategory.Application, new RalsatraMessage(Resources.LogMessages.MessageKeys.EndLabwareCheckAvailabilityMessage));
            }
            catch (EndpointNotFoundException endpointException)
            {
                //Obtain CoreEngine connection error message
                LogException(endpointException, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineModuleName));
            }
            catch (System.ServiceModel.CommunicationException communicationException)
            {
                //Obtain CoreEngine connection error message
                LogException(communicationException, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineModuleName));
            }
            catch (TimeoutException timeOutException)
            {
                //Obtain CoreEngine connection error message
                LogException(timeOutException, new RalsatraMessage(Resources.ErrorMessages.MessageKeys.CoreEngineConnectionError, this.coreEngineModuleName));
            }
            finally
            {
                // The client is closed and the cached reference cleared whether or not planning
                // succeeded.
                this.CloseConnection(this.GetCoreApiToUse());
                this.coreApiToUse = null;
            }

            // The socket updates need a plan, a worktable setup, a loaded Worktable and a waste
            // bottle in the plan. If any one is null, no socket is changed.
            if (result != null && result.WorktableSetup != null && this.Worktable != null && result.WasteBottle != null)
            {
                // The tip racks the plan places go onto the page's sockets of the same name that
                // hold none (a new experiment's kit sockets), for the user to load.
                foreach (WorktableSocket planned in result.WorktableSetup.GetAllSockets().Where(s => s.SocketContent is TipRack))
                {
                    // A planned rack goes only to a socket with the same name that has no tip rack
                    // yet. If two planned racks share a socket name, the first one fills the
                    // socket and the second finds it occupied and is skipped.
                    SocketTO socketTO = this.Worktable.Sockets.FirstOrDefault(s => s.Name == planned.SocketName && s.TipRackTO.Count == 0);
                    if (socketTO != null)
                    {
                        socketTO.TipRackTO.Add(this.Controller.GetTipRackSocket(planned));
                        // The socket is re-typed as a tip rack socket and marked available, so the
                        // page treats it as holding the new rack.
                        socketTO.SocketType = SocketType.TipRack;
                        socketTO.IsAvailable = true;
                    }
                }

                // Updating the chip requirement tip to UI
                foreach (SocketTO socket in this.Worktable.Sockets.Where<SocketTO>(obj => obj.SocketType.ToString() == SocketConstants.InputPlate.ToString()))
                {
                    TipRackTO tip = socket.TipRackTO.FirstOrDefault<TipRackTO>();
                    tip.RequiredTipsForSampleTransfer = result.RequiredTipsForSampleTransferQIAcubeHT;
                    tip.RequiredTipCount = result.TotalRequiredTipsQIAcubeHT;
                }

                // Updating the Waste Bottle Capacity
                foreach (SocketTO socketTo in this.Worktable.Sockets)
                {
                    // Only sockets that hold waste bottle entries are updated, and in each of them
                    // only the first entry.
                    if (socketTo.WasteBottleTO.Count > 0)
                    {
                        WasteTO wasteTO = socketTo.WasteBottleTO.FirstOrDefault<WasteTO>() as WasteTO;
                        // Raw plan volumes are divided by 1000 and rounded to two decimal places.
                        // For example, an AvailableVolume of 1234 becomes 1.234 and is shown as
                        // 1.23.
                        wasteTO.AvailableVolume = Math.Round((double)result.WasteBottle.AvailableVolume / 1000, 2);
                        wasteTO.WasteBottleCapacity = Math.Round((double)result.WasteBottle.TotalCapacity / 1000, 2);
                        wasteTO.CurrentWasteVolume = Math.Round((double)result.WasteBottle.LiquidVolume / 1000, 2);
                        // The required volume comes from the Controller rather than the plan. It
                        // is scaled and rounded the same way as the values above.
                        wasteTO.RequiredVolume = Math.Round(this.Controller.WasteBottleRequiredVolume() / 1000, 2);
                    }
                }
            }
        }

        /// <summary>
        /// This method is used to get the list of available sockets
        /// </summary>
        private void GetSortedSockets()
        {
            // The list is cleared and then refilled in the declaration order of the QCHTSocketName
            // values, not in the order of Worktable.Sockets.
            SortedSockets.Clear();
            foreach (var socketName in Enum.GetValues(typeof(QCHTSocketName)))
            {
                // For each enum value, the first socket whose SocketName collection contains that
                // value is appended. Values that no socket names are skipped.
                if (Worktable.Sockets.Any((obj) => obj.SocketName.Any(n => (QCHTSocketName)n == (QCHTSocketName)socketName)))
                {
                    this.sortedSockets.Add(Worktable.Sockets.Where((obj) => obj.SocketName.Any(n => (QCHTSocketName)n == (QCHTSocketName)socketName)).FirstOrDefault());
                }
            }
            // A socket that carries several names is appended once for each name. Distinct keeps
            // only its first occurrence, so a socket named for the second and fifth enum values
            // ends up at the second value's position.
            this.sortedSockets = SortedSockets.Distinct().ToList();
        }

        private void LoadWasteBottleViewModel()
        {
            // Loading WasteBottle Page if it has enough data.
            // If WasteBottle null - does not load the view.
            var wastebottle = this.Worktable.Sockets.Where((obj) => obj.SocketName.Contains(SocketConstants.WasteFacility)).First<SocketTO>().WasteBottleTO;
            if (wastebottle != null)
            {
                this.LoadWasteBottleView();
            }
        }

        /// <summary>
        /// Method to load the Waste Bottle View
        /// </summary>
        private void LoadWasteBottleView()
        {
            // Each call resolves a new view model from the container and replaces the stored
            // reference.
            this.wasteBottleViewModel = this.Container.Resolve<IWasteBottleViewModel>();
            // Prepare runs only when the scoped region manager already has regions. Otherwise the
            // view model is activated without being prepared against the WorkTable region.
            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.wasteBottleViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            // The child view model gets the same Worktable instance, so changes made to sockets in
            // either view model can be seen by the other.
            this.wasteBottleViewModel.Worktable = this.Worktable;

            if (this.wasteBottleViewModel.CanActivate)
            {
                // The waste bottle and tip chute views hide the calibrate-labware option. The
                // plate, tip rack and reagent views show it. Whichever view is activated last
                // decides the visibility.
                this.IsCalibrateLabwareVisible = false;
                this.wasteBottleViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load the tip chute layout after loading the worktable view
        /// </summary>
        private void LoadTipChuteView()
        {
            // Like the waste bottle view, the tip chute view model gets the Worktable but not the
            // Controller.
            this.tipChuteViewModel = this.Container.Resolve<ITipChuteViewModel>();
            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.tipChuteViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.tipChuteViewModel.Worktable = this.Worktable;

            if (this.tipChuteViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = false;
                this.tipChuteViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load filter plate layout after loading the worktable view
        /// </summary>
        private void LoadFilterPlateView()
        {
            // The filter plate view model also needs the Controller, which is assigned before
            // CanActivate is checked.
            this.filterPlateViewModel = this.Container.Resolve<IFilterPlateViewModel>();
            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.filterPlateViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.filterPlateViewModel.Worktable = this.Worktable;
            this.filterPlateViewModel.Controller = this.Controller;

            if (this.filterPlateViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = true;
                this.filterPlateViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load the layout for tiprack socket after loading the worktable view
        /// </summary>
        private void LoadTipRackSocketView()
        {
            // The tip rack view model must be loaded before AddHandler runs, because AddHandler
            // subscribes to its PropertyChanged only when this reference is set.
            this.tipRackSocketViewModel = this.Container.Resolve<ITipRackViewModel>();
            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.tipRackSocketViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.tipRackSocketViewModel.Worktable = this.Worktable;

            if (this.tipRackSocketViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = true;
                this.tipRackSocketViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load the layout for output plate after loading the worktable view
        /// </summary>
        private void LoadOutputPlateView()
        {
            // The output plate view model gets both the Worktable and the Controller before
            // activation, like the filter plate, input plate and reagent view models.
            this.outputPlateViewModel = this.Container.Resolve<IOutputPlateViewModel>();

            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.outputPlateViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.outputPlateViewModel.Worktable = this.Worktable;
            this.outputPlateViewModel.Controller = this.Controller;

            if (this.outputPlateViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = true;
                this.outputPlateViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load the layout for input plate screen after loading the worktable view
        /// </summary>
        private void LoadInputPlateView()
        {
            // Same pattern as the other plate views: resolve, prepare if regions exist, assign
            // Worktable and Controller, then activate if allowed.
            this.inputPlateViewModel = this.Container.Resolve<IInputPlateViewModel>();
            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.inputPlateViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.inputPlateViewModel.Worktable = this.Worktable;
            this.inputPlateViewModel.Controller = this.Controller;

            if (this.inputPlateViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = true;
                this.inputPlateViewModel.Activate();
            }
        }

        /// <summary>
        /// This method is used to load the layout for reagent rack screen after loading the worktable view
        /// </summary>
        private void LoadReagentView()
        {
            // The reagent view model is wired like the plate view models and also shows the
            // calibrate-labware option.
            this.reagentViewModel = this.Container.Resolve<IReagentViewModel>();

            if (this.ScopedRegionManager.Regions.Count() > 0)
            {
                this.reagentViewModel.Prepare(this.ScopedRegionManager, Constants.WorkTable);
            }

            this.reagentViewModel.Worktable = this.Worktable;
            this.reagentViewModel.Controller = this.Controller;

            if (this.reagentViewModel.CanActivate)
            {
                this.IsCalibrateLabwareVisible = true;
                this.reagentViewModel.Activate();
            }
        }

        private void AddHandler()
        {
            // Unsubscribing first means repeated calls do not attach the same handler twice.
            // Removing a handler that was never added has no effect in C#.
            this.RemoveHandler();
            if (this.Worktable != null)
            {
                // Only sockets present at this moment are subscribed. Sockets added to
                // Worktable.Sockets later get no handler until this method runs again.
                foreach (var socket in this.Worktable.Sockets)
                {
                    socket.PropertyChanged += this.Socket_PropertyChanged;
                }

                this.Worktable.PropertyChanged += this.WorktableTO_PropertyChanged;
                // The tip rack subscription sits inside the Worktable null check. With no
                // Worktable, the tip rack view model is not subscribed either.
                if (this.tipRackSocketViewModel != null)
                {
                    this.tipRackSocketViewModel.PropertyChanged += this.TipRackViewModel_PropertyChanged;
                }
            }
        }

        private void RemoveHandler()
        {
            // Handlers are removed from the current Worktable and its current sockets.
            // RemoveHandler must run before Worktable is replaced, or the old instance keeps its
            // subscriptions.
            if (this.Worktable != null)
            {
                foreach (var socket in this.Worktable.Sockets)
                {
                    socket.PropertyChanged -= this.Socket_PropertyChanged;
                }

                this.Worktable.PropertyChanged -= this.WorktableTO_PropertyChanged;
                if (this.tipRackSocketViewModel != null)
                {
                    this.tipRackSocketViewModel.PropertyChanged -= this.TipRackViewModel_PropertyChanged;
                }
            }
        }
    }
}
