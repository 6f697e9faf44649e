/*
 * Works out how many tips of each type a command list uses, checks the calibration state of
 * worktable content against inventory management, and places tip racks into worktable sockets to
 * cover a tip demand. CalculateRequiredTips threads one capacity and one operation count through
 * every command, so each command starts from the state the previous one left. It returns counts
 * keyed by tip id, including tip types with zero use. AssignPositionForTips consumes a dictionary
 * of that shape: it fills the sockets each rack template maps to and raises the run
 * configuration's refill warning when they cannot hold enough. UpdateCalibrationStatus walks all
 * sockets and sets IsCalibrated on their content through the private Check methods, each of which
 * asks inventory management, logs each answer at debug level and turns any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using static DraviTec.CoreEngine.RunPlanning.Resources.LogMessages;
using DraviTec.CoreEngine.RunProcessing.Commands;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Internationalization;
using System.Diagnostics.CodeAnalysis;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.DataTypes;
using PlatePosition = DraviTec.CoreEngine.ObjectModel.Worktable.PlatePosition;

namespace DraviTec.CoreEngine.RunPlanning
{
    /// <summary>
    /// Algorithm to perform worktable planning.
    /// </summary>
    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        /// <summary>
        /// Calculate the required tips.
        /// </summary>
        /// <param name="commandList">Command list.</param>
        /// <returns>A required tips list.</returns>
        [Tag("ServiceCall")]
        public Dictionary<string, int> CalculateRequiredTips(List<RunProcessing.Commands.Command> commandList)
        {
            // Counts are keyed by tip capacity while they are summed. Every capacity that
            // inventory offers is seeded at 0, in ascending capacity order, so tip types no
            // command uses still appear in the result with a count of 0.
            Dictionary<QGVolume, int> tipList = new Dictionary<QGVolume, int>();
            var availableTips = this.inventoryManagement.GetAllAvailableTipTypes();

            foreach (var availableTip in availableTips.OrderBy(tip => tip.Capacity))
            {
                if (tipList.ContainsKey(availableTip.Capacity) == false)
                {
                    tipList.Add(availableTip.Capacity, 0);
                }
            }

            // Running state shared by all commands. Both values are passed by ref, so each command
            // continues from the capacity and operation count the previous command left; they
            // start at -1 and 0 before the first command.
            var currentCapacity = (QGVolume)(-1d);
            int currentOperationCount = 0;

            foreach (var command in commandList)
            {
                var commandTipList = command.CalculateRequiredTips(ref currentCapacity, ref currentOperationCount);

                foreach (var commandTip in commandTipList)
                {
                    // Capacities that a command returns but inventory did not list are added as
                    // new entries rather than dropped. Example: seeded {50:0, 200:0}, with
                    // commands returning {200:3} and then {200:2, 1000:1}, gives {50:0, 200:5,
                    // 1000:1}.
                    if (tipList.ContainsKey(commandTip.Key))
                    {
                        tipList[commandTip.Key] += commandTip.Value;
                    }
                    else
                    {
                        tipList.Add(commandTip.Key, commandTip.Value);
                    }
                }
            }

            var requiredTips = new Dictionary<string, int>();

            foreach (var tip in tipList)
            {
                // Capacity keys are turned into tip ids through inventory. Two capacities that
                // resolve to the same TipId would make Add throw, so this mapping must be
                // one-to-one.
                var tipType = this.inventoryManagement.GetTipFromTipCapacity(tip.Key);
                requiredTips.Add(tipType.TipId, tip.Value);
            }

            return requiredTips;
        }

        /// <summary>
        /// Update the calibration status of all objects in the CoreEngine worktable.
        /// </summary>
        [Tag("ServiceCall")]
        private void UpdateCalibrationStatus()
        {
            // With the calibration check setting off, nothing is queried and every IsCalibrated
            // flag keeps the value it already had.
            if (Resources.Constants.Settings.isCalibrationcheckEnabled.Equals(false))
            {
                return;
            }

            var allSockets = this.runConfiguration.WorktableSetup.GetAllSockets();
            // Only sockets holding a plate, adapter, accessory or tip rack are visited. Empty
            // sockets and any other content keep their flags.
            foreach (var socket in allSockets.Where(socket => ((socket.SocketContent as Plate) != null) || ((socket.SocketContent as Adapter) != null) || ((socket.SocketContent as Accessory) != null) || ((socket.SocketContent as TipRack) != null)))
            {
                //Update the CoreEngine worktable calibration status.
                var currentPlate = socket.SocketContent as Plate;
                var currentAdapter = socket.SocketContent as Adapter;
                var currentAccessory = socket.SocketContent as Accessory;
                var currentTipRack = socket.SocketContent as TipRack;

                // An accessory is looked through: its own content selects the plate or adapter
                // branch, while the flag is still written on the accessory, because that is
                // socket.SocketContent. An accessory holding neither a plate nor an adapter
                // matches no branch and is left unchanged.
                if (currentAccessory != null)
                {
                    currentPlate = currentAccessory.SocketContent as Plate;
                    currentAdapter = currentAccessory.SocketContent as Adapter;
                }

                if (currentPlate != null)
                {
                    // A plate needs both its XY calibration at this socket and a Z calibration
                    // with an empty adapter id. The accessory id is passed when an accessory sits
                    // underneath; otherwise an empty string is passed.
                    if (CheckPlateXYCalibrationExist(socket.SocketName, currentPlate.PlateId) && CheckPlateZCalibrationExist(currentPlate.PlateId, string.Empty, (currentAccessory != null) ? currentAccessory.AccessoryId : string.Empty))
                    {
                        socket.SocketContent.IsCalibrated = true;
                    }
                    else
                    {
                        socket.SocketContent.IsCalibrated = false;
                    }
                }
                else if (currentAdapter != null)
                {
                    // An adapter starts as calibrated. An adapter with neither a plate nor tubes
                    // stays true without any inventory query.
                    socket.SocketContent.IsCalibrated = true;

                    if (currentAdapter.Plate != null)
                    {
                        // With a plate on the adapter, the flag is decided by the adapter's XY at
                        // this socket together with the plate's Z for this adapter.
                        if (CheckAdapterXYCalibrationExist(socket.SocketName, currentAdapter.AdapterId) && CheckPlateZCalibrationExist((currentAdapter.Plate as Plate).PlateId, currentAdapter.AdapterId, (currentAccessory != null) ? currentAccessory.AccessoryId : string.Empty))
                        {
                            socket.SocketContent.IsCalibrated = true;
                        }
                        else
                        {
                            socket.SocketContent.IsCalibrated = false;
                        }
                    }

                    // The tube check can only lower the flag: a pass keeps the plate result, and a
                    // failure sets false. If the adapter XY check fails, && skips the Z check, so
                    // the tubes' own IsCalibrated flags are not updated.
                    if (currentAdapter.Tubes.Count > 0)
                    {
                        if (CheckAdapterXYCalibrationExist(socket.SocketName, currentAdapter.AdapterId) && CheckAdapterZCalibrationExist(currentAdapter, (currentAccessory != null) ? currentAccessory.AccessoryId : string.Empty))
                        {
                        }
                        else
                        {
                            socket.SocketContent.IsCalibrated = false;
                        }
                    }
                }
                else if (currentTipRack != null)
                {
                    // Tip racks are judged on XY calibration alone.
                    if (CheckTipRackXYCalibrationExist(socket))
                    {
                        socket.SocketContent.IsCalibrated = true;
                    }
                    else
                    {
                        socket.SocketContent.IsCalibrated = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the TipRack XY calibration status.
        /// </summary>
        /// <param name="socket">The socket.</param>
        /// <returns>True if exists.</returns>   
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Can't avoid.")]
        private bool CheckTipRackXYCalibrationExist(WorktableSocket socket)
        {
            try
            {
                // If the socket content is not a TipRack, availableTipRack is null. The exception
                // that follows is caught below and the method returns false.
                var availableTipRack = socket.SocketContent as TipRack;

                if (this.inventoryManagement.CheckTipRackXYCalibrationStatus(socket.SocketName, availableTipRack.TipRackId))
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationExistsForTipRack, availableTipRack.TipRackId));
                    return true;
                }
                else
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationNotExistsForTipRack, availableTipRack.TipRackId));
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure, including one raised inside inventory management, counts as not
                // calibrated and is not logged.
                return false;
            }
        }

        /// <summary>
        /// Checks the plate Z calibration exist.
        /// </summary>
        /// <param name="plateId">The plate id.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <param name="accessoryId">The accessory id.</param>
        /// <returns>True if exists.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Can't avoid.")]
        private bool CheckPlateZCalibrationExist(string plateId, string adapterId, string accessoryId)
        {
            try
            {
                // Z calibration is looked up by plate, adapter and accessory id together. Callers
                // pass an empty string for whichever of the adapter or accessory is absent.
                if (this.inventoryManagement.CheckPlateZCalibrationStatus(plateId, adapterId, accessoryId))
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_ZCalibrationExistsForPlate, plateId));
                    return true;
                }
                else
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_ZCalibrationNotExistsForPlate, plateId));
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the plate XY calibration exist.
        /// </summary>
        /// <param name="socketName">The socket name.</param>
        /// <param name="plateId">The plate id.</param>
        /// <returns>True if exists.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Can't avoid.")]
        private bool CheckPlateXYCalibrationExist(string socketName, string plateId)
        {
            try
            {
                if (this.inventoryManagement.CheckPlateXYCalibrationStatus(socketName, plateId))
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationExistsForPlate, plateId));
                    return true;
                }
                else
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationNotExistsForPlate, plateId));
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the adapter XY calibration exist.
        /// </summary>
        /// <param name="socketName">The socket name.</param>
        /// <param name="adapterId">The adapter id.</param>
        /// <returns>True if exists.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Can't avoid.")]
        private bool CheckAdapterXYCalibrationExist(string socketName, string adapterId)
        {
            try
            {
                // Follows the same pattern as the plate XY check, keyed by socket name and adapter
                // id. Its result feeds both adapter branches of UpdateCalibrationStatus.
                if (this.inventoryManagement.CheckAdapterXYCalibrationStatus(socketName, adapterId))
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationExistsForAdapter, adapterId));
                    return true;
                }
                else
                {
                    this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_XYCalibrationNotExistsForAdapter, adapterId));
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the adapter Z calibration exist.
        /// </summary>
        /// <param name="adapter">The adapter.</param>
        /// <param name="accessoryId">The accessory id.</param>
        /// <returns>True if exists.</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "PP:Can't avoid.")]
        private bool CheckAdapterZCalibrationExist(Adapter adapter, string accessoryId)
        {
            // The result stays true unless some tube fails, so an adapter whose tubes all have
            // empty ids passes.
            var zcalibrationResult = true;
            try
            {
                foreach (var content in adapter.Tubes)
                {
                    var tube = content as Tube;
                    // Tubes without an id are skipped and keep their previous IsCalibrated value.
                    if (string.IsNullOrEmpty(tube.TubeId) == false)
                    {
                        // Each tube is checked at its position label within the adapter, under the
                        // given accessory id.
                        if (this.inventoryManagement.CheckAdapterZCalibrationStatus(adapter.AdapterId, tube.TubeId, ((LiquidContainer)tube).Position.Label, accessoryId))
                        {
                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_ZCalibrationExistsForAdapter, adapter.AdapterId, tube.TubeId));
                            tube.IsCalibrated = true;
                        }
                        else
                        {
                            this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_ZCalibrationNotExistsForAdapter, adapter.AdapterId, tube.TubeId));
                            tube.IsCalibrated = false;
                            // The loop does not stop at the first failure, so every tube with an
                            // id gets its own flag set.
                            zcalibrationResult = false;
                        }
                    }
                }

                return zcalibrationResult;
            }
            catch (Exception)
            {
                // An exception part way through returns false. Tubes checked before it keep the
                // flags already set on them.
                return false;
            }
        }

        /// <summary>
        /// Assign position for tips.
        /// </summary>
        /// <param name="requiredTips">Required tip list.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "PP:Can't avoid.")]
        [Tag("ServiceCall")]
        private void AssignPositionForTips(Dictionary<string, int> requiredTips)
        {
            // Placement runs only when the worktable check setting is on. Otherwise the sockets
            // and the refill warning flag are left as they were.
            if (Resources.Constants.Settings.isWorktableCheckEnabled)
            {
                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_AssignPositionForTips));

                var isAdditionalTipsRequired = false;
                TipRack selectiveTipRackList = null;

                // The flag is cleared first so that the warning reflects only the shortfall found
                // in this call.
                this.runConfiguration.ShowUserWarningMessageForTipRefill = false;

                foreach (var requiredTip in requiredTips)
                {
                    // The container is asked for the repository once per tip type. The template it
                    // returns supplies the rack id, the tip details, the layout and the ordered
                    // socket mappings tried below.
                    var suitableTipRack = this.unityContainer.Resolve<IPlateRepository>().GetSuitableTipRackForTip(requiredTip.Key);
                    var remainingTipCount = requiredTip.Value;
                    // This is reset for each tip type, so a shortfall is never added to a rack
                    // placed for an earlier tip type.
                    selectiveTipRackList = null;
                    foreach (var socketTipRackMapping in suitableTipRack.SocketTipRackMappingList)
                    {
                        // Socket names are upper-cased before comparing, so the setting values
                        // match only if they are upper-case themselves. Capacity-50 racks never go
                        // to the socket named by TipWorktableSocketName, and capacity-200 racks
                        // never go to the one named by Tip1000WorktableSocketName.
                        if (suitableTipRack.Tip.Capacity == 50 && socketTipRackMapping.Socket.Name.ToUpperInvariant().Equals(Resources.Constants.Settings.TipWorktableSocketName))
                        {
                            continue;
                        }

                        if (suitableTipRack.Tip.Capacity == 200 && socketTipRackMapping.Socket.Name.ToUpperInvariant().Equals(Resources.Constants.Settings.Tip1000WorktableSocketName))
                        {
                            continue;
                        }

                        // The socket of the mapping is used when it is empty or holds a rack of
                        // this type; a socket holding other content is never replaced.
                        var availableSocket = this.runConfiguration.WorktableSetup.GetAllSockets().Where(socket => (socket.SocketContent == null || (socket.SocketContent is TipRack && ((TipRack)socket.SocketContent).TipRackId == suitableTipRack.TipRackId)) && socket.SocketName.Equals(socketTipRackMapping.Socket.SocketName)).FirstOrDefault();

                        if (availableSocket != null)
                        {
                            // The rack the socket holds takes the tips and keeps its positions;
                            // otherwise the placement gets a new rack. The positions of the layout
                            // that the rack lacks start with no tip available. The template from
                            // the repository is not changed.
                            selectiveTipRackList = availableSocket.SocketContent as TipRack ?? new TipRack();
                            // Identity and tip details are copied from the template, overwriting
                            // them on a rack that already sits in the socket.
                            selectiveTipRackList.Name = suitableTipRack.Name;
                            selectiveTipRackList.TipRackId = suitableTipRack.TipRackId;
                            selectiveTipRackList.TipId = suitableTipRack.Tip.TipId;
                            selectiveTipRackList.TipName = suitableTipRack.Tip.Name;
                            selectiveTipRackList.TipCapacity = suitableTipRack.Tip.Capacity;

                            // Only labels the rack does not have yet are added, so the positions
                            // and tip availability of an existing rack are kept.
                            foreach (PlatePosition platePosition in suitableTipRack.PlateLayout.PlatePositionList.Where(layout => !selectiveTipRackList.PositionList.Any(position => position.Label == layout.Label)))
                            {
                                selectiveTipRackList.PositionList.Add(new Position() { IsTipAvailable = false, Label = platePosition.Label, PosX = platePosition.PosX, PosY = platePosition.PosY });
                            }

                            // The first tip type with a count of zero still goes through this
                            // branch but puts nothing in the socket. Its rack object is not used
                            // afterwards.
                            if (remainingTipCount > 0)
                            {
                                availableSocket.SocketContent = selectiveTipRackList;
                                this.monitoringManager.Log(RalsatraLogLevel.Debug, CoreEngineLogCategory.Common, new RalsatraMessage(MessageKeys.RunPlanning_AssignPositionForTipsSuccessfull, suitableTipRack.TipRackId, availableSocket.SocketName));
                                // Capacity per rack is the position count of the mapping's own
                                // rack layout. Example: with 96 positions and 200 tips, the first
                                // socket takes 96 (104 left), the second takes 96 (8 left), the
                                // third takes 8, and the loop stops. The test is strictly greater,
                                // so a remainder equal to the count fills the rack and the loop
                                // goes on with 0 left.
                                if (socketTipRackMapping.TipRack.PlateLayout.PlatePositionList.Count > remainingTipCount)
                                {
                                    selectiveTipRackList.RequiredTipCount = remainingTipCount;
                                    remainingTipCount = 0;
                                    break;
                                }
                                else
                                {
                                    selectiveTipRackList.RequiredTipCount = socketTipRackMapping.TipRack.PlateLayout.PlatePositionList.Count;
                                    remainingTipCount = remainingTipCount - socketTipRackMapping.TipRack.PlateLayout.PlatePositionList.Count;
                                }
                            }
                            else
                            {
                                // Reached when a tip type asks for 0 tips, or when an earlier rack
                                // took exactly the rest. The next usable socket's rack then gets a
                                // count of 0 and ends the search; if that rack already sits in the
                                // socket, the copied fields and added positions stay on it.
                                selectiveTipRackList.RequiredTipCount = remainingTipCount;
                                remainingTipCount = 0;
                                break;
                            }
                        }
                    }

                    // Tips still owed after every mapped socket was tried cannot be placed. They
                    // are added to the last rack placed for this tip type, if any, and the refill
                    // warning is raised.
                    if (remainingTipCount > 0)
                    {
                        isAdditionalTipsRequired = true;
                        if (selectiveTipRackList != null)
                        {
                            selectiveTipRackList.RequiredTipCount += remainingTipCount;
                        }
                    }
                }

                // The warning is raised once any tip type is short. Later tip types that fit do
                // not clear it.
                if (isAdditionalTipsRequired)
                {
                    this.runConfiguration.ShowUserWarningMessageForTipRefill = true;
                }
            }
        }
    }
}
