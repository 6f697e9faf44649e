/*
 * Builds the transfer-object model of the instrument worktable from the kit configuration and the
 * current application data. The run script whose name matches AppData.Runscript is looked up, and
 * its worktable sockets are walked in order, giving one SocketTO per socket. Tip-rack sockets and
 * sockets that are neither the script's input nor its output socket take their content from the
 * assay's preset worktable setup, matched by socket name. The input and output sockets are built
 * from AppData.InputPlateDetails and AppData.OutputPlateDetails. Connection, communication and
 * timeout exceptions are logged rather than thrown, and the proxy is closed and WorkTable cleared
 * on every exit.
 */
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using MessageKeys = DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages.MessageKeys;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Unity.InterceptionExtension;
using Unity; using Unity.Lifetime; using Unity.Resolution; using Unity.Injection;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.GalteLin;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.Infrastructure.Events;
using DraviTec.CoreApp.Infrastructure.Services;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// Application service which encapsulates all configuration related
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "GeneExpressionController is coupled with 83 diffent types. Decresse class coupling.")]
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Public Methods and Operators

        /// <summary>
        /// Preparing worktable For socket
        /// </summary>
        /// <returns>TO enities for worktable</returns>
        [Tag("ServiceCall")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "BM: Required")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "CN : required for worktable planning")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling ",
            Justification = "BM: Required")]
        public WorkTableTO PrepareWorkTableSetup()
        {
            // The run configuration the worktable is planned with, created before the first plan:
            // the chosen run script filled with the experiment's samples and settings.
            if (this.RunConfiguration == null)
            {
                this.RunConfiguration = new RunConfiguration();
                // Runs only when the configuration was just created; a configuration set earlier
                // is reused unchanged by this method.
                this.PopulateRunscriptVariables();
            }

            // The workTableSockets member is replaced with a fresh list on every call, so sockets
            // from an earlier plan are not carried over.
            workTableSockets = new RalsatraObservableList<SocketTO>();
            // The result object exists before the try block so that a value can still be returned
            // when one of the caught exceptions ends the build early.
            var workTableTO = new WorkTableTO(workTableSockets);
            Runscript currentRunscript = null;
            try
            {
                //get the currentscript on which the kit is slected
                currentRunscript = KitConfiguration.Runscript.Where(r => r.Name == AppData.Runscript).FirstOrDefault();

                //Loop for each Socket to be added/displayed in worktable
                foreach (var worktableSocket in currentRunscript.Worktable)
                {
                    // One socket transfer object per run-script socket, added to workTableSockets
                    // at the end of the loop body whatever branch was taken.
                    SocketTO socketTo = new SocketTO();

                    // Socket Name, Add to socket name collection
                    socketTo.SocketName.Add(
                        (SocketName)
                            Enum.Parse(typeof(SocketName),
                                Enum.GetName(typeof(ObjectModel.KitConfigurations.SocketPosition), worktableSocket.Name)));

                    //Checking the worktable socket enity content if it is of type TipRack
                    if (worktableSocket.SocketContent.GetType() == typeof(ObjectModel.KitConfigurations.TipRack))
                    {
                        // The preset sockets come from the selected assay's worktable setup; they
                        // supply the actual tip rack for this position.
                        var worktableSocketsList = AppData.QGAssay.WorktableSetup.GetAllSockets();

                        // Each preset socket's Name is parsed into SocketName and compared with
                        // the single name just added to socketTo, and the first match wins. A
                        // preset name with no matching SocketName member makes Enum.Parse throw
                        // ArgumentException.
                        var worktableSocketPreset =
                            worktableSocketsList.Where(
                                worksocket => socketTo.SocketName.Contains((SocketName)Enum.Parse(typeof(SocketName), worksocket.Name))).FirstOrDefault();
                        // The preset's content must be a worktable TipRack; any other content type
                        // gives null here and the socket is treated as having no tip rack.
                        var socketTipRack = worktableSocketPreset != null
                            ? worktableSocketPreset.SocketContent as DraviTec.Common.ObjectModel.Worktable.TipRack
                            : null;

                        // A tip rack is reported only when the preset for the same socket name
                        // holds one; the kit script alone only says a tip rack belongs here.
                        if (socketTipRack != null)
                        {
                            TipRackTO tipRackTO = new TipRackTO
                            {
                                TipRackId = socketTipRack.TipRackId,
                                Name = socketTipRack.Name,
                                RequiredTipCount = socketTipRack.RequiredTipCount,
                                TipId = socketTipRack.TipId,
                                TipName = socketTipRack.TipName
                            };

                            // Positions are copied one to one in PositionList order, and Usage is
                            // turned into its string name for display.
                            tipRackTO.Positions.AddRange(socketTipRack.PositionList.Select(p => new PositionTO
                            {
                                PositionId = p.Id,
                                ColumnIndex = p.ColumnIndex,
                                RowIndex = p.RowIndex,
                                IsTipAvailable = p.IsTipAvailable,
                                PositionName = p.Name,
                                TipId = p.TipId,
                                Usage = p.Usage.ToString()
                            }));

                            // Counts positions with a tip present on top of the starting
                            // AvailableTipCount; for example, starting at 0 with 90 of 96
                            // positions holding a tip gives 90.
                            foreach (PositionTO position in tipRackTO.Positions)
                            {
                                if (position.IsTipAvailable)
                                {
                                    tipRackTO.AvailableTipCount += 1;
                                }
                            }

                            socketTo.TipRackTO.Add(tipRackTO);
                            socketTo.SocketType = SocketType.TipRack;
                        }
                        else
                        {
                            // With no preset tip rack the socket is marked unavailable, and it
                            // keeps its initial SocketType with no TipRackTO entries.
                            socketTo.IsAvailable = false;
                        }

                    }

                    //Checking if Runscript output socket is equal to worktable socket
                    else if (currentRunscript.OutputSocket == worktableSocket.Name)
                    {
                        //Checking if output plateadapter is not null but output tube is null
                        if (AppData.OutputPlateDetails.PlateAdapter != null && AppData.OutputPlateDetails.Tube == null)
                        {
                            // This first output case applies when a plate adapter is chosen and no
                            // tube is set, meaning a plate sits on the adapter.
                            var adapter = AppData.OutputPlateDetails.PlateAdapter;
                            // Seats the chosen output plate on the adapter held in AppData. The
                            // cast on the next line throws InvalidCastException unless that plate
                            // is a Plate.
                            AppData.OutputPlateDetails.PlateAdapter.Plate = AppData.OutputPlateDetails.Plate;
                            var plate = (Plate)AppData.OutputPlateDetails.PlateAdapter.Plate;
                            var adapterTo = new AdapterTO
                            {
                                AdapterId = adapter.AdapterId,
                                Name = adapter.Name,
                                OriginX = adapter.OriginX,
                                OriginY = adapter.OriginY
                            };
                            // Liquid is the first well's non-null CurrentLiquid, or null when no
                            // well holds liquid; for wells [empty, L1, L2] it is L1.
                            adapterTo.PlateTO.Add(new PlateTO
                            {
                                IsInputOutputAdapterPlate = true,
                                PlateId = plate.PlateId,
                                AdapterName = adapterTo.Name,
                                Name = plate.Name,
                                Shape = plate.Shape.ToString(),
                                PlateType = SocketType.Plate,
                                Liquid = plate.Wells.Where(w => w.CurrentLiquid != null).Select(w => w.CurrentLiquid).FirstOrDefault()
                            });
                            // Output sockets that hold an adapter carry it in AdapterTO, while a
                            // bare plate goes into the PlateTO list instead.
                            socketTo.SocketType = SocketType.Output;
                            socketTo.AdapterTO = adapterTo;
                        }
                        //Checking if adapter has tube on it
                        else if (AppData.OutputPlateDetails.IsAdapter && AppData.OutputPlateDetails.PlateAdapter != null)
                        {
                            // Reached when an adapter is present and a tube is also set, since the
                            // first case required Tube to be null.
                            var adapter = AppData.OutputPlateDetails.PlateAdapter;
                            var outputAdapterTubeTO = new AdapterTO
                            {
                                AdapterId = adapter.AdapterId,
                                Name = adapter.Name,
                                OriginX = adapter.OriginX,
                                OriginY = adapter.OriginY
                            };
                            // Empties the tube list of the new transfer object before it is filled
                            // with the adapter's tubes.
                            outputAdapterTubeTO.Tubes.Clear();
                            // Each adapter tube must be a Tube, or Cast throws
                            // InvalidCastException; the liquid type is null for an empty tube.
                            outputAdapterTubeTO.Tubes.AddRange(
                                adapter.Tubes.Cast<Tube>()
                                    .Select(
                                        t =>
                                            new TubeTO
                                            {
                                                Capacity = t.Capacity.ForDisplay(),
                                                Color = t.Color,
                                                Name = t.Name,
                                                Type = t.Type,
                                                HumanReadableLiquidType =
                                                    t.CurrentLiquid != null ? t.CurrentLiquid.HumanReadableType : null
                                            }));
                            socketTo.SocketType = SocketType.Output;
                            socketTo.AdapterTO = outputAdapterTubeTO;
                        }
                        else
                        {
                            // Fallback for an output plate with no adapter: the adapter name shown
                            // is the first compatible adapter's, or null when the plate lists
                            // none.
                            var plateTo = new PlateTO
                            {
                                PlateId = AppData.OutputPlateDetails.Plate.PlateId,
                                Name = AppData.OutputPlateDetails.Plate.Name, 
                                AdapterName = AppData.OutputPlateDetails.Plate.CompatibleAdapter.Select(c => c.Name).FirstOrDefault(),
                                PlateType = SocketType.Plate,
                                Shape = AppData.OutputPlateDetails.Plate.Shape.ToString(),
                                OriginX = AppData.OutputPlateDetails.Plate.OriginX,
                                OriginY = AppData.OutputPlateDetails.Plate.OriginY,
                                Liquid = AppData.OutputPlateDetails.Plate.Wells.Where(w => w.CurrentLiquid != null).Select(w => w.CurrentLiquid).FirstOrDefault()
                            };
                            socketTo.SocketType = SocketType.Output;
                            socketTo.PlateTO.Add(plateTo);
                        }

                    }
                    //Checking if Runscript in Socket is equal to worktable socket
                    else if (currentRunscript.InputSocket == worktableSocket.Name)
                    {
                        //Input plateadapter
                        if (AppData.InputPlateDetails.Plate.NeedsAdapter && AppData.InputPlateDetails.Tube == null)
                        {
                            // Unlike the output case, this input case is chosen by the plate's
                            // NeedsAdapter flag rather than by an adapter being set, together with
                            // no tube.
                            var adapter = AppData.InputPlateDetails.PlateAdapter;
                            // As for the output socket, the input plate is seated on its adapter
                            // in AppData and then read back as a Plate.
                            AppData.InputPlateDetails.PlateAdapter.Plate = AppData.InputPlateDetails.Plate;
                            var plate = (Plate)AppData.InputPlateDetails.PlateAdapter.Plate;
                            var adapterTo = new AdapterTO
                            {
                                AdapterId = adapter.AdapterId,
                                Name = adapter.Name,
                                OriginX = adapter.OriginX,
                                OriginY = adapter.OriginY
                            };
                            adapterTo.PlateTO.Add(new PlateTO
                            {
                                IsInputOutputAdapterPlate = true,
                                PlateId = plate.PlateId,
                                AdapterName = adapterTo.Name,
                                Name = plate.Name,
                                Shape = plate.Shape.ToString(),
                                PlateType = SocketType.Input,
                                Liquid = plate.Wells.Where(w => w.CurrentLiquid != null).Select(w => w.CurrentLiquid).FirstOrDefault()
                            });
                            // The first liquid found on the input plate gets the run script's
                            // SampleInputVolume as its Volume, so the display shows the volume the
                            // script expects per sample.
                            adapterTo.PlateTO.FirstOrDefault().Liquid.Volume = currentRunscript.SampleInputVolume;
                            socketTo.SocketType = SocketType.Input;
                            socketTo.AdapterTO = adapterTo;
                        }
                        //Input Plate Tube(eg: 1.5mlor 2ml tubes or 15ml, 50ml tubes)
                        else if (AppData.InputPlateDetails.IsAdapter && AppData.InputPlateDetails.PlateAdapter != null)
                        {
                            // Tube input, such as 1.5 ml to 50 ml tubes held in an adapter, is
                            // reached when the plate does not need an adapter or a tube is set,
                            // and an adapter is present.
                            var adapter = AppData.InputPlateDetails.PlateAdapter;
                            var inputAdapterTubeTO = new AdapterTO
                            {
                                AdapterId = adapter.AdapterId,
                                Name = adapter.Name,
                                OriginX = adapter.OriginX,
                                OriginY = adapter.OriginY
                            };
                            // The tubes are added to the fresh transfer object's list as is, built
                            // the same way as the output tube case.
                            inputAdapterTubeTO.Tubes.AddRange(
                                adapter.Tubes.Cast<Tube>()
                                    .Select(
                                        t =>
                                            new TubeTO
                                            {
                                                Capacity = t.Capacity.ForDisplay(),
                                                Color = t.Color,
                                                Name = t.Name,
                                                Type = t.Type,
                                                HumanReadableLiquidType =
                                                    t.CurrentLiquid != null ? t.CurrentLiquid.HumanReadableType : null
                                            }));

                            socketTo.SocketType = SocketType.Input;
                            socketTo.AdapterTO = inputAdapterTubeTO;
                        }

                        //Input Plate
                        else
                        {
                            // Bare input plate: the liquid is the first non-null well liquid, and
                            // the adapter name is the first compatible adapter's, or null when
                            // none are listed.
                            var plateTo = new PlateTO
                            {
                                PlateId = AppData.InputPlateDetails.Plate.PlateId,
                                Liquid =
                                AppData.InputPlateDetails.Plate.Wells.Where(w => w.CurrentLiquid != null)
                                    .Select(w => w.CurrentLiquid)
                                    .ToList()
                                        .FirstOrDefault(),
                                Name = AppData.InputPlateDetails.Plate.Name,
                                AdapterName =
                                AppData.InputPlateDetails.Plate.CompatibleAdapter.Select(c => c.Name).FirstOrDefault(),
                                PlateType = SocketType.Input,
                                Shape = AppData.InputPlateDetails.Plate.Shape.ToString(),
                                OriginX = AppData.InputPlateDetails.Plate.OriginX,
                                OriginY = AppData.InputPlateDetails.Plate.OriginY
                            };
                            // As in the adapter case, the run script's SampleInputVolume is
                            // written onto the first liquid found on the plate.
                            plateTo.Liquid.Volume = currentRunscript.SampleInputVolume;
                            socketTo.SocketType = SocketType.Input;
                            socketTo.PlateTO.Add(plateTo);
                        }
                    }
                    //Checking for other Worktable sockets By excluding Runscript(And/Or) sockets
                    else
                    {
                        // Sockets that are neither tip rack, input nor output are shown as the
                        // preset defines them; the script's own content decides only whether an
                        // adapter or a plate is expected.
                        var worktableAdapter = worktableSocket.SocketContent as ObjectModel.KitConfigurations.Adapter;
                        // Same name-based preset lookup as for tip racks, with the same parse rule
                        // for preset socket names.
                        var worktableSocketsList = AppData.QGAssay.WorktableSetup.GetAllSockets();
                        var worktableSocketPreset =
                         worktableSocketsList.Where(
                             worksocket => socketTo.SocketName.Contains((SocketName)Enum.Parse(typeof(SocketName), worksocket.Name))).FirstOrDefault();
                        if (worktableAdapter != null)
                        {
                            // The preset content must be a worktable Adapter to be used; otherwise
                            // an empty AdapterTO is shown.
                            var plate =
                            worktableSocketPreset != null
                                ? worktableSocketPreset.SocketContent as DraviTec.Common.ObjectModel.Worktable.Adapter
                                : null;


                        // An AdapterTO is always attached to an adapter socket, and it stays empty
                        // when no matching preset adapter exists.
                        var adapterTo = new AdapterTO();
                        if (plate != null)
                        {
                            // Clears the Image and Tubes collections of the adapter object taken
                            // from the preset socket before its fields are copied.
                            plate.Image.Clear();
                            plate.Tubes.Clear();
                            adapterTo.AdapterId = plate.AdapterId;
                            adapterTo.Name = plate.Name;
                            adapterTo.OriginX = plate.OriginX;
                            adapterTo.OriginY = plate.OriginY;

                            // A plate seated on the preset adapter is added only when it is a
                            // Plate; otherwise the adapter is shown without a plate.
                            var pla = plate.Plate as Plate;
                            if (pla != null)
                            {
                                adapterTo.PlateTO.Add(new PlateTO
                                {
                                    PlateId = pla.PlateId,
                                    Name = pla.Name,
                                    AdapterName = pla.CompatibleAdapter.Select(c => c.Name).FirstOrDefault(),
                                    PlateType = SocketType.Default,
                                    Shape = pla.Shape.ToString(),
                                    OriginX = pla.OriginX,
                                    OriginY = pla.OriginY,
                                    Liquid = pla.Wells.Where(w => w.CurrentLiquid != null).Select(w => w.CurrentLiquid).FirstOrDefault()
                                });
                            }
                        }

                        // Default marks a socket that is neither input, output nor tip rack, and
                        // it is set here whether or not a preset adapter was found.
                        socketTo.SocketType = SocketType.Default;
                        socketTo.AdapterTO = adapterTo;
                    }
                        else
                        {
                            // When the script expects no adapter, the preset content is used only
                            // if it is a Plate.
                            var pla = worktableSocketPreset != null
                            ? worktableSocketPreset.SocketContent as Plate
                            : null;

                            if (pla != null)
                            {
                                var plateTo = new PlateTO
                                {
                                    PlateId = pla.PlateId,
                                    Name = pla.Name,
                                    AdapterName = pla.CompatibleAdapter.Select(c => c.Name).FirstOrDefault(),
                                    PlateType = SocketType.Default,
                                    Shape = pla.Shape.ToString(),
                                    OriginX = pla.OriginX,
                                    OriginY = pla.OriginY,
                                    Liquid = pla.Wells.Where(w => w.CurrentLiquid != null).Select(w => w.CurrentLiquid).FirstOrDefault()
                                };

                                // Without a preset plate, the socket keeps its initial SocketType
                                // and an empty PlateTO list.
                                socketTo.SocketType = SocketType.Default;
                                socketTo.PlateTO.Add(plateTo);
                            }
                        }

                    }

                    // Every run-script socket gets an entry, even an unavailable or empty one, so
                    // the list keeps the run script's socket order.
                    workTableSockets.Add(socketTo);
                }
                // Copies the built sockets into the result only after the whole loop completes, so
                // a caught exception earlier skips this step.
                workTableTO.Sockets.AddRange(workTableSockets);
            }
            catch (EndpointNotFoundException ex)
            {
                // EndpointNotFoundException derives from CommunicationException, so its catch has
                // to come first to get its own handler; all three handlers log the same
                // connection-failed message.
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (CommunicationException ex)
            {
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            catch (TimeoutException ex)
            {
                LogException(ex, new RalsatraMessage(MessageKeys.CoreEngine_Connection_Failed_msg));
            }
            finally
            {
                // Runs on every exit, including exceptions that are not caught here, so the
                // instrument configuration proxy is closed after each planning call.
                CloseConnection(CoreEngineInstrumentConfigurationProxy);
                // Clears the WorkTable member whether the build succeeded or not.
                WorkTable = null;
            }
            // After a caught exception this returns the object created before the try, with the
            // final AddRange skipped.
            return workTableTO;
        }

        #endregion
    }
}
