/*
 * Handles the worktable side of the QIAcube HT controller. It checks whether the free output plate
 * columns can take the samples' collection tube plates, marks blocked output positions as not
 * transferable, and flags a warning when an assigned column differs from its well column. It also
 * builds a worktable transfer object holding a waste socket, copies the worktable setup and waste
 * and tip state into the assay, and returns the plates and adapters kept on the assay. The methods
 * share state through `_qiacubeHTAssay`, `RunConfiguration` and `_currentWorkTable`.
 * `_currentWorkTable` is exposed as `WorkTableTO`, so whichever of `LoadSavedAndExecutedWorkTable`
 * or `SaveOrUpdateWorkTable(worktable)` ran last decides what `LoadWorkTable` returns.
 */
using Position = Ralsatra.ApplicationFramework.DataExchange.ObjectModel.Position;
using CommonServiceLocator;
using Runscript = DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations.Runscript;
using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Practices.Unity.InterceptionExtension;
using Ralsatra.ApplicationFramework.DataExchange.ObjectModel;
using Ralsatra.ApplicationFramework.Foundation.Composite.Services;
using Ralsatra.ApplicationFramework.Foundation.Utility.Collections;
using DraviTec.CoreApp.Controls.ObjectModel.PlateControl;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using DraviTec.CoreApp.ObjectModel.DataType;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel;
using DraviTec.QCHTAppPlugins.QIACubeHT.TransferObjects;
using DraviTec.QCHTAppPlugins.QIACubeHT.ObjectModel.KitConfigurations;

namespace DraviTec.QCHTAppPlugins.QIACubeHT.Services
{
    public partial class QIACubeHTController : ServiceBase, IQIACubeHTController
    {
        #region Interfaces

        /// <summary>
        /// Compares the number of distinct collection tube plate numbers among the samples with the
        /// number of output columns still free. Free columns are the runscript's column order minus
        /// columns whose items already have an origin column. For example, with a 12-column order,
        /// 3 assigned columns and 10 distinct plates, 10 exceeds 9 and the result is false.
        /// </summary>
        public bool CheckPositionAvailability(OutputPlateAssignmentTO outputPlateTO, List<SampleTO> samples)
        {
            var distinctPlates = samples.Select(s => s.CollectionTubePlateNumber).Distinct();
            // Uses the first runscript in the kit configuration whose name matches the assay's
            // runscript.
            var totalColumns = KitConfiguration.Runscript.Where(x => x.Name == _qiacubeHTAssay.Runscript)
                                .FirstOrDefault().OutputPlateColumnOrder;
            var availablePlateColumns = new RalsatraObservableList<string>();
            availablePlateColumns.AddRange(totalColumns.ToList());
            var outputplate = outputPlateTO.OutputPlateItemLists.Where(o => o.OriginColumn != null)
                .Select(o => o.WellPosition.Column).Distinct().ToList();
            foreach (var column in outputplate)
            {
                // The column order holds strings, so the numeric well column is formatted with the
                // invariant culture to match those entries.
                availablePlateColumns.Remove(column.ToString(CultureInfo.InvariantCulture));
            }
            // Equal counts still pass; only strictly more plates than free columns fails.
            if (distinctPlates.Count() > availablePlateColumns.Count())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses the blocked positions from the first available source: the output plate file,
        /// then the assay's blocked sample list, then the blocked positions already stored. It then
        /// marks the matching output items as `CannotTransfer`.
        /// </summary>
        void PopulateBlockedPositions(OutputPlateAssignmentTO outputPlateTO)
        {
            List<Position> unTransferredPositions = new List<Position>();
            if (_qiacubeHTAssay.OutputPlateDetails.PlateFile != null)
            {
                List<Position> blockedPositions = _qiacubeHTAssay.OutputPlateDetails.PlateFile.PlateContent.Positions;
                // A plate-file position counts as blocked when the concentration value of its
                // first component equals 1.
                unTransferredPositions = blockedPositions.Where(s => s.Content.Composition.Components[0].Concentration.Value == 1).ToList();
                // Clearing before adding replaces the stored list instead of appending, so
                // repeated calls do not accumulate duplicates.
                _qiacubeHTAssay.OutputPlateDetails.BlockedPositions.Clear();
                _qiacubeHTAssay.OutputPlateDetails.BlockedPositions.AddRange(unTransferredPositions);
            }
            else if (_qiacubeHTAssay.QGAssay.BlockedSampleList.Count > 0)
            {
                var blockedSampleList = _qiacubeHTAssay.QGAssay.BlockedSampleList;
                // Copies the label, and the row and column cast to `uint`, of each blocked sample
                // into a new `Position`.
                unTransferredPositions = blockedSampleList.Select(s => new Position { Label = s.Position.Label, Row = (uint)s.Position.Row, Column = (uint)s.Position.Column }).ToList();
                _qiacubeHTAssay.OutputPlateDetails.BlockedPositions.Clear();
                _qiacubeHTAssay.OutputPlateDetails.BlockedPositions.AddRange(unTransferredPositions);
            }
            else
            {
                // With neither source present, the positions stored by an earlier call are reused
                // as they stand.
                unTransferredPositions = _qiacubeHTAssay.OutputPlateDetails.BlockedPositions;
            }
            // mark the final positions blocked in the list as not transferable
            foreach (var blocked in unTransferredPositions)
            {
                // An item matches when its `FinalColumn` equals the position's `Row` and its
                // `FinalRow` equals the position's `Column` as a string; only the first match is
                // marked.
                var outputItem = outputPlateTO.OutputPlateItemLists.Where(
                  p => p.FinalColumn == blocked.Row && p.FinalRow == blocked.Column.ToString()).FirstOrDefault();
                if (outputItem != null)
                {
                    outputItem.OrderType = OrderType.CannotTransfer;
                }
            }
        }

        /// <summary>
        /// Returns true and sets `IsPlateAssignmentWarning` at the first assigned item whose origin
        /// column differs from its well column. It returns false and clears the flag when all
        /// assigned items agree, or when no item has an origin column.
        /// </summary>
        public bool DisableWarning(OutputPlateAssignmentTO outputPlateTO)
        {
            var assignedSource = outputPlateTO.OutputPlateItemLists.Where(p => p.OriginColumn != null);
            foreach (var assigned in assignedSource)
            {
                // compare the origin column with the displayed final column
                if (assigned.OriginColumn != assigned.WellPosition.Column)
                {
                    _qiacubeHTAssay.IsPlateAssignmentWarning = true;
                    return true;
                }
            }
            _qiacubeHTAssay.IsPlateAssignmentWarning = false;
            return false;
        }

        /// <summary>
        ///  Check whether to Run the PageUpdating Logic or not
        /// </summary>
        public Boolean IsPageUpdatingRequired
        {
            get
            {
                return _isPageUpdatingRequired;
            }
            set
            {
                if (_isPageUpdatingRequired != value)
                {
                    _isPageUpdatingRequired = value;
                }
            }
        }

        /// <summary>
        ///   Checks whether Waste Container is Empty
        /// </summary>
        public Boolean IsWasteEmpty
        {
            get
            {
                return _isWasteEmpty;
            }
            set
            {
                this._isWasteEmpty = value;
            }
        }

        /// <summary>
        ///   Checks whether Waste Container is Non-empty
        /// </summary>
        public Boolean IsWasteNonempty
        {
            get
            {
                return _isWasteNonempty;
            }
            set
            {
                this._isWasteNonempty = value;
            }
        }

        /// <summary>
        ///   Checks empty container status
        /// </summary>
        public WasteBottleStatus WasteStatus
        {
            get
            {
                return _wasteBottleStatus;
            }
            set
            {
                this._wasteBottleStatus = value;
            }
        }

        /// <summary>
        ///   Checks tip chute filled status
        /// </summary>
        public Boolean TipChuteStatus
        {
            get
            {
                return _tipChuteStatus;
            }
            set
            {
                this._tipChuteStatus = value;
            }
        }

        /// <summary>
        /// Loads the worktable.
        /// </summary>
        public WorkTableTO LoadWorkTable()
        {
            // Returns whatever `_currentWorkTable` currently holds, as set by the `WorkTableTO`
            // setter or by `LoadSavedAndExecutedWorkTable`.
            return WorkTableTO;
        }

        /// <summary>
        /// Loads the saved and executed worktable.
        /// </summary>
        public WorkTableTO LoadSavedAndExecutedWorkTable()
        {
            // New objects replace the current worktable and the saved socket list, so anything
            // held there before is dropped.
            _currentWorkTable = new WorkTableTO();
            _savedWorkTableSockets = new RalsatraObservableList<SocketTO>();
            _wasteSocket = new SocketTO();

            // The waste bottle read here is the one `SaveOrUpdateWorkTable()` copies into the
            // assay from the run configuration.
            var wasteBottle = _qiacubeHTAssay.QGAssay.WasteBottle;
            _wasteSocket.WasteBottleTO.Add(new WasteTO
            {
                RequiredVolume = wasteBottle.RequiredVolume.Value,
                CurrentWasteVolume = wasteBottle.LiquidVolume.Value,
                WasteBottleCapacity = wasteBottle.TotalCapacity.Value
            });
            // Available volume is total capacity minus current liquid volume; a capacity of 1000
            // with 250 in the bottle gives 750.
            _wasteSocket.WasteBottleTO.FirstOrDefault().AvailableVolume = wasteBottle.TotalCapacity.Value - wasteBottle.LiquidVolume.Value;

            _wasteSocket.IsLoaded = true;
            _wasteSocket.IsAvailable = true;
            _wasteSocket.SocketName.Add(SocketName.Waste);
            _wasteSocket.SocketType = SocketType.Waste;
            // The waste socket is the one socket added to the saved list, and the whole list is
            // then appended to the new worktable's sockets.
            _savedWorkTableSockets.Add(_wasteSocket);

            _currentWorkTable.Sockets.AddRange(_savedWorkTableSockets);
            // The status comes from the assay, where `SaveOrUpdateWorkTable()` stores the
            // controller's `WasteStatus`.
            _currentWorkTable.WasteBottleStatus = _qiacubeHTAssay.QGAssay.WasteStatus;

            return _currentWorkTable;
        }

        /// <summary>
        /// Get the new status of the worktable when it is changed.
        /// </summary>
        public Boolean IsWorktableInvalid
        {
            get
            {
                return _isWorktableInvalid;
            }
            set
            {
                if (_isWorktableInvalid != value)
                {
                    _isWorktableInvalid = value;
                }
            }
        }

        /// <summary>
        /// Saves the worktable.
        /// </summary>
        /// <param name="worktable">The worktable.</param>
        public void SaveOrUpdateWorkTable(WorkTableTO worktable)
        {
            // For every socket in the run configuration's worktable setup, this clears the image
            // collections of adapters, of the compatible adapters of an adapter's plate, and of
            // the compatible adapters of a plate placed directly in the socket.
            foreach (WorktableSocket worktableSocket in this.RunConfiguration.WorktableSetup.GetAllSockets())
            {
                Adapter adapter = worktableSocket.SocketContent as Adapter;

                if (adapter != null)
                {
                    if (adapter.Plate != null)
                    {
                        // The adapter's plate is cast with `as`, so its compatible adapters are
                        // only visited through this `Plate` reference.
                        Plate adapterPlate = adapter.Plate as Plate;

                        foreach (Adapter compatibleAdapter in adapterPlate.CompatibleAdapter)
                        {
                            compatibleAdapter.Image.Clear();
                        }
                    }

                    adapter.Image.Clear();
                }

                Plate plate = worktableSocket.SocketContent as Plate;

                if (plate != null)
                {
                    foreach (Adapter compatibleAdapter in plate.CompatibleAdapter)
                    {
                        compatibleAdapter.Image.Clear();
                    }
                }
            }

            // Storing the transfer object here makes it the value later returned by
            // `LoadWorkTable` and `WorkTableTO`.
            WorkTableTO = worktable;
        }

        /// <summary>
        /// Saves the worktable
        /// </summary>
        public void SaveOrUpdateWorkTable()
        {
            // Copies the waste status, waste bottle, worktable setup and tip chute status from the
            // controller and run configuration into the assay.
            _qiacubeHTAssay.QGAssay.WasteStatus = this.WasteStatus;
            _qiacubeHTAssay.QGAssay.WasteBottle = this.RunConfiguration.WasteBottle;
            // Only socket A1 is inspected here; its content may be an adapter carrying a plate or
            // a bare plate, and the matching plate image is cleared.
            Adapter adapter = this.RunConfiguration.WorktableSetup.SocketA1.SocketContent as Adapter;
            Plate plate = this.RunConfiguration.WorktableSetup.SocketA1.SocketContent as Plate;

            if (adapter != null)
            {
                if (adapter.Plate != null)
                {
                    ((Plate)adapter.Plate).Image.Clear();
                }
            }

            if (plate != null)
            {
                plate.Image.Clear();
            }

            // The setup is assigned after the A1 plate image has been cleared, so the assay
            // receives the setup in that cleared state.
            _qiacubeHTAssay.QGAssay.WorktableSetup = this.RunConfiguration.WorktableSetup;
            _qiacubeHTAssay.QGAssay.TipChuteStatus = this.TipChuteStatus;

        }

        /// <summary>
        /// Loads the saved runs.
        /// </summary>
        public List<Task> LoadSavedRun()
        {
            // Projects each task in the assay's run information into a new `Task` carrying the
            // listed fields, returned in a new list. Adding to or removing from the returned list
            // does not change the assay's task list.
            return _qiacubeHTAssay.RunInformation.TaskList.Select(t => new Task
            {
                TaskId = t.TaskId,
                TaskName = t.TaskName,
                DisplayName = t.DisplayName,
                Code = t.Code,
                CommandName = t.CommandName,
                IsAdded = t.IsAdded,
                TaskStatus = t.TaskStatus,
                RemainingTime = t.RemainingTime,
                Progress = t.Progress,
                StartTime = t.StartTime,
                ShouldDisplayStartTime = t.ShouldDisplayStartTime
            }).ToList();
        }

        /// <summary>
        /// Gets or sets the worktable load to.
        /// </summary>
        public WorkTableTO WorkTableTO
        {
            get
            {
                return this._currentWorkTable;
            }
            set
            {
                this._currentWorkTable = value;
            }
        }

        /// <summary>
        /// Gets or sets the Total number of Tips.
        /// </summary>
        public Int32 AvailableTips
        {
            get
            {
                return this._availableTips;
            }
            set
            {
                if (_availableTips != value)
                {
                    this._availableTips = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Required number of Tips.
        /// </summary>
        public Int32 RequiredTips
        {
            get
            {
                return this._requiredTips;
            }
            set
            {
                if (_requiredTips != value)
                {
                    this._requiredTips = value;
                }
            }
        }

        /// <summary>
        /// Gets the core engine instrument configuration proxy.
        /// </summary>
        /// <value>The core engine instrument configuration proxy.</value>
        public ICoreEngineLabwareManagementProxy CoreEngineInstrumentConfigurationProxy
        {
            get
            {
                // The labware management proxy is resolved from the common service locator on
                // first access and cached in the field for later calls.
                if (this._labwareManagementServiceProxy == null)
                {
                    this._labwareManagementServiceProxy = ServiceLocator.Current.GetInstance<ICoreEngineLabwareManagementProxy>();
                }
                return this._labwareManagementServiceProxy;
            }
        }

        /// <summary>
        /// Gets the run control proxy
        /// </summary>
        /// <value>Core Engine Run Control Proxy.</value>
        ICoreEngineRunControlProxy CoreEngineTraceabilityProxy
        {
            get
            {
                // Same lazy pattern: the run control proxy is resolved through the service locator
                // once and then reused.
                if (this._traceabilityProxy == null)
                {
                    this._traceabilityProxy = ServiceLocator.Current.GetInstance<ICoreEngineRunControlProxy>();
                }
                return this._traceabilityProxy;
            }
        }

        /// <summary>
        /// Loads the input plate.
        /// </summary>
        /// <returns>Input plate using in QIACube HT.</returns>
        [Tag("ServiceCall")]
        public Plate LoadInputPlate()
        {
            return _qiacubeHTAssay.InputPlateDetails.Plate;
        }

        /// <summary>
        /// Like the other loaders, this carries the Unity interception tag "ServiceCall", which
        /// tag-matching policies can use to select these methods.
        /// </summary>
        [Tag("ServiceCall")]
        public Adapter LoadInputPlateWithAdapter()
        {
             return _qiacubeHTAssay.InputPlateDetails.PlateAdapter;
        }

        /// <summary>
        /// Loads the output plate.
        /// </summary>
        /// <returns> Output plate using in QIACube HT.</returns>
        [Tag("ServiceCall")]
        public Plate LoadOutputPlate()
        {
             // The output plate is rebuilt from the reaction list before it is returned, so the
             // plate reflects the current reactions.
             PopulateOutputPlateFromReactionList();
             return _qiacubeHTAssay.OutputPlateDetails.Plate;
        }

        /// <summary>
        /// Loads the output plate with adapter.
        /// </summary>
        /// <returns>Output plate with adapter.</returns>
        [Tag("ServiceCall")]
        public Adapter LoadOutputPlateWithAdapter()
        {
            return _qiacubeHTAssay.OutputPlateDetails.PlateAdapter;
        }

        /// <summary>
        /// Loads the filter adapter.
        /// </summary>
        /// <returns>Adapter with filter plate. </returns>
        [Tag("ServiceCall")]
        public Adapter LoadFilterAdapter()
        {
            //Get the Filter plate
            PopulateFilterPlateFromReactionList();
            // After the filter plate is populated, the filter adapter, when present, gets that
            // plate attached and its image collection cleared. Without a filter adapter the method
            // returns null.
            if (_filterAdapter != null)
            {
                //Assign it to the Adapter 
                _filterAdapter.Plate = _filterPlate;
                _filterAdapter.Image.Clear();
                return _filterAdapter;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the filter plate.
        /// </summary>
        /// <returns>Filter plate.</returns>
        [Tag("ServiceCall")]
        public Plate LoadFilterPlate()
        {
            // Populates the filter plate from the reaction list on each call before returning it.
            PopulateFilterPlateFromReactionList();
            return _filterPlate;
        }

        /// <summary>
        /// Samples the count.
        /// </summary>
        /// <returns>Number of samples.</returns>
        [Tag("ServiceCall")]
        public Int32 SamplesCount()
        {
            // The sample count is the number of entries in the assay's reaction list.
            return _qiacubeHTAssay.QGAssay.ReactionList.Count;
        }

        /// <summary>
        /// Gets the list of input sample TO.
        /// </summary>
        /// <returns>The input sample TO list.</returns>
        public IRalsatraObservableList<SampleTO> WorklistSampleList()
        {
            // Builds the sample transfer objects from the input plate held in the assay's input
            // plate details.
            return LoadSampleTOList(_qiacubeHTAssay.InputPlateDetails.Plate);
        }
        
        #endregion
    }
}
