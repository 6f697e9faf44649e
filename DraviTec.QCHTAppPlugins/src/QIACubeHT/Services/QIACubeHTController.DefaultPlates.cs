/*
 * Works out which labware a kit's run script places in the worktable socket with display order 4
 * on carrier 1, and copies it into a plate-selection transfer object as the default input or
 * output labware, using data read from the instrument configuration service. The run script is
 * found by matching the assay's run-script name against the kit configuration. The socket content
 * can be an adapter carrying a plate, an adapter carrying a tube, or a bare plate, and each case
 * fills a LabwareTO with ids, names, shape, adapter flags and positions. The input-side methods
 * either set the shared IsDefaultInputLabware flag or return the chosen id, and all three close
 * the configuration proxy in a finally block and log connection failures instead of rethrowing
 * them. A separate method empties the sample lists when no undo is running.
 */
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;
using static DraviTec.QCHTAppPlugins.QIACubeHT.Resources.ErrorMessages;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Utility;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.Theme;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using KitAdapter = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Adapter;
using KitPlate = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Plate;
using KitTube = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Tube;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Socket = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Socket;
using Tube = DraviTec.Common.ObjectModel.Worktable.Tube;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    /// <summary>
    /// This class contains the methods to perform the services of the Protocol Execution View.
    /// </summary>
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Method implementations

        /// <summary>
        /// Populates the default input plate.
        /// </summary>
        /// <param name="plateSelectionTO">The plate selection to.</param>
        private void PopulateDefaultInputPlate(PlateSelectionTO plateSelectionTO)
        {
            // Only endpoint, communication and timeout failures are caught below; any other
            // exception propagates after the finally block has closed the proxy.
            try
            {
                // Takes the first run script whose Name equals the assay's run-script name; if
                // none matches it is null, and the method ends without touching plateSelectionTO.
                Runscript selectedRunScript = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
                // Reset before any lookup so that a missing run script, a missing socket,
                // unavailable labware or a caught exception all leave the flag false; only the
                // three filling branches set it back to true.
                IsDefaultInputLabware = false;
                if (selectedRunScript != null)
                {
                    // The default input labware is taken from the socket with display order 4 on
                    // carrier 1; if several sockets match, only the first is used.
                    Socket socketCar1 = selectedRunScript.Worktable.Where(socket => socket.DisplayOrder == 4 && socket.CarrierId == 1).FirstOrDefault();
                    if (socketCar1 != null)
                    {
                        // A fresh LabwareTO is assigned as soon as the socket exists, so the
                        // caller gets an empty object instead of the previous selection even when
                        // none of the branches below fills it.
                        plateSelectionTO.SelectedInputPlate = new LabwareTO();
                        // Both casts are tried, and with as, the type the socket content is not
                        // yields null; the branch order below checks adapter-with-plate, then
                        // adapter-with-tube, then bare plate.
                        KitAdapter adapterObject = socketCar1.SocketContent as KitAdapter;
                        KitPlate plateObject = socketCar1.SocketContent as KitPlate;

                        // The exact runtime type of the adapter content is compared, so a subclass
                        // of the kit plate type would not match this branch.
                        if (adapterObject != null && adapterObject.Content.GetType() == typeof(KitPlate))
                        {
                            // Adapter and plate are fetched by id from the configuration service,
                            // and both must be currently available or the input stays unset.
                            Adapter selectedAdapter = CoreEngineInstrumentConfigurationProxy.GetAdapterFromDB(adapterObject.AdapterId);
                            Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(((KitPlate)adapterObject.Content).PlateId);

                            if (selectedAdapter.IsCurrentlyAvailable && selectedPlate.IsCurrentlyAvailable)
                            {
                                plateSelectionTO.SelectedInputPlate.LabwareId = selectedPlate.PlateId;
                                // The display name joins the plate and adapter names; for example,
                                // plate "P96" on adapter "A1" gives "P96 | A1".
                                plateSelectionTO.SelectedInputPlate.DisplayName = selectedPlate.Name + " | " + selectedAdapter.Name;
                                plateSelectionTO.SelectedInputPlate.LabwareName = selectedPlate.Name;
                                plateSelectionTO.SelectedInputPlate.Shape = selectedPlate.Shape;
                                // Both adapter flags are forced true for any plate sitting on an
                                // adapter, whatever the plate's own NeedsAdapter setting is.
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapter = true;
                                plateSelectionTO.SelectedInputPlate.SelectedAdapter = selectedAdapter;
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapterForTube = true;

                                // Every well becomes a selectable position. Capacity is
                                // overwritten on each pass, so it ends as the last well's capacity
                                // truncated to int: capacities 300.0 then 1200.7 leave 1200, and a
                                // plate with no wells leaves Capacity unchanged.
                                foreach (LiquidContainer well in selectedPlate.Wells)
                                {
                                    plateSelectionTO.SelectedInputPlate.Positions.Add(well);
                                    plateSelectionTO.SelectedInputPlate.Capacity = (int)well.Capacity;
                                }

                                IsDefaultInputLabware = true;
                            }
                        }
                        else if (adapterObject != null && adapterObject.Content.GetType() == typeof(KitTube))
                        {
                            // In the tube case the labware id is the tube id, and the positions
                            // come from the adapter's tube slots rather than from the tube itself.
                            Adapter selectedAdapter = CoreEngineInstrumentConfigurationProxy.GetAdapterFromDB(adapterObject.AdapterId);
                            Tube selectedTube = CoreEngineInstrumentConfigurationProxy.GetTubeFromDB(((KitTube)adapterObject.Content).TubeId, string.Empty);

                            if (selectedAdapter.IsCurrentlyAvailable && selectedTube.IsCurrentlyAvailable)
                            {
                                plateSelectionTO.SelectedInputPlate.LabwareId = selectedTube.TubeId;
                                plateSelectionTO.SelectedInputPlate.DisplayName = selectedTube.Name + " | " + selectedAdapter.Name;
                                plateSelectionTO.SelectedInputPlate.LabwareName = selectedTube.Name;
                                // Shape is taken from the adapter, not from the tube.
                                plateSelectionTO.SelectedInputPlate.Shape = selectedAdapter.Shape;
                                plateSelectionTO.SelectedInputPlate.SelectedTube = selectedTube;
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapter = true;
                                plateSelectionTO.SelectedInputPlate.SelectedAdapter = selectedAdapter;
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapterForTube = true;

                                foreach (LiquidContainer well in selectedAdapter.Tubes)
                                {
                                    plateSelectionTO.SelectedInputPlate.Positions.Add(well);
                                    plateSelectionTO.SelectedInputPlate.Capacity = (int)well.Capacity;
                                }

                                IsDefaultInputLabware = true;
                            }
                        }
                        else if (plateObject != null)
                        {
                            // For a bare plate only the plate's availability is checked; its own
                            // NeedsAdapter value is passed through, the tube-adapter flag is
                            // cleared and no adapter is recorded.
                            Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(plateObject.PlateId);

                            if (selectedPlate.IsCurrentlyAvailable)
                            {
                                plateSelectionTO.SelectedInputPlate.LabwareId = selectedPlate.PlateId;
                                plateSelectionTO.SelectedInputPlate.LabwareName = selectedPlate.Name;
                                plateSelectionTO.SelectedInputPlate.DisplayName = selectedPlate.Name;
                                plateSelectionTO.SelectedInputPlate.Shape = selectedPlate.Shape;
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapter = selectedPlate.NeedsAdapter;
                                plateSelectionTO.SelectedInputPlate.LabwareNeedsAdapterForTube = false;

                                foreach (LiquidContainer well in selectedPlate.Wells)
                                {
                                    plateSelectionTO.SelectedInputPlate.Positions.Add(well);
                                    plateSelectionTO.SelectedInputPlate.Capacity = (int)well.Capacity;
                                }

                                IsDefaultInputLabware = true;
                            }
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // All three handlers log the same connection-failed message; the flag stays false,
                // and the transfer object keeps whatever was filled before the failure.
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
                // Runs on every exit path, including the cases where no service call was made.
                CloseConnection(CoreEngineInstrumentConfigurationProxy);
                // The labware-management proxy reference is dropped as well as the configuration
                // proxy being closed.
                _labwareManagementServiceProxy = null;
            }
        }

        /// <summary>
        /// Gets the default input plate id.
        /// </summary>
        /// <returns></returns>
        private string GetDefaultInputPlateId()
        {
            // Stays empty when no run script or socket matches, when the labware is not currently
            // available, or when a connection failure is caught.
            string plateId = string.Empty;
            try
            {
                Runscript selectedRunScript = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
                if (selectedRunScript != null)
                {
                    Socket socketCar1 = selectedRunScript.Worktable.Where(socket => socket.DisplayOrder == 4 && socket.CarrierId == 1).FirstOrDefault();
                    if (socketCar1 != null)
                    {
                        KitAdapter adapterObject = socketCar1.SocketContent as KitAdapter;
                        KitPlate plateObject = socketCar1.SocketContent as KitPlate;

                        // Uses the same socket lookup, branch order and availability checks as
                        // PopulateDefaultInputPlate, so it picks the same labware under the same
                        // conditions.
                        if (adapterObject != null && adapterObject.Content.GetType() == typeof(KitPlate))
                        {
                            Adapter selectedAdapter = CoreEngineInstrumentConfigurationProxy.GetAdapterFromDB(adapterObject.AdapterId);
                            Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(((KitPlate)adapterObject.Content).PlateId);

                            if (selectedAdapter.IsCurrentlyAvailable && selectedPlate.IsCurrentlyAvailable)
                            {
                                plateId = selectedPlate.PlateId;
                            }
                        }
                        else if (adapterObject != null && adapterObject.Content.GetType() == typeof(KitTube))
                        {
                            Adapter selectedAdapter = CoreEngineInstrumentConfigurationProxy.GetAdapterFromDB(adapterObject.AdapterId);
                            Tube selectedTube = CoreEngineInstrumentConfigurationProxy.GetTubeFromDB(((KitTube)adapterObject.Content).TubeId, string.Empty);

                            if (selectedAdapter.IsCurrentlyAvailable && selectedTube.IsCurrentlyAvailable)
                            {
                                // For an adapter carrying a tube, the returned id is a tube id, so
                                // callers must not assume it names a plate.
                                plateId = selectedTube.TubeId;
                            }
                        }
                        else if (plateObject != null)
                        {
                            Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(plateObject.PlateId);

                            if (selectedPlate.IsCurrentlyAvailable)
                            {
                                plateId = selectedPlate.PlateId;
                            }
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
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
                CloseConnection(CoreEngineInstrumentConfigurationProxy);
                _labwareManagementServiceProxy = null;
            }

            // Returned after the finally block has closed the proxy.
            return plateId;
        }

        /// <summary>
        /// Logs the exception.
        /// </summary>
        /// <param name="ex">The Exception.</param>
        /// <param name="ralsatraMessage">The ralsatra message.</param>
        private void LogException(Exception ex, RalsatraMessage ralsatraMessage)
        {
            // The exception itself is logged under the logic category and the localized message is
            // then logged as an error, so each failure yields two log entries.
            Logger.Log(RalsatraLogCategory.Logic, ex);
            Logger.Log(RalsatraLogLevel.Error, RalsatraLogCategory.Error, ralsatraMessage);
        }

        /// <summary>
        /// Populates the default output plate.
        /// </summary>
        /// <param name="plateSelectionTO">The plate selection to.</param>
        public void PopulateDefaultOutputPlate(PlateSelectionTO plateSelectionTO)
        {
            try
            {
                // The output labware is read from the same socket (display order 4, carrier 1) as
                // the input default; IsDefaultInputLabware is neither read nor changed here.
                Runscript selectedRunScript = KitConfiguration.Runscript.Where(r => r.Name == _qiacubeHTAssay.Runscript).FirstOrDefault();
                if (selectedRunScript != null)
                {
                    // Created as soon as the run script is found and before the socket lookup, so
                    // a missing socket leaves an empty LabwareTO in SelectedOutputPlate.
                    plateSelectionTO.SelectedOutputPlate = new LabwareTO();

                    Socket socketCar1 = selectedRunScript.Worktable.Where(socket => socket.DisplayOrder == 4 && socket.CarrierId == 1).FirstOrDefault();
                    // With null-conditional access, a missing socket makes both casts yield null,
                    // and no branch runs.
                    KitAdapter adapterObject = socketCar1?.SocketContent as KitAdapter;
                    KitPlate plateObject = socketCar1?.SocketContent as KitPlate;

                    if (adapterObject != null)
                    {
                        Adapter selectedAdapter = CoreEngineInstrumentConfigurationProxy.GetAdapterFromDB(adapterObject.AdapterId);
                        // Unlike the input path, this branch requires only that an adapter record
                        // was returned, not that the adapter or plate is currently available.
                        if (selectedAdapter != null && adapterObject.Content.GetType() == typeof(KitPlate))
                        {
                            Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(((KitPlate)adapterObject.Content).PlateId);
                            plateSelectionTO.SelectedOutputPlate.LabwareId = selectedPlate.PlateId;
                            plateSelectionTO.SelectedOutputPlate.DisplayName = selectedPlate.Name + " | " + selectedAdapter.Name;
                            plateSelectionTO.SelectedOutputPlate.LabwareName = selectedPlate.Name;
                            plateSelectionTO.SelectedOutputPlate.Shape = selectedPlate.Shape;
                            plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapter = true;
                            plateSelectionTO.SelectedOutputPlate.SelectedAdapter = selectedAdapter;
                            plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapterForTube = true;

                            foreach (LiquidContainer well in selectedPlate.Wells)
                            {
                                plateSelectionTO.SelectedOutputPlate.Positions.Add(well);
                                plateSelectionTO.SelectedOutputPlate.Capacity = (int)well.Capacity;
                            }

                            // Returning from inside try still runs the finally block, so the proxy
                            // is closed here too.
                            return;
                        }
                        else if (adapterObject != null && adapterObject.Content.GetType() == typeof(KitTube))
                        {
                            // The tube case reuses the adapter already fetched above and, like the
                            // input path, requires both adapter and tube to be currently
                            // available.
                            Tube selectedTube = CoreEngineInstrumentConfigurationProxy.GetTubeFromDB(((KitTube)adapterObject.Content).TubeId, string.Empty);
                            if (selectedAdapter.IsCurrentlyAvailable && selectedTube.IsCurrentlyAvailable)
                            {
                                plateSelectionTO.SelectedOutputPlate.LabwareId = selectedTube.TubeId;
                                plateSelectionTO.SelectedOutputPlate.DisplayName = selectedTube.Name + " | " + selectedAdapter.Name;
                                plateSelectionTO.SelectedOutputPlate.LabwareName = selectedTube.Name;
                                plateSelectionTO.SelectedOutputPlate.Shape = selectedAdapter.Shape;
                                plateSelectionTO.SelectedOutputPlate.SelectedTube = selectedTube;
                                plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapter = true;
                                plateSelectionTO.SelectedOutputPlate.SelectedAdapter = selectedAdapter;
                                plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapterForTube = true;

                                foreach (LiquidContainer well in selectedAdapter.Tubes)
                                {
                                    plateSelectionTO.SelectedOutputPlate.Positions.Add(well);
                                    plateSelectionTO.SelectedOutputPlate.Capacity = (int)well.Capacity;
                                }

                                return;
                            }
                        }
                    }
                    else if (plateObject != null)
                    {
                        Plate selectedPlate = CoreEngineInstrumentConfigurationProxy.GetPlateFromDB(plateObject.PlateId);

                        // The plate is accepted whenever the service returns one; its availability
                        // is not checked.
                        if (selectedPlate != null)
                        {
                            plateSelectionTO.SelectedOutputPlate.LabwareId = selectedPlate.PlateId;
                            plateSelectionTO.SelectedOutputPlate.LabwareName = selectedPlate.Name;
                            plateSelectionTO.SelectedOutputPlate.DisplayName = selectedPlate.Name;
                            plateSelectionTO.SelectedOutputPlate.Shape = selectedPlate.Shape;
                            // NeedsAdapter is copied from the plate itself, while the tube-adapter
                            // flag is always false for a bare plate.
                            plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapter = selectedPlate.NeedsAdapter;
                            plateSelectionTO.SelectedOutputPlate.LabwareNeedsAdapterForTube = false;

                            foreach (LiquidContainer well in selectedPlate.Wells)
                            {
                                plateSelectionTO.SelectedOutputPlate.Positions.Add(well);
                                plateSelectionTO.SelectedOutputPlate.Capacity = (int)well.Capacity;
                            }
                        }
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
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
                // The same cleanup as in the input methods.
                CloseConnection(CoreEngineInstrumentConfigurationProxy);
                _labwareManagementServiceProxy = null;
            }
        }

        /// <summary>
        /// Performs the Clear Function for Selected Cells
        /// </summary>
        /// <param name="plateSelectionTO">The instance of plate selection to.</param>
        /// <param name="isUndoInProgress">Boolean to check whether undo is in progress.</param>
        public void ClearSampleList(PlateSelectionTO plateSelectionTO, bool isUndoInProgress)
        {
            // During an undo both lists are left untouched and the cleared flag is not set.
            if (!isUndoInProgress)
            {
                plateSelectionTO.SampleList.Clear();
                // Both the transfer object's list and the assay's own sample list are cleared, so
                // the two stay in step.
                _qiacubeHTAssay.QGAssay.SampleList.Clear();
                // Marks that the selected cells were cleared; it is set only on this path.
                IsPlateSelectedCellsClear = true;
            }
        }
        #endregion Method implementations
    }
}
