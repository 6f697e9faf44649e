namespace DraviTec.CoreEngine.InventoryManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Unity;
    using Common.Infrastructure;
    using Common.ObjectModel.Inventory;
    using Common.ObjectModel.DataTypes;
    using Common.ObjectModel;
    using Common.ObjectModel.Labware;
    using Infrastructure;
    using Infrastructure.Exceptions;
    using Infrastructure.Interfaces;
    using ObjectModel.Calibration;
    using ObjectModel.Worktable;
    using Worktable = Common.ObjectModel.Worktable;
    using Instrument = Common.Infrastructure.Instrument;

    /// <summary>
    /// The inventory of the engine: labware, calibration and service data read from the database
    /// through the repositories for the connected instrument, and the worktable of the run with
    /// the liquids on it.
    /// </summary>
    public partial class InventoryManager : IInventoryManagement, IRuntimeInventory
    {
        private readonly IUnityContainer _container;

        private int _calibratedInstrumentId;

        private Worktable.WasteBottle _wasteBottle;

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryManager"/> class.
        /// </summary>
        /// <param name="container">The container of the engine; the repositories are taken from
        /// it when first used, since the persistence module registers them after this one.</param>
        public InventoryManager(IUnityContainer container)
        {
            _container = container;
            Inventory = new Inventory();
        }

        #region Properties

        public Inventory Inventory { get; set; }

        private ICalibrationDataRepository CalibrationDataRepository
        {
            get { return _container.Resolve<ICalibrationDataRepository>(); }
        }

        private IPlateRepository PlateRepository
        {
            get { return _container.Resolve<IPlateRepository>(); }
        }

        private ITubeRepository TubeRepository
        {
            get { return _container.Resolve<ITubeRepository>(); }
        }

        private IAdapterRepository AdapterRepository
        {
            get { return _container.Resolve<IAdapterRepository>(); }
        }

        private IMonitoringManager MonitoringManager
        {
            get { return _container.Resolve<IMonitoringManager>(); }
        }

        /// <summary>
        /// The instrument the engine is connected to.
        /// </summary>
        private Instrument ConnectedInstrument
        {
            get { return MonitoringManager.Instrument; }
        }

        /// <summary>
        /// The id of the calibration set of the connected instrument, read once per connection.
        /// </summary>
        private int CalibratedInstrumentId
        {
            get
            {
                if (_calibratedInstrumentId == 0)
                {
                    _calibratedInstrumentId = CalibrationDataRepository.GetCalibratedInstrumentId(ConnectedInstrument);
                }

                return _calibratedInstrumentId;
            }
        }

        #endregion

        #region Robot geometry

        /// <summary>
        /// Converts steps of an axis into millimetres (X, Y, Z) or leaves them as steps (P).
        /// </summary>
        public double GetDistanceForSteps(int steps, Axis axis)
        {
            switch (axis)
            {
                case Axis.XAxis:
                case Axis.YAxis:
                case Axis.ZAxis:
                    return steps / RobotState.RobotConstants.WorkTableStepsPerMM[axis];
                case Axis.PAxis:
                    return steps;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The plunger steps for the volume held: air and liquid together.
        /// </summary>
        public double GetPStepsForVolume(QGVolume airVolume, QGVolume totalVolume)
        {
            return totalVolume.Value * RobotState.RobotConstants.WorkTableStepsPerULForPAxis;
        }

        /// <summary>
        /// The XY position of a well: of a tip rack, of an adapter (tube) or of a plate (on its
        /// adapter, when the identifier names one), as the identifier names it.
        /// </summary>
        public Position2D GetPositionForWellIdentifier(WellIdentifier wellIdentifier)
        {
            if (!string.IsNullOrEmpty(wellIdentifier.TipRackId))
            {
                return PlateRepository.GetWellPositionFromTipRack(wellIdentifier, ConnectedInstrument);
            }

            if (!string.IsNullOrEmpty(wellIdentifier.AdapterId) && string.IsNullOrEmpty(wellIdentifier.PlateId))
            {
                return AdapterRepository.GetWellPositionFromAdapter(wellIdentifier, ConnectedInstrument);
            }

            return PlateRepository.GetWellPositionFromPlate(wellIdentifier, ConnectedInstrument);
        }

        /// <summary>
        /// The calibrated height of a well: of the tube in its adapter, else of the plate.
        /// </summary>
        public double GetZHeightCalibration(WellIdentifier wellIdentifier)
        {
            if (!string.IsNullOrEmpty(wellIdentifier.TubeId))
            {
                AdapterZCalibration adapterZCalibration = CalibrationDataRepository.GetCurrentAdapterZCalibration(ConnectedInstrument, wellIdentifier);
                if (adapterZCalibration == null)
                {
                    throw new UncalibratedLabwareException();
                }

                return adapterZCalibration.PosZ;
            }

            PlateZCalibration plateZCalibration = CalibrationDataRepository.GetCurrentPlateZCalibration(ConnectedInstrument, wellIdentifier.PlateId, wellIdentifier.AdapterId, wellIdentifier.AccessoryId);
            if (plateZCalibration == null)
            {
                throw new UncalibratedLabwareException();
            }

            return plateZCalibration.PosZ;
        }

        /// <summary>
        /// The calibrated XY position of the socket; before its calibration, the socket's position
        /// with the robot constants' default calibration offset, as the well positions take it.
        /// </summary>
        public Position2D GetCurrentSocketXYCalibrationPosition(string socketName)
        {
            SocketXYCalibration calibration = CalibrationDataRepository.GetCurrentSocketXYCalibration(ConnectedInstrument, socketName);
            if (calibration == null)
            {
                Socket socket = CalibrationDataRepository.GetSocketDetails(socketName, ConnectedInstrument.InstrumentType.ToString());
                if (socket == null)
                {
                    throw new UncalibratedPositionException();
                }

                Infrastructure.InstrumentConstantTO.Socket offset = RobotState.RobotConstants.RetrieveDefaultCalibrationOffset(socketName);
                return new Position2D { XPosition = socket.PosX + offset.XAxis, YPosition = socket.PosY + offset.YAxis, SocketName = socketName };
            }

            return new Position2D { XPosition = calibration.PosX, YPosition = calibration.PosY, SocketName = socketName };
        }

        public double GetExtendZ(WellIdentifier wellIdentifier)
        {
            return GetLiquidContainerSpec(wellIdentifier).ExtendZ;
        }

        public double GetTipLengthOffset(QGVolume capacity)
        {
            return CalibrationDataRepository.GetCurrentTipLengthOffset(ConnectedInstrument, capacity);
        }

        public double GetWorktableHeightOffset()
        {
            return CalibrationDataRepository.GetWorktableHeightOffset(ConnectedInstrument);
        }

        public EjectorPosition GetCurrentEjectorPosition()
        {
            return CalibrationDataRepository.GetCurrentEjectorPosition(CalibratedInstrumentId);
        }

        #endregion

        #region Labware

        /// <summary>
        /// The container spec of a well: of the tube when the identifier names one, else of the
        /// plate.
        /// </summary>
        public LiquidContainerSpec GetLiquidContainerSpec(WellIdentifier wellIdentifier)
        {
            if (!string.IsNullOrEmpty(wellIdentifier.TubeId))
            {
                return AdapterRepository.GetLiquidContainerSpec(wellIdentifier.TubeId);
            }

            return PlateRepository.GetLiquidContainerSpec(wellIdentifier.PlateId);
        }

        public QGVolume GetDeadVolume(WellIdentifier wellIdentifier)
        {
            return GetLiquidContainerSpec(wellIdentifier).DeadVolume;
        }

        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            return TubeRepository.GetTubeFromDB(tubeId, ralsatraMaterialNumber);
        }

        public Plate GetPlateFromDB(string plateId)
        {
            return PlateRepository.GetPlateFromDB(plateId);
        }

        public Adapter GetAdapterFromDB(string adapterId)
        {
            return AdapterRepository.GetAdapterFromDB(adapterId);
        }

        public TipRack GetTipRackFromDB(string tipRackId)
        {
            return PlateRepository.GetTipRackFromDB(tipRackId);
        }

        public IList<Worktable.Tip> GetAllAvailableTipTypes()
        {
            return PlateRepository.FillAllAvailableTipTypes().Select(DataTransformation.ConvertTip).ToList();
        }

        public Tip GetTipFromTipCapacity(QGVolume tipCapacity)
        {
            return PlateRepository.FillAllAvailableTipTypes().FirstOrDefault(t => t.Capacity == tipCapacity.Value);
        }

        /// <summary>
        /// The labware the manager's filter finds (here and below for plates and tubes), on the
        /// connected instrument: the application's filters name no instrument.
        /// </summary>
        public IList<Worktable.Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            filterOptions.InstrumentName = ConnectedInstrument.InstrumentType.ToString();
            return AdapterRepository.FillAdapterForLabwareManager(filterOptions).Select(DataTransformation.ConvertAdapter).ToList();
        }

        public IList<Worktable.Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage = false)
        {
            filterOptions.InstrumentName = ConnectedInstrument.InstrumentType.ToString();
            return PlateRepository.FillPlateForLabwareManager(filterOptions).Select(p => DataTransformation.ConvertPlate(p, isPlateImage)).ToList();
        }

        public IList<Worktable.Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage = false)
        {
            filterOptions.InstrumentName = ConnectedInstrument.InstrumentType.ToString();
            return TubeRepository.FillTubeForLabwareManager(filterOptions).Select(t => DataTransformation.ConvertTube(t, showTubeImage)).ToList();
        }

        /// <summary>
        /// The filter values the labware manager offers for the kind of labware chosen.
        /// </summary>
        public LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions)
        {
            string instrumentName = ConnectedInstrument.InstrumentType.ToString();
            switch (filterOptions)
            {
                case FilterOption.None:
                case FilterOption.Adapter:
                case FilterOption.AdaptersTubes:
                    return AdapterRepository.FillFilterValuesForLabwareManager(instrumentName);
                case FilterOption.Tube:
                case FilterOption.Tubes:
                    return TubeRepository.FillFilterValuesForLabwareManager(instrumentName);
                default:
                    return PlateRepository.FillFilterValuesForLabwareManager(instrumentName);
            }
        }

        /// <summary>
        /// The labware of the kind chosen with its availability on the connected instrument; None
        /// is the labware manager's adapter step, which saves what it lists as AdaptersTubes.
        /// </summary>
        public IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType)
        {
            string instrumentName = ConnectedInstrument.InstrumentType.ToString();
            switch (labwareType)
            {
                case FilterOption.None:
                case FilterOption.Adapter:
                case FilterOption.AdaptersTubes:
                    return AdapterRepository.FillAvailableAdapterForLabwareManager(instrumentName);
                case FilterOption.Tube:
                case FilterOption.Tubes:
                    return TubeRepository.FillAvailableTubeForLabwareManager(instrumentName);
                default:
                    return PlateRepository.FillAvailablePlateForLabwareManager(instrumentName);
            }
        }

        public bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption)
        {
            switch (filterOption)
            {
                case FilterOption.Adapter:
                case FilterOption.AdaptersTubes:
                    return AdapterRepository.SaveAvailableAdapter(labwareList);
                case FilterOption.Tube:
                case FilterOption.Tubes:
                    return TubeRepository.SaveAvailableTube(labwareList);
                default:
                    return PlateRepository.SaveAvailablePlate(labwareList);
            }
        }

        public bool IsLabwareAvailable()
        {
            return CalibrationDataRepository.IsLabwareAvailable();
        }

        public IList<Worktable.TipRack> GetAllTipRacksFromDBForConnectedInstrument()
        {
            return PlateRepository.GetSocketTipRackMappingList()
                .Where(m => m.Socket.Instrument.InstrumentType == (int)ConnectedInstrument.InstrumentType)
                .Select(m => m.TipRack).Distinct().Select(DataTransformation.ConvertTipRack).ToList();
        }

        /// <summary>
        /// Whether the library puts the tip rack on the socket.
        /// </summary>
        public bool IsTipRackSuitableForSocket(string tipRackId, string socketName)
        {
            return PlateRepository.IsTipRackSuitableForSocket(tipRackId, socketName);
        }

        public byte[] FillLabwareImage(FilterOption filterOption, string labwareId)
        {
            return PlateRepository.FillLabwareImage(filterOption, labwareId);
        }

        #endregion

        #region Calibration

        public bool CheckPlateZCalibrationStatus(string plateId, string adapterId, string accessoryId)
        {
            return CalibrationDataRepository.CheckPlateZCalibrationStatus(plateId, adapterId, accessoryId, CalibratedInstrumentId);
        }

        public bool CheckPlateXYCalibrationStatus(string socketId, string plateId)
        {
            return CalibrationDataRepository.CheckPlateXYCalibrationStatus(socketId, plateId, CalibratedInstrumentId);
        }

        public bool CheckAdapterZCalibrationStatus(string adapterId, string tubeId, string positionLabel, string accessoryId)
        {
            return CalibrationDataRepository.CheckAdapterZCalibrationStatus(adapterId, tubeId, positionLabel, accessoryId, CalibratedInstrumentId);
        }

        public bool CheckAdapterXYCalibrationStatus(string socketId, string adapterId)
        {
            return CalibrationDataRepository.CheckAdapterXYCalibrationStatus(socketId, adapterId, CalibratedInstrumentId);
        }

        public bool CheckTipRackXYCalibrationStatus(string socketId, string tipRackId)
        {
            return CalibrationDataRepository.CheckTipRackXYCalibrationStatus(socketId, tipRackId, CalibratedInstrumentId);
        }

        public bool TipEjectorCalibrationStatus()
        {
            return CalibrationDataRepository.TipEjectorCalibrationStatus(ConnectedInstrument);
        }

        public bool TipOffsetCalibrationStatus()
        {
            return CalibrationDataRepository.TipOffsetCalibrationStatus(ConnectedInstrument);
        }

        public bool SocketCalibrationStatus(string socketName)
        {
            return CalibrationDataRepository.SocketCalibrationStatus(ConnectedInstrument, socketName);
        }

        public IList<Worktable.TipRack> CompatibleTipRackForSocket(string socketName)
        {
            return CalibrationDataRepository.CompatibleTipRackForSocket(ConnectedInstrument, socketName).Select(DataTransformation.ConvertTipRack).ToList();
        }

        public IList<Worktable.Adapter> CompatibleAdapterForSocket(string socketName)
        {
            return CalibrationDataRepository.CompatibleAdapterForSocket(ConnectedInstrument, socketName).Select(DataTransformation.ConvertAdapter).ToList();
        }

        public bool TipRackCalibrationStatus(string socketName)
        {
            return CalibrationDataRepository.TipRackCalibrationStatus(ConnectedInstrument, socketName);
        }

        public bool VolumeCalibrationStatus()
        {
            return CalibrationDataRepository.VolumeCalibrationStatus(ConnectedInstrument);
        }

        public List<Common.ObjectModel.Calibration.CalibrationHistory> CalibrationHistoryData()
        {
            return CalibrationDataRepository.CalibrationHistoryData(ConnectedInstrument);
        }

        /// <summary>
        /// Saves the XY position the robot stands at as the calibration of the plate on the socket.
        /// </summary>
        public void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName)
        {
            DateTime now = DateTime.Now;
            PlateXYCalibration calibration = new PlateXYCalibration
            {
                CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument),
                SocketName = socketName,
                PlateId = plateId,
                Plate = CalibrationDataRepository.GetPlateDetails(plateId),
                Socket = CalibrationDataRepository.GetSocketDetails(socketName, ConnectedInstrument.InstrumentType.ToString()),
                PosX = GetCurrentDistance(Axis.XAxis),
                PosY = GetCurrentDistance(Axis.YAxis),
                UserId = userName,
                UpdatedOn = now,
                CalibrationDate = now
            };
            CalibrationDataRepository.SaveOrUpdatePlateXYCalibration(calibration);
        }

        public void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName)
        {
            DateTime now = DateTime.Now;
            TipRackXYCalibration calibration = new TipRackXYCalibration
            {
                CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument),
                TipRack = CalibrationDataRepository.GetTipRackDetails(tipRackId),
                Socket = CalibrationDataRepository.GetSocketDetails(socketName, ConnectedInstrument.InstrumentType.ToString()),
                PosX = GetCurrentDistance(Axis.XAxis),
                PosY = GetCurrentDistance(Axis.YAxis),
                UserId = userName,
                UpdatedOn = now,
                Date = now
            };
            CalibrationDataRepository.SaveOrUpdateTipRackXYCalibration(calibration);
        }

        public void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName)
        {
            DateTime now = DateTime.Now;
            AdapterXYCalibration calibration = new AdapterXYCalibration
            {
                CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument),
                SocketName = socketName,
                AdapterId = adapterId,
                Adapter = CalibrationDataRepository.GetAdapterDetails(adapterId),
                Socket = CalibrationDataRepository.GetSocketDetails(socketName, ConnectedInstrument.InstrumentType.ToString()),
                PosX = GetCurrentDistance(Axis.XAxis),
                PosY = GetCurrentDistance(Axis.YAxis),
                UserId = userName,
                UpdatedOn = now,
                CalibrationDate = now
            };
            CalibrationDataRepository.SaveOrUpdateAdapterXYCalibration(calibration);
        }

        /// <summary>
        /// Saves the plate height: the one given, else the Z position the robot stands at.
        /// </summary>
        public void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight = null)
        {
            DateTime now = DateTime.Now;
            PlateZCalibration calibration = new PlateZCalibration
            {
                CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument),
                PlateId = plateId,
                Plate = CalibrationDataRepository.GetPlateDetails(plateId),
                Adapter = string.IsNullOrEmpty(adapterId) ? null : CalibrationDataRepository.GetAdapterDetails(adapterId),
                Accessory = string.IsNullOrEmpty(accessoryId) ? null : CalibrationDataRepository.GetAccessoryDetails(accessoryId),
                Method = method,
                PosZ = plateHeight ?? GetCurrentDistance(Axis.ZAxis),
                UserId = userName,
                UpdatedOn = now,
                CalibrationDate = now
            };
            CalibrationDataRepository.SaveOrUpdatePlateZCalibration(calibration);
        }

        /// <summary>
        /// The volume calibration of the connected instrument's pipettor head.
        /// </summary>
        public VolumeCalibration GetCurrentVolumeCalibration(string pipettorHeadId)
        {
            return CalibrationDataRepository.GetCurrentVolumeCalibration(ConnectedInstrument);
        }

        public void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName)
        {
            volumeCalibration.CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument);
            volumeCalibration.UserId = userName;
            CalibrationDataRepository.SaveOrUpdateVolumeCalibration(volumeCalibration, ConnectedInstrument);
        }

        /// <summary>
        /// Saves the height of the tube in the adapter: the one given, else the Z position the
        /// robot stands at. The calibration belongs to the adapter's segment that takes the tube.
        /// </summary>
        public void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight = null)
        {
            DateTime now = DateTime.Now;
            Adapter adapter = CalibrationDataRepository.GetAdapterDetails(adapterId);
            AdapterZCalibration calibration = new AdapterZCalibration
            {
                CalibratedInstrument = CalibrationDataRepository.GetCalibratedInstrument(ConnectedInstrument),
                Adapter = adapter,
                Tube = TubeRepository.GetTubeFromDB(tubeId, string.Empty),
                Segment = adapter.SegmentList.FirstOrDefault(s => s.SegmentTubeMappingList.Any(m => m.Tube.TubeId == tubeId)),
                Accessory = string.IsNullOrEmpty(accessoryId) ? null : CalibrationDataRepository.GetAccessoryDetails(accessoryId),
                PosZ = adapterHeight ?? GetCurrentDistance(Axis.ZAxis),
                UserId = userName,
                UpdatedOn = now,
                CalibrationDate = now
            };
            CalibrationDataRepository.SaveOrUpdateAdapterZCalibration(calibration);
        }

        /// <summary>
        /// The position the robot stands at on an axis, in millimetres.
        /// </summary>
        private double GetCurrentDistance(Axis axis)
        {
            int steps;
            RobotState.CurrentPositions.TryGetValue(axis, out steps);
            return GetDistanceForSteps(steps, axis);
        }

        #endregion

        #region Instrument

        public void UpdateInstrument()
        {
            CalibrationDataRepository.UpdateInstrument(ConnectedInstrument);
        }

        public void UpdateLastConnectedInstrument(Instrument connectedInstrument)
        {
            CalibrationDataRepository.UpdateLastConnectedInstrument(connectedInstrument);
        }

        public Instrument FetchLastConnectedInstrument()
        {
            return CalibrationDataRepository.FetchLastConnectedInstrument();
        }

        /// <summary>
        /// Takes the calibration set of the instrument now connected.
        /// </summary>
        public void UpdateCalibratedInstrumentId(Instrument connectedInstrument)
        {
            _calibratedInstrumentId = connectedInstrument.Id = CalibrationDataRepository.GetSetCalibratedInstrumentId(connectedInstrument);
        }

        /// <summary>
        /// Puts the instrument into maintenance when a service task is due.
        /// </summary>
        public void UpdateInstrumentState()
        {
            if (IsAnyTaskDue(ConnectedInstrument))
            {
                MonitoringManager.SetAndReportInstrumentState(InstrumentState.Maintanence);
            }
        }

        public CalibratedInstrument GetLatestCalibratedInstrument(Instrument connectedInstrument)
        {
            return CalibrationDataRepository.GetLatestCalibratedInstrument(connectedInstrument);
        }

        #endregion

        #region Counters and service

        public InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.FetchInstrumentCounter(connectedInstrument);
        }

        public void SaveAllAxisCountersToDB(InstrumentSerialNumber instrumentCounters)
        {
            CalibrationDataRepository.SaveAllAxisCountersToDB(instrumentCounters);
        }

        /// <summary>
        /// Counts a move of the axis in the counters of the connected instrument that the engine
        /// holds (RobotState.InstrumentSerialNumber, none before the robot is initialised). They
        /// are written to the database before the counters or the service schedule are read, before
        /// a service is acknowledged and when the engine stops.
        /// </summary>
        public void IncreaseAxisUsage(Axis axis)
        {
            InstrumentSerialNumber counters = RobotState.InstrumentSerialNumber;
            if (counters == null)
            {
                return;
            }

            switch (axis)
            {
                case Axis.XAxis:
                    counters.XCounter++;
                    break;
                case Axis.YAxis:
                    counters.YCounter++;
                    break;
                case Axis.ZAxis:
                    counters.ZCounter++;
                    break;
                case Axis.PAxis:
                    counters.PCounter++;
                    break;
            }
        }

        /// <summary>
        /// Writes the counts of the moves so far (IncreaseAxisUsage) to the instrument's record.
        /// </summary>
        private void SaveCountedMoves()
        {
            if (RobotState.InstrumentSerialNumber != null)
            {
                SaveAllAxisCountersToDB(RobotState.InstrumentSerialNumber);
            }
        }

        /// <summary>
        /// Takes the waste bottle of the connected instrument: its capacity from the robot
        /// constants, its content from the database.
        /// </summary>
        public void InitializeWasteBottle()
        {
            _wasteBottle = new Worktable.WasteBottle
            {
                TotalCapacity = RobotState.RobotConstants.WasteBottleCapacity,
                LiquidVolume = CalibrationDataRepository.FetchInstrumentCounter(ConnectedInstrument).WasteBottleVolume
            };
        }

        public void EmptyWasteBottle()
        {
            CalibrationDataRepository.SaveOrUpdateWasteBottleVolume(0, ConnectedInstrument);
            if (_wasteBottle != null)
            {
                _wasteBottle.LiquidVolume = 0;
            }
        }

        public int GetUsageCount(RobotAxis axis)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.GetUsageCount(axis);
        }

        public void ResetUsageCount(RobotAxis axis)
        {
            CalibrationDataRepository.ResetUsageCount(axis);
        }

        public bool IsAnyTaskDue(Instrument connectedInstrument)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.IsAnyTaskDue(connectedInstrument);
        }

        public List<ScheduleServiceTask> GetTaskDue(Instrument connectedInstrument)
        {
            return CalibrationDataRepository.GetTaskDue(connectedInstrument);
        }

        public List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.GetScheduleServiceTask(connectedInstrument);
        }

        public TaskState GetTaskState(ServiceTask serviceTask, Instrument connectedInstrument)
        {
            return CalibrationDataRepository.GetTaskState(serviceTask, connectedInstrument);
        }

        /// <summary>
        /// Records the service; the counters the engine holds are written before and read back
        /// after it, so a counter the service resets stays reset.
        /// </summary>
        public void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo)
        {
            SaveCountedMoves();
            CalibrationDataRepository.SaveAcknowledge(serviceTaskInfo);
            RobotState.InstrumentSerialNumber = CalibrationDataRepository.FetchInstrumentCounter(ConnectedInstrument);
        }

        public ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.GetAcknowledgeDetails(connectedInstrument, task);
        }

        public List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument)
        {
            SaveCountedMoves();
            return CalibrationDataRepository.GetListOfAcknowledgeDetails(connectedInstrument);
        }

        public List<Common.ObjectModel.ServiceHistory> GetLastServiceTask(Instrument connectedInstrument)
        {
            return CalibrationDataRepository.GetLastServiceTask(connectedInstrument);
        }

        public ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID)
        {
            return CalibrationDataRepository.GetLastServiceTaskDetails(serviceHistoryID);
        }

        #endregion

        #region Worktable

        /// <summary>
        /// Takes the worktable of the run being planned and maps the liquids on it.
        /// </summary>
        public void UpdateWorktablePlanningSetup(Worktable.WorktableSetup worktableSetup)
        {
            Inventory.WorktableSetup = worktableSetup;
            UpdateLiquidMap();
        }

        /// <summary>
        /// Takes a worktable (the one preserved over a restart) as the worktable of the run.
        /// </summary>
        public void UpdateWorktableSetup(Worktable.WorktableSetup worktableSetup)
        {
            Inventory.WorktableSetup = worktableSetup;
            UpdateLiquidMap();
        }

        /// <summary>
        /// Maps every well and tube of the run's worktable that holds a liquid to that liquid.
        /// </summary>
        public void UpdateLiquidMap()
        {
            Inventory.LiquidMap.Clear();
            foreach (KeyValuePair<WellIdentifier, Worktable.LiquidContainer> container in GetLiquidContainers())
            {
                if (container.Value.Liquid != null)
                {
                    Inventory.LiquidMap[container.Key] = container.Value.Liquid;
                }
            }
        }

        /// <summary>
        /// The well or tube of the run's worktable the identifier names.
        /// </summary>
        public Worktable.LiquidContainer GetLiquidContainerFromWellIdentifier(WellIdentifier wellIdentifier)
        {
            return GetLiquidContainers().Where(c => c.Key.SocketName == wellIdentifier.SocketName && c.Key.PositionLabel == wellIdentifier.PositionLabel)
                .Select(c => c.Value).FirstOrDefault();
        }

        /// <summary>
        /// The wells of the plates and the tubes of the adapters on the run's worktable, each with
        /// its identifier.
        /// </summary>
        private IEnumerable<KeyValuePair<WellIdentifier, Worktable.LiquidContainer>> GetLiquidContainers()
        {
            foreach (Worktable.WorktableSocket socket in GetSockets())
            {
                Worktable.Plate plate = socket.SocketContent as Worktable.Plate;
                if (plate != null)
                {
                    foreach (Worktable.Well well in plate.Wells)
                    {
                        WellIdentifier wellIdentifier = new WellIdentifier { SocketName = socket.SocketName, PlateId = plate.PlateId, PositionLabel = well.Position == null ? null : well.Position.Label };
                        yield return new KeyValuePair<WellIdentifier, Worktable.LiquidContainer>(wellIdentifier, well);
                    }
                }

                Worktable.Adapter adapter = socket.SocketContent as Worktable.Adapter;
                if (adapter != null)
                {
                    foreach (Worktable.Tube tube in adapter.Tubes)
                    {
                        WellIdentifier wellIdentifier = new WellIdentifier { SocketName = socket.SocketName, AdapterId = adapter.AdapterId, TubeId = tube.TubeId, PositionLabel = tube.Position == null ? null : tube.Position.Label };
                        yield return new KeyValuePair<WellIdentifier, Worktable.LiquidContainer>(wellIdentifier, tube);
                    }
                }
            }
        }

        /// <summary>
        /// The sockets of the run's worktable that hold something.
        /// </summary>
        private IEnumerable<Worktable.WorktableSocket> GetSockets()
        {
            return Inventory.WorktableSetup == null ? Enumerable.Empty<Worktable.WorktableSocket>() : Inventory.WorktableSetup.GetAllNonemptySockets();
        }

        #endregion
    }
}
