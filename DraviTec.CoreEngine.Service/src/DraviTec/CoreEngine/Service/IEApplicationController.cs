/*
 * Exposes the engine to the application as one WCF service object that serves all clients and,
 * with multiple concurrency, handles calls on several threads at once. Every operation here
 * follows one path: it opens a unit of work, reaches its collaborator at that moment through
 * RobotState, passes the arguments through unchanged, and disposes the unit of work as the call
 * returns or throws. The calibration saves also flush the session before disposal. Several
 * maintenance tests go straight to the liquid handler. The two settings operations only store what
 * they receive in state shared by the whole process.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Labware;
using DraviTec.Common.ObjectModel.QIAcubeHT;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Ralsatra.ApplicationFramework.Foundation.Data;
using Unity;
using GlobalAxis = DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis;
using Instrument = DraviTec.Common.Infrastructure.Instrument;

namespace DraviTec.CoreEngine.Service
{
    /// <summary>
    /// The engine's WCF service: every operation of the service contracts is handed on to the
    /// engine's managers, resolved from the container the bootstrapper built. The instrument
    /// configuration manager is resolved behind its interception proxy, so its tagged members run
    /// through the service, calibration and instrument configuration call handlers.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class IEApplicationController :
        ICoreEngineLabwareManagementProxy,
        ICoreEngineCalibrationProxy,
        ICoreEngineRobotAccessProxy,
        ICoreEngineMaintenanceProxy,
        ICoreEngineRunControlProxy,
        ICoreEngineRunPlanningProxy,
        ICoreEngineMonitoringProxy
    {
        /// <summary>
        /// Gets the HEPA filter settings the application sent for its runs (FillUserSettings).
        /// No part of the engine reads them yet; RobotState, where the run would, has no member
        /// for them.
        /// </summary>
        internal static UserSettings UserSettings { get; private set; }

        /// <summary>
        /// Resolved from RobotState's container on every access instead of being kept in a field.
        /// The service object therefore holds no manager of its own, and each operation works with
        /// whatever instance the container hands out at call time.
        /// </summary>
        private static IInstrumentConfigurationManager InstrumentConfigurationManager
        {
            get { return RobotState.Container.Resolve<IInstrumentConfigurationManager>(); }
        }

        /// <summary>
        /// Unlike the two resolved managers, the monitoring manager and the liquid handler are read
        /// from RobotState. The operations that use them work with whatever instances RobotState
        /// holds at the moment of the call.
        /// </summary>
        private static IMonitoringManager MonitoringManager
        {
            get { return RobotState.MonitoringManager; }
        }

        /// <summary>
        /// Operations that call this property reach the liquid handler directly, not through the
        /// instrument configuration manager. That manager's interception proxy and its call
        /// handlers therefore take no part in them.
        /// </summary>
        private static ILiquidHandling LiquidHandling
        {
            get { return RobotState.LiquidHandler; }
        }

        /// <summary>
        /// Resolved per access, like the instrument configuration manager. Both operations that
        /// plan or execute a run, PlanRun and ExecuteRun, go through it.
        /// </summary>
        private static IRunPlanningManager RunPlanningManager
        {
            get { return RobotState.Container.Resolve<IRunPlanningManager>(); }
        }

        /// <summary>
        /// Each operation runs in a unit of work of the engine's database: the repositories read
        /// through the session it binds to the calling thread, and those that write join it.
        /// </summary>
        private static IUnitOfWork UnitOfWork()
        {
            // Each call creates a fresh unit of work. Every caller disposes it with a using block,
            // so it never outlives the operation, even when the manager throws. Concurrent
            // operations on other threads create their own.
            return RobotState.Container.Resolve<IUnitOfWorkFactory>().Create();
        }

        /// <summary>
        /// Writes what a saving operation changed: the calibration repositories save without a
        /// transaction of their own, and closing the unit of work does not flush its session.
        /// </summary>
        private static void Flush(IUnitOfWork unitOfWork)
        {
            ((Ralsatra.ApplicationFramework.NH.Persistence.ISessionOwner)unitOfWork).ManagedSession.Flush();
        }

        #region ICoreEngineLabwareManagementProxy

        /// <summary>
        /// Labware operations do nothing but the manager call between opening and disposing the
        /// unit of work. Arguments and results pass through unchanged.
        /// </summary>
        public void EmptyWasteBottle()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.EmptyWasteBottle();
            }
        }

        public LabwareManagerFilterValues FetchFilterValuesForLabwareManager(FilterOption filterOptions)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.FetchFilterValuesForLabwareManager(filterOptions);
            }
        }

        public Adapter GetAdapterFromDB(string adapterId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAdapterFromDB(adapterId);
            }
        }

        public List<Position> GetAdapterPositions(string adapterId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAdapterPositions(adapterId);
            }
        }

        public List<AdapterCombination> GetAdapterTroughCombinationsForQIAcubeHT(string socketName)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAdapterTroughCombinationsForQIAcubeHT(socketName);
            }
        }

        public IList<Adapter> GetAllAdapterForLabwareManager(LabwareManagerFilterOption filterOptions)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAllAdapterForLabwareManager(filterOptions);
            }
        }

        public IList<Plate> GetAllPlateForLabwareManager(LabwareManagerFilterOption filterOptions, bool isPlateImage)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAllPlateForLabwareManager(filterOptions, isPlateImage);
            }
        }

        public IList<TipRack> GetAllTipRacksFromDBForConnectedInstrument()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAllTipRacksFromDBForConnectedInstrument();
            }
        }

        public IList<Tube> GetAllTubeForLabwareManager(LabwareManagerFilterOption filterOptions, bool showTubeImage)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAllTubeForLabwareManager(filterOptions, showTubeImage);
            }
        }

        public IList<LabwareAvailability> GetAvailableLabware(FilterOption labwareType)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAvailableLabware(labwareType);
            }
        }

        public Plate GetPlateFromDB(string plateId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetPlateFromDB(plateId);
            }
        }

        public TipRack GetTipRackFromDB(string tipRackId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetTipRackFromDB(tipRackId);
            }
        }

        public Tube GetTubeFromDB(string tubeId, string ralsatraMaterialNumber)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetTubeFromDB(tubeId, ralsatraMaterialNumber);
            }
        }

        public WasteBottle GetWasteBottle()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetWasteBottle();
            }
        }

        public List<Position> GetXYCalibrationPosition(string plateId, string tubeId, string adapterId, string tipRackId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetXYCalibrationPosition(plateId, tubeId, adapterId, tipRackId);
            }
        }

        public bool IsLabwareAvailable()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsLabwareAvailable();
            }
        }

        /// <summary>
        /// Unlike the calibration saves further down, this operation does not call Flush on its
        /// unit of work. Any writing of the availability list is left to the manager's own code,
        /// and its bool result is returned as is.
        /// </summary>
        public bool SaveLabwareAvailability(IList<LabwareAvailability> labwareList, FilterOption filterOption)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.SaveLabwareAvailability(labwareList, filterOption);
            }
        }

        #endregion

        #region ICoreEngineCalibrationProxy

        public List<WorktableSocket> CalculateRequiredTipsForCalibration(List<CalibrationWorkList> calibrationWorkList)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CalculateRequiredTipsForCalibration(calibrationWorkList);
            }
        }

        /// <summary>
        /// The manager assigns the out flag during the call. The flag and the returned height are
        /// both set before the unit of work is disposed and reach the client together.
        /// </summary>
        public double CalibrateAdapterHeight(string adapterId, string tubeId, string socketId, string accessoryId, out bool optimalHeightCalibrationDone)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CalibrateAdapterHeight(adapterId, tubeId, socketId, accessoryId, out optimalHeightCalibrationDone);
            }
        }

        public double CalibratePlateHeight(string plateId, string socketId, string adapterId, string accessoryId, out bool optimalHeightCalibrationDone)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CalibratePlateHeight(plateId, socketId, adapterId, accessoryId, out optimalHeightCalibrationDone);
            }
        }

        public List<CalibrationHistory> CalibrationHistoryData()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CalibrationHistoryData();
            }
        }

        public CalibratedInstrument ExportCalibratedData(bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.ExportCalibratedData(withInstrumentCalibration, withLabwareCalibration);
            }
        }

        public Instrument FetchLastConnectedInstrument()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.FetchLastConnectedInstrument();
            }
        }

        public List<WellIdentifier> GetAdapterCalibrationPositions(string socketId, string adapterId, string tubeId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAdapterCalibrationPositions(socketId, adapterId, tubeId);
            }
        }

        public VolumeCalibration GetCurrentVolumeCalibration()
        {
            using (UnitOfWork())
            {
                // The client passes no pipettor head. The id is taken from the monitoring
                // manager's instrument at call time, so the result is the volume calibration of
                // the head currently recorded there.
                return InstrumentConfigurationManager.GetCurrentVolumeCalibration(MonitoringManager.Instrument.PipettorHeadId);
            }
        }

        public bool GetMandatoryCalibrationStatus()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetMandatoryCalibrationStatus();
            }
        }

        public List<Position> GetManualZCalibrationPosition(string plateId, string adapterId, string tubeId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetManualZCalibrationPosition(plateId, adapterId, tubeId);
            }
        }

        public List<WellIdentifier> GetPlateCalibrationPositions(string plateId, string socketId, string adapterId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetPlateCalibrationPositions(plateId, socketId, adapterId);
            }
        }

        public TipRack GetTipRackForTipRackCalibration(string socketName)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetTipRackForTipRackCalibration(socketName);
            }
        }

        public bool ImportCalibratedData(CalibratedInstrument calibratedInstrument, bool withInstrumentCalibration, bool withLabwareCalibration)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.ImportCalibratedData(calibratedInstrument, withInstrumentCalibration, withLabwareCalibration);
            }
        }

        /// <summary>
        /// Robot moves are made inside a unit of work too. The call returns only when the manager's
        /// move call returns, and the unit of work stays open until then.
        /// </summary>
        public void MoveToSocket(string socketName)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToSocket(socketName);
            }
        }

        public void MoveToSocketForZCalibration(string socketName, string tubeId, string plateId, string adapterId)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToSocketForZCalibration(socketName, tubeId, plateId, adapterId);
            }
        }

        public void SaveOrUpdateAdapterXYCalibration(string socketName, string adapterId, string userName)
        {
            // The unit of work is kept in a variable so that Flush can reach it. The instance that
            // is flushed is the same one the using block disposes.
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                InstrumentConfigurationManager.SaveOrUpdateAdapterXYCalibration(socketName, adapterId, userName);
                // Flush comes after the save and before disposal. If the save throws, Flush is
                // skipped and the using block still disposes the unit of work, so this method
                // writes nothing of a failed save.
                Flush(unitOfWork);
            }
        }

        public void SaveOrUpdateAdapterZCalibration(string adapterId, string tubeId, string accessoryId, string method, string userName, double? adapterHeight)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                InstrumentConfigurationManager.SaveOrUpdateAdapterZCalibration(adapterId, tubeId, accessoryId, method, userName, adapterHeight);
                Flush(unitOfWork);
            }
        }

        public void SaveOrUpdatePlateXYCalibration(string socketName, string plateId, string userName)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                InstrumentConfigurationManager.SaveOrUpdatePlateXYCalibration(socketName, plateId, userName);
                Flush(unitOfWork);
            }
        }

        public void SaveOrUpdatePlateZCalibration(string plateId, string adapterId, string accessoryId, string method, string userName, double? plateHeight)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                // The nullable height is handed on as is, so a null value reaches the manager
                // unchanged. The save-then-flush order is the same as for the XY calibrations.
                InstrumentConfigurationManager.SaveOrUpdatePlateZCalibration(plateId, adapterId, accessoryId, method, userName, plateHeight);
                Flush(unitOfWork);
            }
        }

        public void SaveOrUpdateTipRackCalibration(string socketName, string tipRackId, string userName)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                InstrumentConfigurationManager.SaveOrUpdateTipRackCalibration(socketName, tipRackId, userName);
                Flush(unitOfWork);
            }
        }

        public void SaveOrUpdateVolumeCalibration(VolumeCalibration volumeCalibration, string userName)
        {
            using (IUnitOfWork unitOfWork = UnitOfWork())
            {
                // Follows the same save-then-flush order as the labware calibrations above. The
                // volume calibration object and the user name are passed to the manager exactly as
                // the client sent them.
                InstrumentConfigurationManager.SaveOrUpdateVolumeCalibration(volumeCalibration, userName);
                Flush(unitOfWork);
            }
        }

        public bool TipRackCalibrationStatus(string socketName)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.TipRackCalibrationStatus(socketName);
            }
        }

        public bool VolumeCalibrationStatus()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.VolumeCalibrationStatus();
            }
        }

        #endregion

        #region ICoreEngineRobotAccessProxy

        /// <summary>
        /// Robot access operations act on the instrument through the same intercepted instrument
        /// configuration manager as the calibration calls. Each opens its own unit of work for the
        /// duration of that call.
        /// </summary>
        public void CleanVacuumStationWithVolume(double volume)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.CleanVacuumStationWithVolume(volume);
            }
        }

        public void DoSafeShutdown()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.DoSafeShutdown();
            }
        }

        public void EjectTip(bool checkForAttachedTip)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.EjectTip(checkForAttachedTip);
            }
        }

        public Instrument FetchConnectedInstrument()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.FetchConnectedInstrument();
            }
        }

        public Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetConnectionStatusOfAllAccessories();
            }
        }

        /// <summary>
        /// The two tip operations take a double capacity alike but reach different manager methods.
        /// Each returns the manager's bool unchanged.
        /// </summary>
        public bool GetNewTip(double tipCapacity)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetNewTip(tipCapacity);
            }
        }

        public bool GetNewTipOfCapacity(double capacity)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetNewTipOfCapacity(capacity);
            }
        }

        public bool GetVacuumStatus()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetVacuumStatus();
            }
        }

        public bool IsLidOpen()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsLidOpen();
            }
        }

        public bool IsRobotInitialized()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsRobotInitialized();
            }
        }

        public void MoveOnAxis(RobotAxis axis, double distance)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveOnAxis(axis, distance);
            }
        }

        public void MoveToRestPosition()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToRestPosition();
            }
        }

        public void OperateUVLampForDuration(long duration)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.OperateUVLampForDuration(duration);
            }
        }

        public void ResetInstrumentState()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.ResetInstrumentState();
            }
        }

        public void StartComPortsWatch()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.StartComPortsWatch();
            }
        }

        public void StopComPortsWatch()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.StopComPortsWatch();
            }
        }

        public void StopUVLampOperation()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.StopUVLampOperation();
            }
        }

        public void StopVacuum()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.StopVacuum();
            }
        }

        public bool TestTipPickup(string socketName, string tipRackId)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.TestTipPickup(socketName, tipRackId);
            }
        }

        #endregion

        #region ICoreEngineMaintenanceProxy

        public void CheckHomeOptoAlignment()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.CheckHomeOptoAlignment();
            }
        }

        /// <summary>
        /// The client's GlobalAxis is a different enum from the one the manager takes. The cast
        /// keeps the underlying number, so the axis arrives as the manager's member with the same
        /// value. The two enums must keep matching values for the intended axis to be checked.
        /// </summary>
        public int CheckHomeOptoAlignment(GlobalAxis globalAxis)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.CheckHomeOptoAlignment((Infrastructure.GlobalAxis)globalAxis);
            }
        }

        /// <summary>
        /// The iteration count goes to the manager unchanged. This call returns only when the
        /// stress test does, so the unit of work stays open for the whole test.
        /// </summary>
        public void CycleAllAxesNewStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.CycleAllAxesNewStressTest(iterations);
            }
        }

        public void CycleAllAxesStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.CycleAllAxesStressTest(iterations);
            }
        }

        public void CyclePAxisStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.CyclePAxisStressTest(iterations);
            }
        }

        public InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.FetchInstrumentCounter(connectedInstrument);
            }
        }

        public void FillMaintenanceSetting(MaintenanceSetting maintenanceSetting)
        {
            using (UnitOfWork())
            {
                // Stores the setting in RobotState, shared by every part of the process that reads
                // it there, and a later call replaces it. Nothing here goes to the database,
                // although a unit of work is opened.
                RobotState.GetMaintenanceSetting = maintenanceSetting;
            }
        }

        public void FillUserSettings(UserSettings userSettings)
        {
            using (UnitOfWork())
            {
                // Sets the static property through its private setter. Like the maintenance
                // setting, it is one value for the whole process, and the last call wins.
                UserSettings = userSettings;
            }
        }

        public ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetAcknowledgeDetails(connectedInstrument, task);
            }
        }

        public double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetEstimatedTimeForSystemCheck(numberOfOperations, systemCheckMethodName);
            }
        }

        public List<ServiceHistory> GetLastServiceTask(Instrument connectedInstrument)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetLastServiceTask(connectedInstrument);
            }
        }

        public ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetLastServiceTaskDetails(serviceHistoryID);
            }
        }

        public List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetListOfAcknowledgeDetails(connectedInstrument);
            }
        }

        public List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetScheduleServiceTask(connectedInstrument);
            }
        }

        public int GetUsageCount(RobotAxis axis)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetUsageCount(axis);
            }
        }

        public void GetVacuumStatusForTroubleshootingTests()
        {
            using (UnitOfWork())
            {
                // Reaches the liquid handler from RobotState rather than the intercepted manager,
                // like the circuit, chamber, carriage and sealing tests below.
                LiquidHandling.GetVacuumStatus();
            }
        }

        public void HomeAllAxes()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.HomeAllAxes();
            }
        }

        public bool IsAnyTaskDue(Instrument connectedInstrument)
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsAnyTaskDue(connectedInstrument);
            }
        }

        public bool IsHEPAFilterOn()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsHEPAFilterOn();
            }
        }

        public bool IsUVLampOn()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.IsUVLampOn();
            }
        }

        public void LossOfStepsStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.LossOfStepsStressTest(iterations);
            }
        }

        public void LossOfStepsTest(int numberOfOperations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.LossOfStepsTest(numberOfOperations);
            }
        }

        /// <summary>
        /// This overload calls the manager overload that takes no lowered Z axis flag. Any default
        /// for that check is left to the manager.
        /// </summary>
        public void MoveAxisAbsolute(RobotAxis axis, int positionInsteps)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveAxisAbsolute(axis, positionInsteps);
            }
        }

        public void MoveAxisAbsolute(RobotAxis axis, int positionInsteps, bool withLoweredZAxisCheck)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveAxisAbsolute(axis, positionInsteps, withLoweredZAxisCheck);
            }
        }

        public void MoveCarriageToPosition(PositionType targetPosition)
        {
            using (UnitOfWork())
            {
                // The liquid handler builds a carriage move for the converted position, and
                // Execute runs it. For example, PositionType.Elution becomes
                // CarriagePosition.Right, while Waste and RC fall to Left.
                LiquidHandling.MoveCarriageToPosition(ToCarriagePosition(targetPosition)).Execute();
            }
        }

        public void MoveOnAxisInsteps(RobotAxis axis, int positionInsteps)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveOnAxisInsteps(axis, positionInsteps);
            }
        }

        public void MoveOnPAxisInsteps(int positionInsteps)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveOnPAxisInsteps(positionInsteps);
            }
        }

        public void MovePinchValve(PositionType pinchValvePosition)
        {
            using (UnitOfWork())
            {
                // Uses the same build-then-execute order as the carriage move. For example,
                // PreAnchor gives PinchValvePosition.Closed and RC gives Open.
                LiquidHandling.MovePinchValve(ToPinchValvePosition(pinchValvePosition)).Execute();
            }
        }

        public void MoveToAxisHome(RobotAxis axis)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToAxisHome(axis);
            }
        }

        public void MoveToAxisLimit(RobotAxis axis)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToAxisLimit(axis);
            }
        }

        public void MoveToAxisLimit(RobotAxis axis, bool withLoweredZAxisCheck)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.MoveToAxisLimit(axis, withLoweredZAxisCheck);
            }
        }

        /// <summary>
        /// The status from the liquid handler is returned as is. In this region every test that
        /// returns a TestResultStatus goes to the liquid handler, while the void stress tests go to
        /// the manager.
        /// </summary>
        public TestResultStatus OpenCircuitCompletelyLoadedTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.OpenCircuitCompletelyLoadedTest();
            }
        }

        public TestResultStatus OpenCircuitTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.OpenCircuitTest();
            }
        }

        public TestResultStatus ChannelingBlockTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.ChannelingBlockTest();
            }
        }

        public TestResultStatus ElutionChamberBleedDownTimeTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.ElutionChamberBleedDownTimeTest();
            }
        }

        public TestResultStatus ElutionChamberClearanceTestElutionSide()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.ElutionChamberClearanceTestElutionSide();
            }
        }

        public TestResultStatus ElutionChamberVacuumTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.ElutionChamberVacuumTest();
            }
        }

        public void PickupTipsStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.PickupTipsStressTest(iterations);
            }
        }

        public TestResultStatus PlateDetectionTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.PlateDetectionTest();
            }
        }

        public TestResultStatus QIAplateSealingTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.QIAplateSealingTest();
            }
        }

        public void RandomStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.RandomStressTest(iterations);
            }
        }

        public void RectangleStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.RectangleStressTest(iterations);
            }
        }

        public void RectangleTinyStepsStressTest(int iterations)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.RectangleTinyStepsStressTest(iterations);
            }
        }

        public void ResetUsageCount(RobotAxis axis)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.ResetUsageCount(axis);
            }
        }

        public void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.SaveAcknowledge(serviceTaskInfo);
            }
        }

        public void SetIgnoreLidSwitch(bool onArgs)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.SetIgnoreLidSwitch(onArgs);
            }
        }

        /// <summary>
        /// Since the service allows concurrent calls, this call can arrive while a long test is
        /// still running on another thread. It opens a unit of work of its own.
        /// </summary>
        public void StopTest()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.StopTest();
            }
        }

        public void SwitchHEPAFilter(bool onArgs)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.SwitchHEPAFilter(onArgs);
            }
        }

        public void SwitchUVLamp(bool onArgs)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.SwitchUVLamp(onArgs);
            }
        }

        public void SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen)
        {
            using (UnitOfWork())
            {
                // All three arguments go to the liquid handler unchanged. The target pressure is
                // not checked here, so its range is left to the liquid handler.
                LiquidHandling.SwitchVacuum(switchOn, targetPressure, flowValvePositionOpen);
            }
        }

        public TestResultStatus TransferCarriageMoveTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.TransferCarriageMoveTest();
            }
        }

        public TestResultStatus TransferCarriagePostElutionShakeAndMoveTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.TransferCarriagePostElutionShakeAndMoveTest();
            }
        }

        public void UnjamPAxis()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.UnjamPAxis();
            }
        }

        public TestResultStatus VacuumCalibrationAndTransferCarriageSealingTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.VacuumCalibrationAndTransferCarriageSealingTest();
            }
        }

        public void VacuumPressureTest()
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.VacuumPressureTest();
            }
        }

        public TestResultStatus WasteBottleAndPolycapFilterSealingTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.WasteBottleAndPolycapFilterSealingTest();
            }
        }

        public TestResultStatus WasteChamberBleedDownTimeTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.WasteChamberBleedDownTimeTest();
            }
        }

        public TestResultStatus WasteChamberVacuumTest()
        {
            using (UnitOfWork())
            {
                return LiquidHandling.WasteChamberVacuumTest();
            }
        }

        #endregion

        #region ICoreEngineRunControlProxy

        /// <summary>
        /// Worktable updates and StopRun go through the instrument configuration manager, each in a
        /// separate unit of work.
        /// </summary>
        public void UpdateWorkTableWithCalibrationItem(CalibrationWorkList calibrationWorkListItem)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.UpdateWorkTableWithCalibrationItem(calibrationWorkListItem);
            }
        }

        public WorktableSetup GetWorktableSetupFromLastRun()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetWorktableSetupFromLastRun();
            }
        }

        public void StopRun()
        {
            using (UnitOfWork())
            {
                // Like PauseRun, this can be served while ExecuteRun is still running on another
                // thread. Unlike PauseRun and ResumeRun, it opens a unit of work.
                InstrumentConfigurationManager.StopRun();
            }
        }

        public void UpdateWorkTableWithSocket(WorktableSocket workTableSocket)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.UpdateWorkTableWithSocket(workTableSocket);
            }
        }

        public void UpdateWorkTableWithSocketList(List<WorktableSocket> workTableSocketList)
        {
            using (UnitOfWork())
            {
                InstrumentConfigurationManager.UpdateWorkTableWithSocketList(workTableSocketList);
            }
        }

        #endregion

        #region ICoreEngineRunPlanningProxy

        public RunTasksAndResults ExecuteRun(RunConfiguration runConfiguration)
        {
            // The whole run happens inside this one unit of work. It stays open until the run
            // planning manager returns the tasks and results or throws. Stop and pause requests
            // arrive meanwhile on other threads, each with its own unit of work.
            using (UnitOfWork())
            {
                return RunPlanningManager.ExecuteRun(runConfiguration);
            }
        }

        #endregion

        #region ICoreEngineMonitoringProxy

        public void Subscribe(MessageClass messageClass)
        {
            using (UnitOfWork())
            {
                // Subscribe and Unsubscribe go to RobotState's monitoring manager rather than to a
                // resolved instance. Each is a single call in its own unit of work.
                MonitoringManager.Subscribe(messageClass);
            }
        }

        public void Unsubscribe(MessageClass messageClass)
        {
            using (UnitOfWork())
            {
                MonitoringManager.Unsubscribe(messageClass);
            }
        }

        public string GetCoreEngineVersion()
        {
            using (UnitOfWork())
            {
                // The version is the bootstrapper's static value turned into a string. No manager
                // is called, although a unit of work is opened.
                return CoreEngineBootstrapper.CoreEngineVersion.ToString();
            }
        }

        public bool GetIsSimulationMode()
        {
            using (UnitOfWork())
            {
                return InstrumentConfigurationManager.GetIsSimulationMode();
            }
        }

        #endregion

        /// <summary>
        /// The pinch valve position the application names: waste, home and elution as such; the
        /// anchors and RC as the troubleshooting report names the valve's closed, fully closed and
        /// open positions.
        /// </summary>
        private static PinchValvePosition ToPinchValvePosition(PositionType positionType)
        {
            // Every named case returns at once. The default also covers PositionType.Home and any
            // other value not listed, all of which give PinchValvePosition.Home.
            switch (positionType)
            {
                case PositionType.Waste:
                    return PinchValvePosition.WasteOpen;
                case PositionType.Elution:
                    return PinchValvePosition.ElutionOpen;
                case PositionType.PreAnchor:
                    return PinchValvePosition.Closed;
                case PositionType.PostAnchor:
                    return PinchValvePosition.FullyClosed;
                case PositionType.RC:
                    return PinchValvePosition.Open;
                default:
                    return PinchValvePosition.Home;
            }
        }

        /// <summary>
        /// The carriage position the application names: the waste side left, the elution side
        /// right; the anchors as the troubleshooting report names the moved and locked carriage.
        /// </summary>
        private static CarriagePosition ToCarriagePosition(PositionType positionType)
        {
            // Waste has no case of its own and reaches Left through the default, as do RC and any
            // other value. The two mappings therefore read RC differently: Open for the pinch
            // valve, Left for the carriage.
            switch (positionType)
            {
                case PositionType.Elution:
                    return CarriagePosition.Right;
                case PositionType.PreAnchor:
                    return CarriagePosition.Moved;
                case PositionType.PostAnchor:
                    return CarriagePosition.Locked;
                default:
                    return CarriagePosition.Left;
            }
        }
    }
}
