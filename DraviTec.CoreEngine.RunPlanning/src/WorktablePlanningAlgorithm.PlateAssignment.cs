using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;

namespace DraviTec.CoreEngine.RunPlanning
{
    #region Class Documentation

    /// <summary>
    ///   PlanningAlgorithm calculates destination position for the plates from worktable
    /// </summary>
    /// <threadsafety static="false" instance="false" />
    #endregion Class Documentation

    public partial class WorktablePlanningAlgorithm : IWorktablePlanningAlgorithm
    {
        #region Private Member Functions

        /// <summary>
        ///   Assign position to Input and Output Plate.
        ///   The input/output plates or adapters and their extensions are taken from the worktable,
        ///   their sockets are reset and they are assigned to suitable positions
        ///   in descending order.
        ///   
        ///   If there are no suitable positions available the exception is raised.
        /// </summary>
        /// <exception cref="NotSuitablePositionFoundForInputOutputPlateException">NotSuitablePositionFoundForInputOutputPlateException</exception>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP: required")]
        private bool AssignPositionForInputOutputPlate()
        {
            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputOutputPlate));

            // Each query is evaluated twice: once to test for a match, then again to take a deep
            // clone. Planning then works on the clones while the live sockets are reset below.
            // Only the first Input or Inout socket that holds labware (a plate, an adapter or an
            // accessory) is taken, so a second input plate is ignored.
            var inputPlate = runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && (Item.SocketType == SocketType.Input || Item.SocketType == SocketType.Inout)).FirstOrDefault() == null
                ? null
                : runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && (Item.SocketType == SocketType.Input || Item.SocketType == SocketType.Inout)).FirstOrDefault().DeepClone();
            // An extension here means labware that sits in the C1 extension position with
            // IsExtended set. It is cloned the same way so that its data survives the ResetSocket
            // call further down.
            var inputPlateExtensionInC1 = runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && Item.SocketPositionName == WorktableSetup.SocketC1ExtensionName && Item.IsExtended == true).FirstOrDefault() == null
                ? null
                : runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && Item.SocketPositionName == WorktableSetup.SocketC1ExtensionName && Item.IsExtended == true).FirstOrDefault().DeepClone();
            var inputPlateExtensionInC2 = runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && Item.SocketPositionName == WorktableSetup.SocketC2ExtensionName && Item.IsExtended == true).FirstOrDefault() == null
                ? null
                : runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketContent != null && Item.SocketPositionName == WorktableSetup.SocketC2ExtensionName && Item.IsExtended == true).FirstOrDefault().DeepClone();

            //Input to C1 , and Input extension too if it exists
            var allInputOutputPlates = new List<WorktableSocket>();
            // Each found item gets its extension sizes refreshed, its live socket freed, and its
            // clone queued. The clones keep the original SocketNumber and SocketType, which drive
            // the ordering and the log messages later.
            if (inputPlate != null)
            {
                UpdatedSocketExtensions(inputPlate);
                runConfiguration.WorktableSetup.SocketC1.ResetSocket();
                allInputOutputPlates.Add(inputPlate);
            }
            // A plate whose extension occupies C2 frees C2, not C1. This item is queued before the
            // C1 extension, but the descending sort below decides the order it is processed in.
            if (inputPlateExtensionInC2 != null)
            {
                UpdatedSocketExtensions(inputPlateExtensionInC2);
                runConfiguration.WorktableSetup.SocketC2.ResetSocket();
                allInputOutputPlates.Add(inputPlateExtensionInC2);
            }
            // C1 can be reset twice when both an input plate and a C1 extension are found, so
            // ResetSocket has to tolerate being called on an already empty socket.
            if (inputPlateExtensionInC1 != null)
            {
                UpdatedSocketExtensions(inputPlateExtensionInC1);
                runConfiguration.WorktableSetup.SocketC1.ResetSocket();
                allInputOutputPlates.Add(inputPlateExtensionInC1);
            }

            //process in both cases input and output plate
            foreach (var socket in allInputOutputPlates.OrderByDescending(Item => Item.SocketNumber))
            {
                // The content may sit directly in the socket or be wrapped in an Accessory. Both
                // layers are unwrapped here so the plate or adapter id can be logged.
                Plate plate = null;
                Adapter adapter = null;
                Accessory accessory = null;

                // When the content is an Accessory, any plate or adapter is taken from inside it
                // rather than from the socket itself.
                if (socket.SocketContent is Accessory)
                {
                    accessory = socket.SocketContent as Accessory;
                    plate = accessory.SocketContent as Plate;
                    adapter = accessory.SocketContent as Adapter;
                }
                else
                {
                    plate = socket.SocketContent as Plate;
                    adapter = socket.SocketContent as Adapter;
                }

                // A plate takes priority over an adapter. Content that is neither is skipped
                // silently and does not count as a failure.
                if (plate != null)
                {
                    //Log message for input/output plate
                    if (socket.SocketType == SocketType.Output)
                    {
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForOutputPlate, plate.PlateId));
                    }
                    else
                    {
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputPlate, plate.PlateId));
                    }

                    //assign position for plate and plateExtension too
                    if (this.AssignPositionForPlate(socket))
                    {
                        // On success the next queued item is planned. Items already placed stay
                        // placed, because nothing is rolled back on a later failure.
                        continue;
                    }
                    else
                    {
                        //Log message for input/output plate failure
                        if (socket.SocketType == SocketType.Output)
                        {
                            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForOutputPlateFailed, plate.PlateId));
                        }
                        else
                        {
                            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputPlateFailed, plate.PlateId));
                        }

                        // Processing stops at the first plate that cannot be placed. In practice
                        // AssignPositionForPlate throws rather than returning false, so this
                        // branch is normally reached through the exception instead.
                        return false;
                    }
                }
                else if (adapter != null)
                {
                    //Log message for input/output adapter
                    if (socket.SocketType == SocketType.Inout)
                    {
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputOutputAdapter, adapter.AdapterId));
                    }
                    else if (socket.SocketType == SocketType.Output)
                    {
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForOutputAdapter, adapter.AdapterId));
                    }
                    else
                    {
                        monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputAdapter, adapter.AdapterId));
                    }

                    // Adapter placement runs only when the socket holds no plate. A false result
                    // stops the remaining items and leaves earlier placements in effect.
                    if (!this.AssignPositionForAdapter(socket))
                    {
                        //Log message for input/output adapter failure
                        if (socket.SocketType == SocketType.Inout)
                        {
                            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputOutputAdapterFailed, adapter.AdapterId));
                        }
                        else if (socket.SocketType == SocketType.Output)
                        {
                            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForOutputAdapterFailed, adapter.AdapterId));
                        }
                        else
                        {
                            monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignPositionForInputAdapterFailed, adapter.AdapterId));
                        }
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the socket extensions, in case of plate the extensions are fetched from DB and
        /// in case of adapter the values present in the xml are taken
        /// </summary>
        /// <param name="inputSocket">socket which contains the plate/adapter/accessoty</param>
        private void UpdatedSocketExtensions(WorktableSocket inputSocket)
        {
            // Extension sizes are refreshed only when the quadrant option requires cross-socket
            // planning. Otherwise the values already on the content are kept as they are.
            var quadrantOption = this.runConfiguration.WorktableSetup.Quadrant.QuadrantOption;

            if (quadrantOption.RequireCrossSocketPlannig())
            {
                // These are the cloned contents, so the database sizes are written to the copies
                // being planned and not to the reset live sockets.
                var plate = inputSocket.SocketContent as Plate;
                var adapter = inputSocket.SocketContent as Adapter;
                var accessory = inputSocket.SocketContent as Accessory;

                if (plate != null)
                {
                    // This assumes every plate id exists in the inventory database. A missing
                    // record fails here when dbPlate is dereferenced.
                    var dbPlate = this.inventoryManagement.GetPlateFromDB(plate.PlateId);
                    plate.SocketExtensionX = dbPlate.SocketExtensionX;
                    plate.SocketExtensionY = dbPlate.SocketExtensionY;
                }

                if (adapter != null)
                {
                    var dbAdapter = this.inventoryManagement.GetAdapterFromDB(adapter.AdapterId);
                    adapter.SocketExtensionX = dbAdapter.SocketExtensionX;
                    adapter.SocketExtensionY = dbAdapter.SocketExtensionY;
                }
                // Accessories carry no sizes of their own here. Only the plate or adapter they
                // wrap gets its extension values refreshed.
                if (accessory != null)
                {
                    var accPlate = accessory.SocketContent as Plate;
                    if (accPlate != null)
                    {
                        var dbAccessoryPlate = this.inventoryManagement.GetPlateFromDB(accPlate.PlateId);
                        accPlate.SocketExtensionX = dbAccessoryPlate.SocketExtensionX;
                        accPlate.SocketExtensionY = dbAccessoryPlate.SocketExtensionY;
                    }
                    var accAdapter = accessory.SocketContent as Adapter;
                    if (accAdapter != null)
                    {
                        var dbAccessoryAdapter = this.inventoryManagement.GetAdapterFromDB(accAdapter.AdapterId);
                        accAdapter.SocketExtensionX = dbAccessoryAdapter.SocketExtensionX;
                        accAdapter.SocketExtensionY = dbAccessoryAdapter.SocketExtensionY;
                    }
                }
            }
        }

        /// <summary>
        ///   Check is there is enough space to assigned the plate
        ///   with extensions if it is mapped to DB.
        ///   If not mapped then try to assign the plate to any free instrument
        ///   from highest socket number.
        /// </summary>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "PP:Can't avoid.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "PP:Can't avoid.")]
        private bool AssignPositionForPlate(WorktableSocket clonedInputOutputSocket)
        {
            // The accessory is kept so that it can be placed back around the plate at the chosen
            // destination.
            Accessory accessory = null;
            Plate plate = null;

            if (clonedInputOutputSocket.SocketContent is Accessory)
            {
                accessory = clonedInputOutputSocket.SocketContent as Accessory;
                plate = accessory.SocketContent as Plate;
            }
            else
            {
                plate = clonedInputOutputSocket.SocketContent as Plate;
            }

            // The unit of work covers the database reads made by GetPlateFromDB during this
            // placement.
            using (var unitOfWork = this.unityContainer.Resolve<IUnitOfWorkFactory>().Create())
            {
                // plate is assumed to be non-null. The caller only invokes this method after
                // finding a Plate either directly in the socket or inside an Accessory.
                var plateInDB = this.inventoryManagement.GetPlateFromDB(plate.PlateId);
                bool isSuitableFound = false;

                //Check if input socket contains the plate
                var inputSocketfromWTSetup = runConfiguration.WorktableSetup.GetAllSockets().Where(Item => Item.SocketPositionName == clonedInputOutputSocket.SocketPositionName).SingleOrDefault();


                // The plate goes back to its original socket if the database maps it there, the
                // freed socket is empty, and the socket is not taken by another plate's extension.
                // Otherwise the mapped sockets are searched.
                if (plateInDB.SocketPlateMappingList.Any(socketplatemapping => socketplatemapping.SocketId == clonedInputOutputSocket.SocketId) 
                    && inputSocketfromWTSetup.SocketContent == null && !inputSocketfromWTSetup.IsExtended)
                {
                    // The accessory is put back around the plate so that the nesting stays the
                    // same as before planning.
                    if (accessory != null)
                    {
                        inputSocketfromWTSetup.SocketContent = accessory;
                        accessory.SocketContent = plate;
                        
                    }
                    else
                    {
                        inputSocketfromWTSetup.SocketContent = plate;
                    }
                    // The destination takes over the original Input, Output or Inout role, so
                    // later steps still know what the plate is used for.
                    inputSocketfromWTSetup.SocketType = clonedInputOutputSocket.SocketType;
                    inputSocketfromWTSetup.SocketContent.SocketExtensionX = plateInDB.SocketExtensionX;
                    inputSocketfromWTSetup.SocketContent.SocketExtensionY = plateInDB.SocketExtensionY;
                    // The clone is not cleared on this path, unlike on the search path below.
                    isSuitableFound = true;
                }
                else
                {
                    //reverseorder the socket mapping things so that we will get sockets in the reverse order of instrument position.
                    foreach (var socketPlateMapping in plateInDB.SocketPlateMappingList.Reverse())
                    {
                        //First check if socket is available on worktable setup
                        if (socketPlateMapping.Socket.Instrument.InstrumentType == (int)monitoringManager.Instrument.InstrumentType)
                        {
                            // Only sockets that belong to the current instrument type are
                            // considered. The mapping list is walked in reverse, so for example
                            // mappings A, B, C are tried in the order C, B, A.
                            WorktableSocket existingSocketInWorktableSetup =
                                this.runConfiguration.WorktableSetup.GetAllSockets()
                                .Where(
                                    Item => Item.SocketId == socketPlateMapping.SocketId).FirstOrDefault();

                            // CR: Jump if we are trying to assign any position for plate to IPP, OPP
                            if (existingSocketInWorktableSetup != null && !existingSocketInWorktableSetup.SocketName.ToUpperInvariant().Equals("IPP")
                                && !existingSocketInWorktableSetup.SocketName.ToUpperInvariant().Equals("OPP")
                                && existingSocketInWorktableSetup.SocketContent == null && !existingSocketInWorktableSetup.IsExtended)
                            {
                                //If plate has extensions ensure that position to extend is free and not already extended
                                if (plateInDB.SocketExtensionX > 0 || plateInDB.SocketExtensionY > 0)
                                {
                                    // X takes precedence: when both extensions are greater than
                                    // zero, only the X neighbour is checked and reserved.
                                    String socketName = "";

                                    // The neighbour is found by socket name. If that name does not
                                    // exist in the setup, socketExtension is null and the check
                                    // below fails.
                                    if (plateInDB.SocketExtensionX > 0)
                                    {
                                        socketName = existingSocketInWorktableSetup.SocketExtensionXName;
                                    }
                                    else
                                    {
                                        socketName = existingSocketInWorktableSetup.SocketExtensionYName;
                                    }

                                    var socketExtension = this.runConfiguration.WorktableSetup.GetAllSockets()
                                        .Where(socket => socket.SocketName == socketName).FirstOrDefault();

                                    // The neighbour is marked as extended before the plate is
                                    // placed, so later items cannot claim it.
                                    if (!socketExtension.IsExtended && socketExtension.SocketContent == null)
                                    {
                                        socketExtension.IsExtended = true;
                                    }
                                    else
                                    {
                                        // Error cannot assign extension break the inner loop only -> continue
                                        continue;
                                    }
                                }

                                //assign position to plate
                                if (accessory != null)
                                {
                                    // The target is filtered by instrument type, by name and by
                                    // being free and not extended.
                                    existingSocketInWorktableSetup.SocketContent = accessory;
                                    accessory.SocketContent = plate;
                                }
                                else
                                {
                                    existingSocketInWorktableSetup.SocketContent = plate;
                                }

                                // The database sizes are written onto the placed content, so later
                                // planning sees how far this plate extends.
                                existingSocketInWorktableSetup.SocketContent.SocketExtensionX = plateInDB.SocketExtensionX;
                                existingSocketInWorktableSetup.SocketContent.SocketExtensionY = plateInDB.SocketExtensionY;
                                existingSocketInWorktableSetup.SocketType = clonedInputOutputSocket.SocketType;
                                
                                // CR: Remove input occupation
                                clonedInputOutputSocket.SocketContent = null;
                                // Clearing the clone marks the input occupation as released. The
                                // clone is not used again after this call.
                                clonedInputOutputSocket.SocketType = SocketType.NoType;
                                isSuitableFound = true;
                                // The search stops at the first socket that accepts the plate.
                                monitoringManager.Log(RalsatraLogLevel.Info, CoreEngineLogCategory.Protocol, new RalsatraMessage(Resources.LogMessages.MessageKeys.RunPlanning_AssignedPositionForPlate, plate.PlateId, existingSocketInWorktableSetup.SocketName));
                                break;
                            }
                        }
                    }
                }

                //If no suitable found in given code throw exception
                if (!isSuitableFound)
                {
                    // The exception carries only this plate's name, even though several items may
                    // have been queued for planning.
                    List<string> inputOutputPlates = new List<string>();
                    inputOutputPlates.Add(plate.Name);
                    throw new NotSuitablePositionFoundForInputOutputPlateException(null, inputOutputPlates, null);
                }
            }
            // Reaching this point means a position was found, because every failure path throws
            // above.
            return true;
        }

        #endregion Private Member Functions
    }
}
