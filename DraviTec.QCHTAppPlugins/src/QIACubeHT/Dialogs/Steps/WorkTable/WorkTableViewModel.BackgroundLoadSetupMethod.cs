/*
 * Builds the worktable socket list for a run on a background call, guarded by a signal so a second
 * call returns at once while a load is running. It starts with a selected waste bottle socket and
 * a tip chute socket, adds planned reagent sockets when reagents are required, and then appends
 * the controller's prepared worktable sockets after adjusting their tip racks and output sockets.
 * Any positions still missing are added as unavailable placeholders. The full list becomes the new
 * Worktable. Its tip racks are then copied into the worktable setup, which goes to the core engine
 * plan run, and the waste bottle and calibration statuses are derived from it. A
 * WorktablePlanCompletedEvent reports success or failure, and the signal is reset on each exit
 * after it has been set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Progress;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.CommonDialogs.Events;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure;
using DraviTec.CoreApp.Infrastructure.Interfaces;
using DraviTec.CoreApp.ObjectModel.DataType;
using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.LogMessages.MessageKeys;
using Messages = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.Messages;
using ErrorMessages = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
using DraviTec.CoreApp.Controls.TransferObject;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Dialogs.Steps.WorkTable
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Required")]
    public partial class WorkTableViewModel : FlexiblePageViewModelBase, IWorkTableViewModel
    {
        /// <summary>
        /// Background worker method for load setup.
        /// </summary>
        private void BackgroundLoadSetupMethod()
        {
            // WaitOne(0) only polls the signal without blocking; a set signal means another load
            // is in progress, so this call leaves all state untouched.
            if (_signalForBackgroundMethodRunning.WaitOne(0))
            {
                return;
            }

            // Marks the load as running; each later exit path resets the signal so a following
            // call can run.
            _signalForBackgroundMethodRunning.Set();

            try
            {
                // A fresh list is created on each load, so sockets from an earlier load are not
                // carried over.
                Sockets = new RalsatraObservableList<SocketTO>();
                Controller.IsPageUpdatingRequired = false;

                // The waste bottle socket is built first and created selected; the waste status
                // check further down relies on a socket carrying a WasteTO.
                _socket = new SocketTO
                {
                    IsAvailable = true,
                    IsSelected = true
                };

                _socket.SocketName.Add(SocketName.WasteBottle);
                _socket.WasteBottleTO.Add(new WasteTO());
                Sockets.Add(_socket);

                // The _socket field is reused here, so after this block it refers to the tip chute
                // socket, not the waste bottle.
                _socket = new SocketTO { IsAvailable = true };
                _socket.SocketName.Add(SocketName.TipChute);
                _socket.TipChuteTO.Add(new TipChuteTO());
                Sockets.Add(_socket);

                GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.StartPlanReagentMessage));
                // An empty reagent plan is treated as a failure, not as "no reagents needed".
                if (Controller.IsReagentRequired())
                {
                    List<SocketTO> result = Controller.PlanReagents();
                    if (result.Count > 0)
                    {
                        Sockets.AddRange(result);
                    }
                    else
                    {
                        // Failure path: the event carries IsFailed, the view is disabled and the
                        // signal is reset before returning, so no worktable is prepared.
                        EventAggregator.GetEvent<WorktablePlanCompletedEvent>().Publish(new WorktablePlanCompletedEventArgs
                        {
                            IsFailed = true
                        });

                        IsViewEnabled = false;
                        _signalForBackgroundMethodRunning.Reset();
                        return;
                    }
                }

                GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.EndPlanReagentMessage));

                GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.PrepareWorktableMessage));

                // The sockets of the prepared worktable are appended after the fixed and reagent
                // sockets, which keeps the waste bottle socket first in the list.
                Worktable = Controller.PrepareWorkTableSetup();

                foreach (SocketTO socket in Worktable.Sockets)
                {
                    // Any tip racks on the socket are replaced by the single rack from the
                    // previous run's setup, which is then validated against the worktable.
                    if (socket.TipRackTO != null && socket.TipRackTO.Count > 0)
                    {
                        GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.StartPreviousWorktableMessage));
                        TipRackTO previousSetup = Controller.GetPreviousRunWorkTableSetup(socket);
                        GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.EndPreviousWorktableMessage));
                        socket.TipRackTO.Clear();
                        socket.TipRackTO.Add(previousSetup);
                        Worktable.ValidateLoaded(socket);
                    }

                    // With output filtering on, the reaction strip socket takes over the output
                    // block's adapter and moves its own plates onto it, and the output block
                    // itself is marked unavailable.
                    if (Controller.IsFilterOutputSocket)
                    {
                        if (socket.SocketName.Any(s => s == SocketName.OutputReactionStrip))
                        {
                            SocketTO outputeSocket = Worktable.Sockets.Where(s => s.SocketName.Any(t => t == SocketName.OutputBlock)).FirstOrDefault();
                            if (outputeSocket != null)
                            {
                                socket.AdapterTO = outputeSocket.AdapterTO;
                                socket.AdapterTO.PlateTO.AddRange(socket.PlateTO);
                                socket.PlateTO.Clear();
                            }

                            // The socket type changes even when no output block socket is found,
                            // in which case its plates stay on the socket itself.
                            socket.SocketType = SocketType.ReactionStripPlatform;
                        }

                        if (socket.SocketName.Any(s => s == SocketName.OutputBlock))
                        {
                            socket.IsAvailable = false;
                        }
                    }

                    Sockets.Add(socket);
                }

                SetAvailableTipCount();

                // For each QCHTSocketName with no socket yet, an unavailable placeholder is added.
                // Enum.Parse maps it by name, so a member without a same-named SocketName throws
                // ArgumentException, which ends in the catch block.
                foreach (QCHTSocketName socketName in Enum.GetValues(typeof(QCHTSocketName)))
                {
                    if (!Worktable.Sockets.Any(s => s.QcHtSocketName == socketName))
                    {
                        if (!Sockets.Any(s => s.QcHtSocketName == socketName))
                        {
                            SocketTO socket = new SocketTO();
                            SocketName socketNameValue = (SocketName)Enum.Parse(typeof(SocketName), socketName.ToString());
                            socket.SocketName.Add(socketNameValue);
                            socket.IsAvailable = false;
                            Sockets.Add(socket);
                        }
                    }
                }

                // The controller's worktable is replaced by one built from the full list, so the
                // waste and calibration checks below also see the fixed, reagent and placeholder
                // sockets.
                Worktable = new WorkTableTO(Sockets);
                GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.CompletePrepareWorktableMessage));
                Worktable.WasteBottleVisible = true;

                foreach (SocketTO sockets in Sockets)
                {
                    // Sockets are matched by DeckPosition to SocketId. SingleOrDefault throws
                    // InvalidOperationException if two setup sockets share an id.
                    WorktableSocket worktableSocket = WorktableSetup.WorktableSetup.GetAllSockets().Where(x => x.SocketId == sockets.DeckPosition).SingleOrDefault();

                    if (sockets.TipRackTO.Count > 0)
                    {
                        // Only the first tip rack of a socket is copied, and ContentType is
                        // converted between the two enums by numeric value.
                        TipRackTO tipRackTo = sockets.TipRackTO.FirstOrDefault();
                        TipRack tipRack = new TipRack();

                        tipRack.TipRackId = tipRackTo.TipRackId;
                        tipRack.Name = tipRackTo.Name;
                        tipRack.TipName = tipRackTo.TipName;
                        tipRack.RequiredTipCount = tipRackTo.RequiredTipCount;
                        tipRack.TipId = tipRackTo.TipId;

                        tipRack.PositionList.AddRange(tipRackTo.Positions.Select(x => new Position()
                        {
                            PositionId = x.PositionId,
                            ContentType = (ContentType)x.ContentType,
                            ContainerId = x.ContainerId,
                            ContainerName = x.ContainerName,
                            AvailableContainerQuantity = x.AvailableContainerQuantity,
                            AvailableVolume = x.AvailableVolume,
                        }));

                        worktableSocket.SocketContent = tipRack;
                    }
                }

                IsViewEnabled = true;

                // Runs in this order: the transform, then _commandWorktableSetup is attached to
                // WorktableSetup, which is then passed to CoreEnginePlanRun.
                TransformIntoWorktableSetup();
                WorktableSetup.WorktableSetup = _commandWorktableSetup;
                CoreEnginePlanRun(WorktableSetup);

                if (Worktable != null)
                {
                    // Finds the first socket with a waste bottle, which is the one added at the
                    // start of the list.
                    SocketTO wasteSocket = Worktable.Sockets.Where(s => s.WasteBottleTO != null && s.WasteBottleTO.Count > 0).FirstOrDefault();
                    WasteTO wasteTo = wasteSocket.WasteBottleTO.FirstOrDefault();
                    // Example with capacity 1000: available 0 gives Error whatever the volumes.
                    // Current 600 plus required 500 is 1100, which gives Full. Current 300 plus
                    // required 500 is 800; with available 700 that gives IsChanged, and with
                    // available equal to 1000 it gives IsEmpty.
                    double requiredVolume = wasteTo.RequiredVolume + wasteTo.CurrentWasteVolume;
                    // Error is checked first, so a zero or negative available volume wins even
                    // when the required volume would fit.
                    if (wasteTo.AvailableVolume <= 0)
                    {
                        Worktable.WasteBottleStatus = WasteBottleStatus.Error;
                        Controller.IsWasteNonempty = true;
                        Controller.WasteStatus = Worktable.WasteBottleStatus;
                    }
                    else if (requiredVolume >= wasteTo.WasteBottleCapacity)
                    {
                        Worktable.WasteBottleStatus = WasteBottleStatus.Full;
                        Controller.IsWasteNonempty = true;
                        Controller.WasteStatus = Worktable.WasteBottleStatus;
                    }
                    else if (requiredVolume < wasteTo.WasteBottleCapacity && wasteTo.AvailableVolume != wasteTo.WasteBottleCapacity)
                    {
                        Worktable.WasteBottleStatus = WasteBottleStatus.IsChanged;
                        Controller.IsWasteNonempty = true;
                        Controller.WasteStatus = Worktable.WasteBottleStatus;
                    }
                    else if (wasteTo.AvailableVolume == wasteTo.WasteBottleCapacity)
                    {
                        // IsEmpty is the only branch that leaves IsWasteNonempty false.
                        Worktable.WasteBottleStatus = WasteBottleStatus.IsEmpty;
                        Controller.IsWasteNonempty = false;
                        Controller.WasteStatus = Worktable.WasteBottleStatus;
                    }

                    // The busy dialog caption is switched before the calibration check so the
                    // dialog reports that step while it runs.
                    GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.StartCalibrationStatusCheckMessage));
                    (_busyDialogContext as BusyDialogViewModel).CaptionText = Messages.WorktablePlanning_CheckCalibration_Msg;

                    UpdatedCalibrationStatus(Worktable.Sockets);
                    GetLogger().Log(RalsatraLogLevel.DEBUG, RalsatraLogCategory.USERACTION, new RalsatraMessage(MessageKeys.EndCalibrationStatusCheckMessage));

                    GetSortedSockets();
                    ReevaluateCommandsCanExecute();
                    AddHandler();
                    _isCalibrationFailed = true;
                }

                if (_signalForBackgroundMethodRunning != null)
                {
                    // The signal is reset before the success event is published.
                    _signalForBackgroundMethodRunning.Reset();
                }

                // Default event args leave IsFailed unset, which marks the plan as completed
                // successfully.
                EventAggregator.GetEvent<WorktablePlanCompletedEvent>().Publish(new WorktablePlanCompletedEventArgs());
            }
            catch (Exception ex)
            {
                // Any failure is logged as a core engine connection failure, and the failed
                // completion event is published.
                LogException(ex, new RalsatraMessage(ErrorMessages.MessageKeys.CoreEngine_Connection_Failed_msg));
                // Resetting here lets a later call start a new load after a failure anywhere in
                // the method.
                _signalForBackgroundMethodRunning.Reset();
                EventAggregator.GetEvent<WorktablePlanCompletedEvent>().Publish(new WorktablePlanCompletedEventArgs
                {
                    IsFailed = true
                });
            }
        }
    }
}
