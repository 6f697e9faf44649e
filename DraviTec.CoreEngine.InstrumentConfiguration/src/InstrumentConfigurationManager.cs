/*
 * Answers the application's instrument requests by passing each one to the collaborator that does
 * the work: run and lid flags go to RobotState, movements to the robot control manager, labware,
 * calibration and maintenance data to the inventory, and reports to the monitoring manager. None
 * of these collaborators is held; each access resolves it from the Unity container kept in the
 * constructor. Axis names from the application pass through ToAxis, and database records through
 * DataTransformation, before they reach the robot or the caller. The worktable methods edit the
 * inventory's shared worktable setup and create it when it is absent, so either may be called
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Unity;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.Resources;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.InventoryManagement;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace DraviTec.CoreEngine.InstrumentConfiguration
{
    /// <summary>
    /// What the application asks of the instrument over WCF: run control, labware management,
    /// calibration and maintenance. Data goes through the inventory, movements through the robot
    /// control manager, for the instrument the engine is connected to.
    /// </summary>
    public partial class InstrumentConfigurationManager : IInstrumentConfigurationManager
    {
        /// <summary>
        /// How often a running UV lamp operation looks whether it was stopped.
        /// </summary>
        private const int UVLampPollIntervalInMilliseconds = 500;

        /// <summary>
        /// Every collaborator is resolved from this container on each use, so nothing about the
        /// inventory, robot or monitoring is cached in the class; a call gets whatever the
        /// container yields at that moment.
        /// </summary>
        private readonly IUnityContainer _container;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstrumentConfigurationManager"/> class.
        /// </summary>
        /// <param name="container">The container of the engine.</param>
        public InstrumentConfigurationManager(IUnityContainer container)
        {
            // The container is stored without a check; a null one fails only at the first member
            // that resolves a collaborator, not here.
            _container = container;
        }

        /// <summary>
        /// Resolved anew on every read: a method such as UpdateWorkTableWithSocket that reads it
        /// more than once asks the container each time.
        /// </summary>
        private IInventoryManagement InventoryManagement
        {
            get { return _container.Resolve<IInventoryManagement>(); }
        }

        private IRobotControlManager RobotControlManager
        {
            get { return _container.Resolve<IRobotControlManager>(); }
        }

        /// <summary>
        /// Reports of the UV lamp and the connected instrument of this class both come through this
        /// manager.
        /// </summary>
        private IMonitoringManager MonitoringManager
        {
            get { return _container.Resolve<IMonitoringManager>(); }
        }

        #region Instrument Control Methods

        public void PauseRun()
        {
            // Pause and resume only write the shared flag; whatever runs the steps reads it, and a
            // resume with no pause simply leaves it false.
            RobotState.IsPaused = true;
        }

        public void ResumeRun()
        {
            RobotState.IsPaused = false;
        }

        public void StopRun()
        {
            // This class only raises the run stop flag and never lowers it; StopTest sets a
            // separate flag, IsStopTestRequested, which the system checks clear when they start.
            RobotState.IsStopRequested = true;
        }

        public void MoveToRestPosition()
        {
            RobotControlManager.MoveToRestPosition(true);
        }

        public void MoveOnAxis(RobotAxis axis, double distance)
        {
            // ToAxis runs first, so an axis it does not know throws ArgumentOutOfRangeException
            // before any movement is ordered.
            RobotControlManager.MoveOnAxis(ToAxis(axis), distance, 0, true);
        }

        public void MoveOnAxisInsteps(RobotAxis axis, int positionInsteps)
        {
            // The step count is turned into a distance by the inventory's conversion for that axis
            // and then moved through MoveOnAxis; MoveOnPAxisInsteps, below, hands its steps to the
            // P axis move without conversion.
            MoveOnAxis(axis, InventoryManagement.GetDistanceForSteps(positionInsteps, ToAxis(axis)));
        }

        public void MoveOnPAxisInsteps(int positionInsteps)
        {
            RobotControlManager.MovePAxisToPosition(positionInsteps, 0, true);
        }

        public void MoveAxisAbsolute(RobotAxis axis, int positionInsteps)
        {
            // Same step-to-distance conversion as MoveOnAxisInsteps, but the result is sent as a
            // target position to MoveAxisToPosition rather than to MoveOnAxis.
            RobotControlManager.MoveAxisToPosition(ToAxis(axis), InventoryManagement.GetDistanceForSteps(positionInsteps, ToAxis(axis)), 0, true);
        }

        public void MoveAxisAbsolute(RobotAxis axis, int positionInsteps, bool withLoweredZAxisCheck)
        {
            // Differs from the overload above only in passing the lowered Z axis check flag on to
            // the robot control.
            RobotControlManager.MoveAxisToPosition(ToAxis(axis), InventoryManagement.GetDistanceForSteps(positionInsteps, ToAxis(axis)), 0, true, withLoweredZAxisCheck);
        }

        /// <summary>
        /// Moves the axis to the far end of the worktable.
        /// </summary>
        public void MoveToAxisLimit(RobotAxis axis)
        {
            // The target is the worktable size of the axis from the robot constants; the pipettor
            // axis goes through the same general move here, whereas MoveToFarEnd of the system
            // checks sends it to the P axis move.
            RobotControlManager.MoveAxisToPosition(ToAxis(axis), RobotState.RobotConstants.WorkTableSize[ToAxis(axis)], 0, true);
        }

        public void MoveToAxisLimit(RobotAxis axis, bool withLoweredZAxisCheck)
        {
            RobotControlManager.MoveAxisToPosition(ToAxis(axis), RobotState.RobotConstants.WorkTableSize[ToAxis(axis)], 0, true, withLoweredZAxisCheck);
        }

        /// <summary>
        /// Discards the tip on the pipettor head; with the check, only when the engine holds one.
        /// </summary>
        public void EjectTip(bool checkForAttachedTip = true)
        {
            // With the check on and no tip in the robot state, nothing moves; with
            // checkForAttachedTip false the discard runs whatever the state says about the head.
            if (!checkForAttachedTip || RobotState.CurrentTip != null)
            {
                RobotControlManager.DiscardTip();
            }
        }

        /// <summary>
        /// Moves the pipettor head over the calibrated position of the socket.
        /// </summary>
        public void MoveToSocket(string socketName)
        {
            Position2D position = InventoryManagement.GetCurrentSocketXYCalibrationPosition(socketName);
            // Only X and Y are taken from the calibration position; Z is not moved by this call.
            RobotControlManager.MoveToXYPosition(position.XPosition, position.YPosition, false);
        }

        /// <summary>
        /// Picks up a clean tip of the capacity from the worktable.
        /// </summary>
        public bool GetNewTip(double tipCapacity)
        {
            // TakeNewTip builds the pickup and Execute carries it out; a failure can only surface
            // as an exception, since the method returns true whenever it returns.
            // PickupTipsStressTest calls it in each iteration with the capacity of its tip rack.
            RobotState.LiquidHandler.TakeNewTip(tipCapacity).Execute();
            return true;
        }

        public bool GetNewTipOfCapacity(double capacity)
        {
            // Same result as GetNewTip with the same capacity.
            return GetNewTip(capacity);
        }

        public void MoveToAxisHome(RobotAxis axis)
        {
            RobotControlManager.MoveToAxisHome(ToAxis(axis));
        }

        public void HomeAllAxes()
        {
            RobotControlManager.MoveAllAxesToHome(false, false, true);
        }

        public void DoSafeShutdown()
        {
            RobotControlManager.DoSafeShutdown();
        }

        public void ResetInstrumentState()
        {
            RobotControlManager.ResetInstrumentState();
        }

        public void StartComPortsWatch()
        {
            RobotControlManager.StartComPortsWatch();
        }

        public void StopComPortsWatch()
        {
            RobotControlManager.StopComPortsWatch();
        }

        public Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories()
        {
            return RobotControlManager.GetConnectionStatusOfAllAccessories();
        }

        public bool IsLidOpen()
        {
            return RobotControlManager.IsLidOpen();
        }

        public void SwitchUVLamp(bool onArgs)
        {
            RobotControlManager.SwitchUVLamp(onArgs);
        }

        public void StopUVLampOperation()
        {
            // The UV thread is stopped before the lamp is switched off, and the lamp is switched
            // off even when no timed operation is running.
            RobotState.StopUVLampThread();
            RobotControlManager.SwitchUVLamp(false);
        }

        /// <summary>
        /// Keeps the UV lamp on for the duration in seconds, or until StopUVLampOperation turns it
        /// off, and then switches it off; the application's UV lamp page is told that the lamp
        /// completed its duration or was stopped by the user.
        /// </summary>
        public void OperateUVLampForDuration(long duration)
        {
            RobotControlManager.SwitchUVLamp(true);
            // The deadline is counted from now in seconds: a duration of 60 with no stop gives
            // about 120 waits of 500 ms; zero or a negative duration skips the wait and reports
            // completion if the lamp is on.
            DateTime end = DateTime.Now.AddSeconds(duration);
            while (RobotState.IsUVLampOn && DateTime.Now < end)
            {
                // The calling thread is blocked for the whole operation, and a stop is noticed at
                // the next check, up to half a second later.
                Thread.Sleep(UVLampPollIntervalInMilliseconds);
            }

            // Chosen while the lamp is still as the wait left it: on means the time ran out, off
            // means it went off before; the exception is only used for its status message and
            // never thrown.
            StatusMessage message = RobotState.IsUVLampOn ? new StatusMessage(MessageClass.Finished, false, Messages.MessageKeys.CoreEngine_UVLampCompleted.Id) : new UserStoppedUVLampOperationException().GetStatusMessage();
            // Switched off in both cases, including when the lamp already reads as off.
            RobotControlManager.SwitchUVLamp(false);
            // Sent as a non-continuation message, as ReportServiceMessage of the system checks
            // does for stress test messages.
            MonitoringManager.ReportNonContinuationMessage(message, CoreEngineLogCategory.CoreEngine);
        }

        public bool IsUVLampOn()
        {
            return RobotState.IsUVLampOn;
        }

        public void SwitchHEPAFilter(bool onArgs)
        {
            RobotControlManager.SwitchHEPAFilter(onArgs);
        }

        public bool IsHEPAFilterOn()
        {
            return RobotState.IsHEPAFilterOn;
        }

        public bool GetVacuumStatus()
        {
            // Reads the robot state's flag; the vacuum hardware is not queried.
            return RobotState.VacuumOn;
        }

        /// <summary>
        /// Switches the vacuum off; a vacuum wait still running gives up (the robot control's
        /// WaitForVacuum) until the vacuum is switched again.
        /// </summary>
        public void StopVacuum()
        {
            RobotControlManager.SwitchVacuum(false, 0, false);
            RobotState.IsStopVacuumRequested = true;
        }

        public void StopTest()
        {
            // RunStressTest, LossOfStepsTest and VacuumPressureTest clear this flag as they start,
            // so a stop sent before a test begins is lost; a running test checks CanExecuteTest
            // before each step.
            RobotState.IsStopTestRequested = true;
        }

        /// <summary>
        /// Turns the lid check off (on = ignore the lid switch) or back on.
        /// </summary>
        public void SetIgnoreLidSwitch(bool onArgs)
        {
            // Inverted: onArgs true gives EnableLidOpenCheck false, and onArgs false turns the
            // check back on.
            RobotState.EnableLidOpenCheck = !onArgs;
        }

        /// <summary>
        /// Sets the lid check back to what the configuration says.
        /// </summary>
        public void ResetSetIgnoreLidSwitch()
        {
            // Restores the value from RobotState.GetIsEnableLidOpenCheck, undoing whatever
            // SetIgnoreLidSwitch last set.
            RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
        }

        public bool IsRobotInitialized()
        {
            return RobotState.IsInitialized;
        }

        public bool GetIsSimulationMode()
        {
            return RobotState.IsSimulation;
        }

        public Instrument FetchConnectedInstrument()
        {
            // The same instrument that GetWasteBottle and the system checks' test results are
            // built for.
            return MonitoringManager.Instrument;
        }

        #endregion

        #region Labware Management Methods

        /// <summary>
        /// The labware manager queries from here on pass their filters and image flags to the
        /// inventory unchanged; filtering happens there.
        /// </summary>
        public IList<Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            return InventoryManagement.GetAllAdapterForLabwareManager(filterOptions);
        }

        public IList<Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage = false)
        {
            return InventoryManagement.GetAllPlateForLabwareManager(filterOptions, isPlateImage);
        }

        public IList<Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage = false)
        {
            return InventoryManagement.GetAllTubeForLabwareManager(filterOptions, showTubeImage);
        }

        public LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions)
        {
            return InventoryManagement.FetchFilterValuesForLabwareManager(filterOptions);
        }

        public bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption)
        {
            return InventoryManagement.SaveLabwareAvailability(labwareList, filterOption);
        }

        public IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType)
        {
            return InventoryManagement.GetAvailableLabware(labwareType);
        }

        public bool IsLabwareAvailable()
        {
            return InventoryManagement.IsLabwareAvailable();
        }

        public Adapter GetAdapterFromDB(string adapterId)
        {
            // The database record is turned into the application's object model by
            // DataTransformation; GetAllTipRacksFromDBForConnectedInstrument, by contrast, returns
            // the inventory's list without conversion.
            return DataTransformation.ConvertAdapter(InventoryManagement.GetAdapterFromDB(adapterId));
        }

        public Plate GetPlateFromDB(string plateId)
        {
            return DataTransformation.ConvertPlate(InventoryManagement.GetPlateFromDB(plateId), false);
        }

        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            return DataTransformation.ConvertTube(InventoryManagement.GetTubeFromDB(tubeId, ralsatraMaterialNumber), false);
        }

        public TipRack GetTipRackFromDB(string tipRackId)
        {
            return DataTransformation.ConvertTipRack(InventoryManagement.GetTipRackFromDB(tipRackId));
        }

        public IList<TipRack> GetAllTipRacksFromDBForConnectedInstrument()
        {
            return InventoryManagement.GetAllTipRacksFromDBForConnectedInstrument();
        }

        public byte[] FillLabwareImage(FilterOption filterOption, string labwareId)
        {
            return InventoryManagement.FillLabwareImage(filterOption, labwareId);
        }

        /// <summary>
        /// The waste bottle of the connected instrument: its capacity from the robot constants, its
        /// content from the instrument's record.
        /// </summary>
        public WasteBottle GetWasteBottle()
        {
            // The volume comes from the instrument counter record as the inventory returns it, not
            // from the converted counter that FetchInstrumentCounter hands out.
            return new WasteBottle
            {
                TotalCapacity = RobotState.RobotConstants.WasteBottleCapacity,
                LiquidVolume = InventoryManagement.FetchInstrumentCounter(MonitoringManager.Instrument).WasteBottleVolume
            };
        }

        /// <summary>
        /// The tip rack to calibrate on the socket: the first one the library puts there, full of
        /// tips as it is put on the socket (its tip pick-up is tested after the calibration).
        /// </summary>
        public TipRack GetTipRackForTipRackCalibration(string socketName)
        {
            // The order of the library list decides which suitable rack wins; null comes back when
            // none suits the socket.
            TipRack tipRack = InventoryManagement.GetAllTipRacksFromDBForConnectedInstrument().FirstOrDefault(t => InventoryManagement.IsTipRackSuitableForSocket(t.TipRackId, socketName));
            if (tipRack != null)
            {
                // Every position is marked as holding a tip, whatever the record says.
                tipRack.PositionList.ForEach(p => p.IsTipAvailable = true);
            }

            return tipRack;
        }

        /// <summary>
        /// The tips the calibration of the work list takes (200 µl, as the height calibration asks
        /// for them), one for each item: a rack of them at the diluent tip detector, the first
        /// reagent position, and one at the waste tip detector, the second.
        /// </summary>
        public List<WorktableSocket> CalculateRequiredTipsForCalibration(List<CalibrationWorkList> calibrationWorkList)
        {
            List<WorktableSocket> sockets = new List<WorktableSocket>();
            foreach (SocketName socketName in new[] { SocketName.TipDetectorDiluent, SocketName.TipDetectorWaste })
            {
                TipRack tipRack = GetTipRackForTipCapacity(new QGVolume(200));
                // Each rack must supply a tip per work-list item: three items give a
                // RequiredTipCount of 3 on both racks, six tips in all, and an empty list gives 0.
                tipRack.RequiredTipCount = calibrationWorkList.Count;
                sockets.Add(new WorktableSocket { SocketName = socketName.ToString(), SocketContent = tipRack });
            }

            return sockets;
        }

        public void EmptyWasteBottle()
        {
            InventoryManagement.EmptyWasteBottle();
        }

        /// <summary>
        /// A tip rack of the connected instrument whose tips have the capacity.
        /// </summary>
        public TipRack GetTipRackForTipCapacity(QGVolume tipCapacity)
        {
            // Capacities are compared for exact equality and the first match wins; with no such
            // rack the result is null.
            return InventoryManagement.GetAllTipRacksFromDBForConnectedInstrument().FirstOrDefault(t => t.TipCapacity == tipCapacity.Value);
        }

        #endregion

        #region Calibration Methods

        public bool TipEjectorCalibrationStatus()
        {
            return InventoryManagement.TipEjectorCalibrationStatus();
        }

        public bool TipOffsetCalibrationStatus()
        {
            return InventoryManagement.TipOffsetCalibrationStatus();
        }

        public bool SocketCalibrationStatus(string socketName)
        {
            return InventoryManagement.SocketCalibrationStatus(socketName);
        }

        public IList<TipRack> CompatibleTipRackForSocket(string socketName)
        {
            return InventoryManagement.CompatibleTipRackForSocket(socketName);
        }

        public IList<Adapter> CompatibleAdapterForSocket(string socketName)
        {
            return InventoryManagement.CompatibleAdapterForSocket(socketName);
        }

        public bool TipRackCalibrationStatus(string socketName)
        {
            return InventoryManagement.TipRackCalibrationStatus(socketName);
        }

        public bool VolumeCalibrationStatus()
        {
            return InventoryManagement.VolumeCalibrationStatus();
        }

        /// <summary>
        /// Whether the calibrations every run needs are done: tip ejector, tip offsets and volume.
        /// </summary>
        public bool GetMandatoryCalibrationStatus()
        {
            // Evaluated left to right and stops at the first false: with the ejector calibration
            // not done, the tip offset and volume statuses are not asked for.
            return InventoryManagement.TipEjectorCalibrationStatus() && InventoryManagement.TipOffsetCalibrationStatus() && InventoryManagement.VolumeCalibrationStatus();
        }

        public bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId, string socketName = null)
        {
            return InventoryManagement.CheckPlateZCalibrationStatus(plateId, adapterId, accessoryId);
        }

        public bool CheckPlateXYCalibrationStatus(string socketId, string plateId)
        {
            return InventoryManagement.CheckPlateXYCalibrationStatus(socketId, plateId);
        }

        public bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId)
        {
            return InventoryManagement.CheckAdapterZCalibrationStatus(adapterId, tubeId, positionLabel, accessoryId);
        }

        public bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId)
        {
            return InventoryManagement.CheckAdapterXYCalibrationStatus(socketId, adapterId);
        }

        public bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId)
        {
            return InventoryManagement.CheckTipRackXYCalibrationStatus(socketId, tipRackId);
        }

        public List<CalibrationHistory> CalibrationHistoryData()
        {
            return InventoryManagement.CalibrationHistoryData();
        }

        public void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName)
        {
            InventoryManagement.SaveOrUpdateTipRackCalibration(socketName, tipRackId, userName);
        }

        public void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName)
        {
            InventoryManagement.SaveOrUpdatePlateXYCalibration(socketName, plateId, userName);
        }

        public void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight = null)
        {
            InventoryManagement.SaveOrUpdatePlateZCalibration(plateId, adapterId, accessoryId, method, userName, plateHeight);
        }

        public void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight = null)
        {
            InventoryManagement.SaveOrUpdateAdapterZCalibration(adapterId, tubeId, accessoryId, method, userName, adapterHeight);
        }

        public VolumeCalibration GetCurrentVolumeCalibration(string pipettorHeadId)
        {
            // Converted on the way out and, in SaveOrUpdateVolumeCalibration, back on the way in,
            // so the inventory only deals with its own form.
            return DataTransformation.ConvertVolumeCalibration(InventoryManagement.GetCurrentVolumeCalibration(pipettorHeadId), pipettorHeadId);
        }

        public void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName)
        {
            InventoryManagement.SaveOrUpdateVolumeCalibration(DataTransformation.ConvertVolumeCalibration(volumeCalibration), userName);
        }

        /// <summary>
        /// The position the labware is XY-calibrated at: the plate's when a plate is named, else
        /// the adapter's.
        /// </summary>
        public List<Position> GetXYCalibrationPosition(string plateId, string tubeId, string adapterId, string tipRackId)
        {
            List<Position> positions = new List<Position>();
            // A plate id takes precedence: with both a plate and an adapter id only the plate is
            // looked at, even when it has no XY calibration position and the list stays empty.
            if (!string.IsNullOrEmpty(plateId))
            {
                ObjectModel.Worktable.PlatePosition platePosition = InventoryManagement.GetPlateFromDB(plateId).XYCalibrationPositionId;
                if (platePosition != null)
                {
                    positions.Add(new Position { Label = platePosition.Label, PosX = platePosition.PosX, PosY = platePosition.PosY });
                }
            }
            else if (!string.IsNullOrEmpty(adapterId))
            {
                ObjectModel.Worktable.AdapterPosition adapterPosition = InventoryManagement.GetAdapterFromDB(adapterId).XYCalibrationPositionId;
                if (adapterPosition != null)
                {
                    positions.Add(new Position { Label = adapterPosition.Label, PosX = adapterPosition.PosX, PosY = adapterPosition.PosY });
                }
            }

            // Holds at most one position; empty when no id is given or the labware has no XY
            // calibration position.
            return positions;
        }

        /// <summary>
        /// The positions of the adapter, over all its segments; null for an unknown adapter.
        /// </summary>
        public List<Position> GetAdapterPositions(string adapterId)
        {
            var adapter = InventoryManagement.GetAdapterFromDB(adapterId);
            // Segments are flattened in their stored order; an adapter with no positions gives an
            // empty list rather than null.
            return adapter == null ? null : adapter.SegmentList.SelectMany(s => s.AdapterPositionList)
                .Select(p => new Position { Label = p.Label, PosX = p.PosX, PosY = p.PosY }).ToList();
        }

        public void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName)
        {
            InventoryManagement.SaveOrUpdateAdapterXYCalibration(socketName, adapterId, userName);
        }

        public CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            return InventoryManagement.ExportCalibratedData(withInstrumentCalibration, withLabwareCalibration);
        }

        public bool ImportCalibratedData(CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            return InventoryManagement.ImportCalibratedData(calibratedInstrument, withInstrumentCalibration, withLabwareCalibration);
        }

        #endregion

        #region Worktable

        public WorktableSetup GetWorktableSetupFromLastRun()
        {
            // None before any run is planned or a socket put on it: an empty one, made as UpdateWorkTableWithSocket makes it.
            return InventoryManagement.Inventory.WorktableSetup ?? (InventoryManagement.Inventory.WorktableSetup = new WorktableSetup());
        }

        /// <summary>
        /// Puts the socket, with what it holds and its type, into the worktable of the run in place
        /// of the socket of the same name.
        /// </summary>
        public void UpdateWorkTableWithSocket(WorktableSocket workTableSocket)
        {
            WorktableSetup worktableSetup = InventoryManagement.Inventory.WorktableSetup;
            // Created here as in GetWorktableSetupFromLastRun, so both see the same setup
            // whichever runs first.
            if (worktableSetup == null)
            {
                worktableSetup = new WorktableSetup();
                InventoryManagement.Inventory.WorktableSetup = worktableSetup;
            }

            // Matched by name; the setup keeps its own socket object and only takes over content
            // and type, and a name the setup lacks is dropped without error.
            WorktableSocket socket = worktableSetup.GetAllSockets().FirstOrDefault(s => s.SocketName == workTableSocket.SocketName);
            if (socket != null)
            {
                socket.SocketContent = workTableSocket.SocketContent;
                socket.SocketType = workTableSocket.SocketType;
            }
        }

        /// <summary>
        /// Puts the labware being calibrated onto its socket of the run's worktable: the tip rack,
        /// the plate (on its adapter when it has one) or the adapter with the tube.
        /// </summary>
        public void UpdateWorkTableWithCalibrationItem(CalibrationWorkList calibrationWorkListItem)
        {
            WorktableSocket socket = new WorktableSocket { SocketName = calibrationWorkListItem.SocketPosition };
            // Tested in this order: a tip rack wins over the plate flags, and a plate goes
            // straight onto the socket only when no adapter id is given.
            if (calibrationWorkListItem.IsTipRack)
            {
                socket.SocketContent = GetTipRackFromDB(calibrationWorkListItem.LabwareID);
            }
            else if (calibrationWorkListItem.IsPlate && string.IsNullOrEmpty(calibrationWorkListItem.AdapterID))
            {
                socket.SocketContent = GetPlateFromDB(calibrationWorkListItem.LabwareID);
            }
            else
            {
                // Example: IsPlate with an AdapterID gives that adapter holding the plate; IsTube
                // appends the tube to the adapter's tubes; with neither flag the adapter goes on
                // alone.
                Adapter adapter = GetAdapterFromDB(calibrationWorkListItem.AdapterID);
                if (calibrationWorkListItem.IsPlate)
                {
                    adapter.Plate = GetPlateFromDB(calibrationWorkListItem.LabwareID);
                }
                else if (calibrationWorkListItem.IsTube)
                {
                    // The tube record is fetched with an empty material number.
                    adapter.Tubes.Add(GetTubeFromDB(calibrationWorkListItem.LabwareID, string.Empty));
                }

                socket.SocketContent = adapter;
            }

            UpdateWorkTableWithSocket(socket);
        }

        public void UpdateWorkTableWithSocketList(List<WorktableSocket> workTableSocketList)
        {
            // Each socket goes through the same replacement in list order, so of two entries with
            // the same name the later one wins.
            foreach (WorktableSocket workTableSocket in workTableSocketList)
            {
                UpdateWorkTableWithSocket(workTableSocket);
            }
        }

        #endregion

        #region Maintenance

        public Instrument FetchLastConnectedInstrument()
        {
            return InventoryManagement.FetchLastConnectedInstrument();
        }

        public void UpdateLastConnectedInstrument(Instrument connectedInstrument)
        {
            InventoryManagement.UpdateLastConnectedInstrument(connectedInstrument);
        }

        public InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument)
        {
            // Unlike GetWasteBottle, which reads the inventory's counter record directly, this
            // hands out the converted form.
            return DataTransformation.ConvertInstrumentSerialNumber(InventoryManagement.FetchInstrumentCounter(connectedInstrument));
        }

        public int GetUsageCount(RobotAxis axis)
        {
            return InventoryManagement.GetUsageCount(axis);
        }

        public void ResetUsageCount(RobotAxis axis)
        {
            InventoryManagement.ResetUsageCount(axis);
        }

        public bool IsAnyTaskDue(Instrument connectedInstrument)
        {
            return InventoryManagement.IsAnyTaskDue(connectedInstrument);
        }

        public List<ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument)
        {
            return InventoryManagement.GetTaskDue(connectedInstrument);
        }

        public List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument)
        {
            return InventoryManagement.GetScheduleServiceTask(connectedInstrument);
        }

        public TaskState GetTaskState(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            return InventoryManagement.GetTaskState(serviceTask, connectedInstrument);
        }

        /// <summary>
        /// Records a service task as done; a due task no longer holds the instrument in maintenance.
        /// </summary>
        public void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo)
        {
            InventoryManagement.SaveAcknowledge(serviceTaskInfo);
        }

        public ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task)
        {
            return InventoryManagement.GetAcknowledgeDetails(connectedInstrument, task);
        }

        public List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument)
        {
            return InventoryManagement.GetListOfAcknowledgeDetails(connectedInstrument);
        }

        public List<ServiceHistory> GetLastServiceTask(Instrument connectedInstrument)
        {
            return InventoryManagement.GetLastServiceTask(connectedInstrument);
        }

        public ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID)
        {
            return InventoryManagement.GetLastServiceTaskDetails(serviceHistoryID);
        }

        #endregion

        /// <summary>
        /// The engine's axis for an axis the application names.
        /// </summary>
        private static Axis ToAxis(RobotAxis axis)
        {
            // Every move that takes an application axis passes through here; PipettorAxis becomes
            // the P axis, and any other value throws before the robot is reached.
            switch (axis)
            {
                case RobotAxis.XAxis:
                    return Axis.XAxis;
                case RobotAxis.YAxis:
                    return Axis.YAxis;
                case RobotAxis.ZAxis:
                    return Axis.ZAxis;
                case RobotAxis.PipettorAxis:
                    return Axis.PAxis;
                default:
                    throw new ArgumentOutOfRangeException("axis");
            }
        }
    }
}
