/*
 * When the work table step's view loads, this method decides from reagent loading, edit mode and
 * activation state whether to stop, hand off to plate assignment, or plan the work table. Planning
 * runs on a background task that a wait handle keeps to one pass at a time. The pass builds two
 * fixed sockets, then adds the planned reagent sockets, the prepared work table and placeholders
 * for unused locations. It copies tip racks into the machine setup, runs the core engine plan,
 * grades the waste bottle and checks calibration, then publishes a completed or failed event. The
 * rest of the method runs without waiting for that pass: it shows a saved table or resets state,
 * then subscribes to events and publishes whether Next is disabled.
 */
namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.Practices.Composite.Presentation.Events;
    using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
    using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;

    using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
    using DraviTec.CoreApp.Infrastructure;
    using DraviTec.CoreApp.Infrastructure.Events;
    using DraviTec.CoreApp.Infrastructure.Events.InstrumentStatus;
    using DraviTec.CoreApp.ObjectModel.DataType;
    using DraviTec.CoreApp.CommonDialogs.Events;
    using DraviTec.CoreApp.Infrastructure.Undo;
    using DraviTec.CoreApp.Infrastructure.Undo.Events;
    using CoreInfrastructure = DraviTec.CoreApp.Infrastructure;
    using DraviTec.Common.ObjectModel.Worktable;

    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
    using Ralsatra.ApplicationFramework.Internationalization;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
    using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;

    using DraviTec.QCHTAppPlugins.QIACubeHT.Events;
    using DraviTec.QCHTAppPlugins.QIACubeHT.Resources;
    using DraviTec.Common.Infrastructure;

    using LogMessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;

    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        #region Protected Methods

        /// <summary>
        /// Raises this object's ViewLoaded event.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "da:Needed")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Required.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required.")]
        
        protected override void OnViewLoaded()
        {
            // The base handling runs first, so it still happens on the early returns below.
            base.OnViewLoaded();

            // Disable the work table till validations are not success.
            if (!this.IsReagentLoadingDone)
            {
                this.IsViewEnabled = false;
                // Returning here skips planning and every event subscription at the end of the
                // method.
                return;
            }

            if (this.IsEditMode)
            {
                // In edit mode the work table is not planned; this view model is passed to the
                // plate assignment step, which is activated instead.
                this.EventAggregator.GetEvent<ActivatePlateAssignmentStepEvent>().Publish(new ActivatePlateAssignmentStepEventArgs(this));
                return;
            }

            if (this.IsActive)
            {
                // If user clicks next after run time validation some steps were
                // dislplyed to the user. During this process the page goes to loaded state again,
                // So the planning is called again results a crash as the necessarybseting cannot created since the
                // file lock exist by the assay import dialog.  Only on the forst time after run time validaiton we dont need to calcualte
                // the worktable again.
                if (this.IsTheFirtValidationCompleted &&
                        Controller.ExperimentStatus != ExperimentStatus.Loaded && !Controller.IsRunPage && !Controller.IsRunStarted)
                {
                    // The busy dialog is resolved for each pass and kept in a field, so the
                    // caption can be changed from inside the task.
                    this.busyDialogViewModel = this.Container.Resolve<IBusyDialogViewModel>();
                    this.busyDialogViewModel.Show(Messages.WorktablePlanning_PlanReagent_Msg);
                    Task.Factory.StartNew(() =>
                    {
                        // A zero timeout makes this only a check. If the handle is already set, a
                        // pass is running and this one ends at once.
                        if (_slim.WaitOne(0))
                        {
                            return;
                        }

                        // Set before any work starts, and reset below whenever the pass ends,
                        // whether it completes or fails.
                        _slim.Set();

                        try
                        {
                            // A new list each pass keeps sockets from an earlier pass from
                            // building up.
                            this.WorkTableSocketTOs = new RalsatraObservableList<SocketTO>();
                            Controller.IsPageUpdatingRequired = false;
                            // The first fixed socket is the master tip rack position, which is
                            // selected and holds the waste bottle entry that the waste grading
                            // below reads.
                            this.CurrentSocketTO = new SocketTO() { IsAvailable = true, IsSelected = true };
                            this.CurrentSocketTO.SocketName.Add(SocketName.FormMasterTipRack);
                            this.CurrentSocketTO.WasteBottleTO.Add(new WasteTO());
                            this.WorkTableSocketTOs.Add(this.CurrentSocketTO);

                            // The second fixed socket is the reference tip rack position, which
                            // carries the tip chute.
                            this.CurrentSocketTO = new SocketTO() { IsAvailable = true };
                            this.CurrentSocketTO.SocketName.Add(SocketName.RefTipRack);
                            this.CurrentSocketTO.TipChuteTO.Add(new TipChuteTO());
                            this.WorkTableSocketTOs.Add(this.CurrentSocketTO);
                            this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.StartPlanReagentMessage));

                            if (Controller.IsReagentRequired())
                            {
                                // The planned reagent sockets go after the two fixed sockets. If
                                // reagents are needed but none could be placed, the pass fails.
                                var trackSockets = Controller.PlanReagents();
                                if (trackSockets.Count > 0)
                                {
                                    this.WorkTableSocketTOs.AddRange(trackSockets);
                                }
                                else
                                {
                                    // A failed completed event is published, the view is disabled,
                                    // and the handle is cleared before returning, so a later load
                                    // can plan again.
                                    this.EventAggregator.GetEvent<WorktablePlanCompletedEvent>().
                                        Publish(new WorktablePlanCompletedEventArgs { IsFailed = true });
                                    this.IsViewEnabled = false;
                                    _slim.Reset();
                                    return;
                                }
                            }

                            this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.EndPlanReagentMessage));
                            this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.PrepareWorktableMessage));
                            // The controller's prepared table is used only as a source of sockets;
                            // it is replaced at the rebuild below.
                            this.Worktable = Controller.PrepareWorkTableSetup();

                            // Power failure scenario, while running the MIP.
                            foreach (var socket in this.Worktable.Sockets)
                            {
                                // A socket that already holds a tip rack gets the previous run's
                                // rack in its place, and the socket is validated again as loaded.
                                if (socket.TipRackTO != null && socket.TipRackTO.Count > 0)
                                {
                                    this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.StartPreviousWorktableMessage));
                                    var previousTipRack = Controller.GetPreviousRunWorkTableSetup(socket);
                                    this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.EndPreviousWorktableMessage));
                                    socket.TipRackTO.Clear();
                                    socket.TipRackTO.Add(previousTipRack);
                                    this.Worktable.ValidateLoaded(socket);
                                }

                                if (Controller.IsFilterOutputSocket)
                                {
                                    // SocketLocation values are cast to SocketName, so the match
                                    // is by underlying number and not by name.
                                    if (socket.SocketName.Any(_ => _ == (SocketName)SocketLocation.PCR_BAY_2))
                                    {
                                        // When the reference gripper socket exists, PCR bay 2
                                        // takes its adapter, and the bay's plates move onto that
                                        // adapter. The bay is typed as a rack either way.
                                        var refTipSocket = this.Worktable.Sockets.Where(_ => _.SocketName.Any(__ => __ == (SocketName)SocketLocation.REF_GRIPPER)).FirstOrDefault();
                                        if (refTipSocket != null)
                                        {
                                            socket.AdapterTO = refTipSocket.AdapterTO;
                                            socket.AdapterTO.PlateTO.AddRange(socket.PlateTO);
                                            socket.PlateTO.Clear();
                                        }

                                        socket.SocketType = SocketType.ReagentOrSampleRack;
                                    }

                                    // With filter output, both PCR bays are shown but made
                                    // unavailable.
                                    if (socket.SocketName.Any(_ => _ == (SocketName)SocketLocation.PCR_BAY_1 || _ == (SocketName)SocketLocation.PCR_BAY_2))
                                    {
                                        socket.IsAvailable = false;
                                    }
                                }

                                this.WorkTableSocketTOs.Add(socket);
                            }

                            // Tip counts are set after the controller's sockets are added.
                            this.SetAvailableTipCount();
                            foreach (var socketLocation in Enum.GetValues(typeof(QCHTSocketName)))
                            {
                                // Each QCHTSocketName location that no socket covers gets an
                                // unavailable placeholder, so every location appears on the table.
                                if (!this.Worktable.Sockets.Any(_ => _.SocketName.Any(i => (QCHTSocketName)i == (QCHTSocketName)socketLocation))
                                    && !this.WorkTableSocketTOs.Any(_ => _.SocketName.Any(i => (QCHTSocketName)i == (QCHTSocketName)socketLocation)))
                                {
                                    var socketTO = new SocketTO();
                                    // This parse depends on each QCHTSocketName member having a
                                    // SocketName member of the same name. If one does not,
                                    // Enum.Parse throws, and the catch below reports the pass as
                                    // failed.
                                    var socketName = (SocketName)Enum.Parse(typeof(SocketName), ((QCHTSocketName)socketLocation).ToString());
                                    socketTO.SocketName.Add(socketName);
                                    socketTO.IsAvailable = false;
                                    this.WorkTableSocketTOs.Add(socketTO);
                                }
                            }

                            // The table is rebuilt from the full list, including the fixed sockets
                            // and placeholders.
                            this.Worktable = new WorkTableTO(this.WorkTableSocketTOs);
                            this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.CompletePrepareWorktableMessage));

                            this.Worktable.WasteBottleVisible = true;
                            foreach (SocketTO workTableSocketTO in this.WorkTableSocketTOs)
                            {
                                // Machine sockets are matched by the string form of each socket's
                                // first name. SingleOrDefault throws if two machine sockets share
                                // that name, which ends the pass in the catch.
                                var existingSocket = this.machineInformation.WorktableSetup.GetAllSockets().
                                    Where(_ => _.SocketName == workTableSocketTO.SocketName[0].ToString()).
                                    SingleOrDefault();
                                if (workTableSocketTO.TipRackTO.Count > 0)
                                {
                                    var matchedTipRack = workTableSocketTO.TipRackTO.FirstOrDefault();
                                    // Only the first tip rack of a socket is copied, converted
                                    // from the transfer object into the object-model TipRack with
                                    // each position's fields.
                                    var tipRack = new TipRack()
                                          {
                                              TipRackId = matchedTipRack.TipRackId,
                                              Name = matchedTipRack.Name,
                                              TipName = matchedTipRack.TipName,
                                              RequiredTipCount = matchedTipRack.RequiredTipCount,
                                              TipId = matchedTipRack.TipId
                                          };
                                    tipRack.PositionList.AddRange(matchedTipRack.Positions.Select(x => new Position 
                                        {
                                            ColumnIndex = x.ColumnIndex,
                                            RowIndex = x.RowIndex,
                                            SampleId = x.SampleId,
                                            AntiCid = x.AntiCid,
                                            IsChecked = x.IsChecked,
                                            Barcode = x.Barcode,
                                            Color = x.Color,
                                            Volume = x.Volume,
                                            Kdnr = x.Kdnr,
                                            IsEditable = x.IsEditable
                                        }));
                                    existingSocket.SocketContent = tipRack;
                                }
                            }

                            // Mark the view is enabled after the calculaws
                            this.IsViewEnabled = true;
                            // The view is enabled before the transform and plan run. The view
                            // model's setup then replaces the machine setup, so CoreEnginePlanRun
                            // receives it.
                            this.TransformIntoWorktableSetup();
                            this.machineInformation.WorktableSetup = this.worktableSetup;
                            this.CoreEnginePlanRun(this.machineInformation);
                            if (this.Worktable != null)
                            {
                                // The waste entry of the master tip rack socket, which the
                                // pass created with the waste bottle above.
                                SocketTO wasteSockets = Worktable.Sockets.Where(s => s.SocketName.Contains(SocketName.FormMasterTipRack)).FirstOrDefault();
                                WasteTO wasteTO = wasteSockets.WasteBottleTO.FirstOrDefault();
                                // The waste this run will add plus the waste already in the
                                // bottle.
                                double availableWasteVolume = wasteTO.RequiredVolume + wasteTO.CurrentWasteVolume;

                                // The four branches cover every case, so a status is always set.
                                // For example, with capacity 1000, current 300 and required 400,
                                // the total is 700. If AvailableVolume is 700, it is above zero
                                // and differs from capacity, so the result is AVAILABLE_FOR_RUN.
                                // With current 700 instead, the total is 1100, which is at least
                                // 1000, so the result is NOT_AVAILABLE_FOR_RUN.
                                if (wasteTO.AvailableVolume <= 0)
                                {
                                    this.Worktable.WasteBottleStatus = WasteBottleStatus.OVERFLOW;
                                    Controller.IsWasteNonempty = true;
                                    Controller.WasteStatus = this.Worktable.WasteBottleStatus;
                                }
                                else if (availableWasteVolume >= wasteTO.WasteBottleCapacity)
                                {
                                    this.Worktable.WasteBottleStatus = WasteBottleStatus.NOT_AVAILABLE_FOR_RUN;
                                    Controller.IsWasteNonempty = true;
                                    Controller.WasteStatus = this.Worktable.WasteBottleStatus;
                                }
                                else if (availableWasteVolume < wasteTO.WasteBottleCapacity && wasteTO.AvailableVolume != wasteTO.WasteBottleCapacity)
                                {
                                    this.Worktable.WasteBottleStatus = WasteBottleStatus.AVAILABLE_FOR_RUN;
                                    Controller.IsWasteNonempty = true;
                                    Controller.WasteStatus = this.Worktable.WasteBottleStatus;
                                }
                                else if (wasteTO.AvailableVolume == wasteTO.WasteBottleCapacity)
                                {
                                    // EMPTY is the only status that marks the waste as empty on
                                    // the controller. It is reached only when available volume
                                    // equals capacity and the total stays below capacity.
                                    this.Worktable.WasteBottleStatus = WasteBottleStatus.EMPTY;
                                    Controller.IsWasteNonempty = false;
                                    Controller.WasteStatus = this.Worktable.WasteBottleStatus;
                                }

                                // The busy caption changes to the calibration message while
                                // calibration status is updated on the final sockets.
                                this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.StartCalibrationStatusCheckMessage));
                                (this.busyDialogViewModel as BusyDialogViewModel).CaptionText = Messages.WorktablePlanning_CheckCalibration_Msg;
                                this.UpdatedCalibrationStatus(this.Worktable.Sockets);
                                this.GetLogger().Log(RalsatraLogLevel.INFO, RalsatraLogCategory.APPLICATION, new RalsatraMessage(LogMessageKeys.EndCalibrationStatusCheckMessage));

                                // Sorting, command re-evaluation and handler wiring happen after
                                // all socket content and statuses are final.
                                this.GetSortedSockets();

                                this.ReevaluateCommandsCanExecute();
                                this.AddHandler();
                                // The next load only plans again while this flag is true; the run
                                // page branch below clears it.
                                this.IsTheFirtValidationCompleted = true;
                            }

                            if (_slim != null)
                            {
                                // The handle is cleared before the completed event is published,
                                // so a handler that triggers another load can start a new pass.
                                _slim.Reset();
                            }

                            this.EventAggregator.GetEvent<WorktablePlanCompletedEvent>().
                                           Publish(new WorktablePlanCompletedEventArgs());
                        }
                        catch (Exception e)
                        {
                            // Any failure in the pass is logged as a core engine connection
                            // failure, and a failed completed event is published.
                            this.LogException(e, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                            // A failure at any step clears the handle the same way, so the step
                            // can be planned again later.
                            _slim.Reset();
                            this.EventAggregator.GetEvent<WorktablePlanCompletedEvent>().
                                Publish(new WorktablePlanCompletedEventArgs { IsFailed = true });
                        }
                    });
                }

                // This runs right after the task starts, so it may run before or during the
                // planning pass.
                if (Controller.ExperimentStatus == ExperimentStatus.Loaded)
                {
                    // A loaded experiment shows its saved, already run table with the view
                    // disabled, and its first unavailable socket is selected.
                    this.IsViewEnabled = false;
                    this.Worktable = Controller.LoadSavedAndExecutedWorkTable();
                    this.Worktable.WasteBottleVisible = true;
                    SocketTO socket = this.Worktable.Sockets.Where(_ => !_.IsAvailable).FirstOrDefault();
                    socket.IsSelected = true;
                }
                else
                {
                    if (this.IsActive)
                    {
                        // The deactivate check subscription is made on every load while the step
                        // is active.
                        this.EventAggregator.GetEvent<DeactivateWorkTableCheckEvent>().Subscribe(this.OnDeactivateWorkTable);
                    }

                    if (!this.IsReagentLoadingDone)
                    {
                        this.DisableWorkTable();
                    }

                    // On the run page with a table present, the flag is cleared so the next load
                    // does not plan. This branch also returns before the event subscriptions
                    // below.
                    if (this.Worktable != null && Controller.IsRunPage)
                    {
                        this.IsTheFirtValidationCompleted = false;
                        return;
                    }

                    Controller.IsWorktableInvalid = false;
                }

                this.EventAggregator.GetEvent<CancelUndoEvent>().Subscribe(this.OnUndoRedoCancel);
                this.EventAggregator.GetEvent<InstrumentStatusEvent>().Subscribe(this.InstrumentStatusUpdate);
                // IsViewEnabled is read when this line runs, not when the background pass
                // finishes.
                var disableNextOnWorktableEventArgs = new DisableNextOnWorktableEventArgs(this.IsViewEnabled);
                this.EventAggregator.GetEvent<DisableNextOnWorktableEvent>().Publish(disableNextOnWorktableEventArgs);
            }
        }

        #endregion
    }
}
