using System;
using System.Collections.Generic;
using System.Configuration;
using CommonServiceLocator;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel;
using InstrumentSerialNumber = DraviTec.CoreEngine.ObjectModel.Calibration.InstrumentSerialNumber;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.Common.ObjectModel.Worktable;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using Unity;

namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// The state of the robot shared by the whole engine: the managers the engine parts reach it
    /// through, the robot constants, and what the robot holds, where it stands and what it was
    /// asked to do. One per process.
    /// </summary>
    public static class RobotState
    {
        #region fields
        private static readonly Dictionary<Axis, RobotParameters> slaveAxisParameters = new Dictionary<Axis, RobotParameters>();

        private static readonly Dictionary<Axis, int> currentPositions = new Dictionary<Axis, int>();

        private static readonly Dictionary<Axis, AxisSpeed> currentSpeeds = new Dictionary<Axis, AxisSpeed>();

        private static readonly Dictionary<Axis, double> currentDistancePerSec = new Dictionary<Axis, double>();

        private static readonly List<string> finishedLiquidMap = new List<string>();

        private static readonly List<Liquid> targetLiquidsList = new List<Liquid>();
        #endregion

        #region managers
        /// <summary>
        /// Gets the container of the engine, from the service locator.
        /// </summary>
        public static IUnityContainer Container
        {
            get { return ServiceLocator.Current.GetInstance<IUnityContainer>(); }
        }

        public static IMonitoringManager MonitoringManager
        {
            get { return Container.Resolve<IMonitoringManager>(); }
        }

        public static IRobotControlManager RobotControlManager
        {
            get { return Container.Resolve<IRobotControlManager>(); }
        }

        public static IInventoryManagement InventoryManager
        {
            get { return Container.Resolve<IInventoryManagement>(); }
        }

        public static IRuntimeInventory RuntimeInventoryManager
        {
            get { return Container.Resolve<IRuntimeInventory>(); }
        }

        public static ILiquidHandling LiquidHandler
        {
            get { return Container.Resolve<ILiquidHandling>(); }
        }

        /// <summary>
        /// Gets the robot constants registered in the container, read from the robot constants
        /// file on first use (Initialize reads the file once per instance).
        /// </summary>
        public static IRobotConstants RobotConstants
        {
            get
            {
                IRobotConstants robotConstants = Container.Resolve<IRobotConstants>();
                robotConstants.Initialize();
                return robotConstants;
            }
        }
        #endregion

        #region axes
        /// <summary>
        /// The parameters each axis is driven with, filled when the robot is initialised.
        /// </summary>
        public static Dictionary<Axis, RobotParameters> SlaveAxisParameters
        {
            get { return slaveAxisParameters; }
        }

        /// <summary>
        /// The position of each axis in steps.
        /// </summary>
        public static Dictionary<Axis, int> CurrentPositions
        {
            get { return currentPositions; }
        }

        public static Dictionary<Axis, AxisSpeed> CurrentSpeeds
        {
            get { return currentSpeeds; }
        }

        /// <summary>
        /// The explicit speed of each axis, for the axes whose speed is given as distance (or
        /// volume) per second.
        /// </summary>
        public static Dictionary<Axis, double> CurrentDistancePerSec
        {
            get { return currentDistancePerSec; }
        }

        public static double VolumePerSec { get; set; }

        public static double PercentFactor { get; set; }

        public static PinchValvePosition CurrentPinchPosition { get; set; }

        public static CarriagePosition CarriagesPosition { get; set; }
        #endregion

        #region connection and run
        public static bool IsSimulation { get; set; }

        public static bool IsInitialized { get; set; }

        public static ConnectionState ConnectionState { get; set; }

        public static bool IsConnectedThroughUsb { get; set; }

        public static bool CurrentlyExecuting { get; set; }

        /// <summary>
        /// The failure of the last initialisation and homing of the robot, kept for later
        /// handling.
        /// </summary>
        public static Exception InitializeAndMoveRobotToHomePositionException { get; set; }

        public static bool IsRunStarted { get; set; }

        public static bool IsPaused { get; set; }

        public static bool IsStopRequested { get; set; }

        public static bool IsStopTestRequested { get; set; }

        public static bool IsStopVacuumRequested { get; set; }

        public static bool IsInstrumentDisconnectedInRun { get; set; }

        public static bool EnableLidOpenCheck { get; set; }

        public static InstrumentSerialNumber InstrumentSerialNumber { get; set; }

        /// <summary>
        /// The maintenance limits set by the application; null until it has sent them.
        /// </summary>
        public static MaintenanceSetting GetMaintenanceSetting { get; set; }
        #endregion

        #region devices
        public static bool IgnoreVacuum { get; set; }

        public static bool VacuumOn { get; set; }

        public static double CurrentPressure { get; set; }

        public static double RequestedPressure { get; set; }

        public static bool IsUVLampOn { get; set; }

        public static bool IsHEPAFilterOn { get; set; }

        public static bool IsSlowSpeedForWetTipsOn { get; set; }
        #endregion

        #region tip and liquid
        public static Tip CurrentTip { get; set; }

        public static int CurrentTipUsageCount { get; set; }

        public static WellIdentifier ParkingPositionForCurrentTip { get; set; }

        public static WellIdentifier CurrentWellIdentifier { get; set; }

        public static Liquid CurrentLiquidHeld { get; set; }

        public static QGVolume VolumeOfLiquidHeld { get; set; }

        public static QGVolume VolumeOfAirHeld { get; set; }

        public static QGVolume VolumeOfAirHeldForFlushing { get; set; }

        public static QGVolume VolumeOfAirUsedForTipPickup { get; set; }

        /// <summary>
        /// Every place liquid has been.
        /// </summary>
        public static List<string> FinishedLiquidMap
        {
            get { return finishedLiquidMap; }
        }

        /// <summary>
        /// The final target liquids of the run being planned.
        /// </summary>
        public static List<Liquid> TargetLiquidsList
        {
            get { return targetLiquidsList; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Gets whether the lid open check is enabled: the "EnableLidOpenCheck" app setting, on
        /// when it is not set.
        /// </summary>
        public static bool GetIsEnableLidOpenCheck()
        {
            bool isEnabled;
            if (!bool.TryParse(ConfigurationManager.AppSettings["EnableLidOpenCheck"], out isEnabled))
            {
                isEnabled = true;
            }

            return isEnabled;
        }

        /// <summary>
        /// Throws when the robot must not go on: a requested stop (checkStop) or a pause
        /// (checkPause).
        /// </summary>
        public static void CanExecute(bool checkStop, bool checkPause)
        {
            if (checkStop && IsStopRequested)
            {
                throw new UserStoppedRunException();
            }

            if (checkPause && IsPaused)
            {
                throw new PauseButtonPressedException();
            }
        }

        /// <summary>
        /// Gets whether a running test may go on, that is no stop of the test was requested.
        /// </summary>
        public static bool CanExecuteTest()
        {
            return !IsStopTestRequested;
        }

        /// <summary>
        /// Stops the monitoring of the UV lamp; the lamp is then no longer reported on.
        /// </summary>
        public static void StopUVLampThread()
        {
            IsUVLampOn = false;
        }

        /// <summary>
        /// Puts a ready instrument into maintenance when a maintenance task is due.
        /// </summary>
        public static void ReportMaintenanceState()
        {
            IMonitoringManager monitoringManager = MonitoringManager;
            DraviTec.Common.Infrastructure.Instrument instrument = monitoringManager.Instrument;
            if (instrument.InstrumentState == InstrumentState.Ready && InventoryManager.IsAnyTaskDue(instrument))
            {
                monitoringManager.SetAndReportInstrumentState(InstrumentState.Maintanence);
            }
        }

        /// <summary>
        /// Shows the message with the given id on the progress bar of the application.
        /// </summary>
        public static void ShowStatusMessageOnProgressBar(int messageId, bool isUserInterventionMessage)
        {
#pragma warning disable 612, 618
            MonitoringManager.ReportNonContinuationMessage(new StatusMessage(MessageClass.TaskProgress, isUserInterventionMessage, messageId), CoreEngineLogCategory.CoreEngine);
#pragma warning restore 612, 618
        }
        #endregion
    }
}
