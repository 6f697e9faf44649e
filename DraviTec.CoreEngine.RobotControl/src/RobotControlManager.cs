/*
 * Exposes the robot's state and hardware links to the rest of the engine, and brings the robot to
 * a homed, initialized state. Most properties forward to RobotState, so reads and writes of
 * positions, tip, liquid and well data go straight to it. The speed and position getters build new
 * dictionaries on each read instead. Three private builders fill the lookup tables between the
 * monitoring, engine and instrument axis enumerations. InitializeRobot checks the instrument state
 * and records four starting axis positions through whichever serial link SerialCommunication
 * picks. It then homes all axes and only afterwards marks the robot initialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using DraviTec.CoreEngine.Infrastructure;
using DraviTec.CoreEngine.Infrastructure.Exceptions;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using DraviTec.Common.ObjectModel.Worktable;
using Tip = DraviTec.Common.ObjectModel.Worktable.Tip;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO;
using static DraviTec.CoreEngine.RobotControl.Resources.LogMessages;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataTypes;
using System.Runtime.CompilerServices;

namespace DraviTec.CoreEngine.RobotControl
{
    /// <summary>
    ///The RobotControlManager object allows access to the control of the Robot device
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Require this structure.")]
    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        #region Constants

        private const int DefaultStep = 1;

        /// <summary>
        /// Marker that InitializeRobot stores as an axis position when the controller reports that
        /// the read failed, so the key still exists in RobotState.CurrentPositions.
        /// </summary>
        private const int NoPositionValue = -1;

        private const int MaxPulseCountA = 1300;

        private const int MaxPulseCountB = 2550;

        private const int HomeOffsetA = 680;

        private const int MaxTravelSteps = 5500;

        private const double CarriageSealBreakLift = 2.22;

        private const double FirmwareVersionLegacy = 2.21;

        private const byte ChannelIdA = 16;

        private const byte ChannelIdB = 32;

        private const int MaxRetryCount = 100;

        private const int LastMotorAxis = 35;

        private const int DeviceMapFeatureId = 24;

        private const int AxisEnableFeatureCode = 40;

        private const int ShortDelayMs = 15;

        private const int MediumDelayMs = 30;

        private const int DetectBottomFeatureId = 120;

        private const int TimeoutSeconds = 60;

        private const int SpeedLimitA = 50;

        private const int SpeedLimitB = 50;

        private const int SpeedLimitC = 50;

        private const int PressureLimitA = 60;

        private const int PressureLimitB = 60;

        private const int PlungeLimitA = 50;

        private const int PlungeLimitB = 50;

        private const int FirstIndex = 1;

        private const int SecondIndex = 2;

        private const int FirstCount = 1;

        private const int SecondCount = 1;

        private const int ThirdCount = 1;

        private const int StepPeriodDivisor = 20;

        private const int ApproachHeightA = 55;

        private const int ApproachHeightB = 55;

        private const int MaxSpeedA = 100;

        private const int MaxSpeedB = 100;

        private const int MaxSpeedC = 100;

        private const int MaxSpeedD = 50;

        private const int StartIndex = 1;

        private const int MaxVolume = 100;

        private const int MinVolume = 35;

        private const int IdleTimeoutSeconds = 7200;

        private const double VolumeFactor = 1.1;

        private const double RestPositionOffsetX = 12.5;

        private const double MinimumStepsOrSyncSpeed = 0.4;

        private const double WetTipMaxXMovementWithZDown = 160d;

        #endregion Constants


        #region Members

        private static bool comPortsWatchActive;

        private static bool comPortsWatchKilled;

        private static Func<WorktableSocket, bool> socketPredicate;

        private List<GlobalAxis> activeGlobalAxes;

        /// <summary>
        /// Backing store of DeviceMap. CreateDeviceMap replaces it wholesale rather than merging
        /// new entries into it.
        /// </summary>
        private Dictionary<GlobalAxis, Axis> globalAxisMap;

        /// <summary>
        /// Backing store of AxisMap, kept by CreateAxisMap as the inverse of globalAxisMap.
        /// </summary>
        private Dictionary<Axis, GlobalAxis> axisMap;

        /// <summary>
        /// Backing store of GlobalAxisMap, which translates the monitoring test-result axis
        /// enumeration into the engine's own GlobalAxis; CreateGlobalAxisMap fills it.
        /// </summary>
        private Dictionary<Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis, GlobalAxis> globalAxisMap2;

        private RobotParameters robotParameters;

        private RobotParameters secondaryRobotParameters;

        private RobotParameters tertiaryRobotParameters;

        private RobotParameters calibrationParameters;

        private RobotParameters defaultRobotParameters;

        private InstrumentConstantsTO instrumentConstants;

        /// <summary>
        /// Link that SerialCommunication returns whenever RobotState.IsSimulation is false.
        /// </summary>
        private ISerialCommunication primarySerialCommunication;

        /// <summary>
        /// Link that SerialCommunication returns while RobotState.IsSimulation is true.
        /// </summary>
        private ISerialCommunication secondarySerialCommunication;

        private IInventoryManagement inventoryManager;

        private string connectedPort;

        private Thread comPortWatchThread;

        private List<string> availableComPorts;

        private string detectedPort;

        private IUnityContainer container;

        /// <summary>
        /// Property that maps GlobalAxis to Axis
        /// </summary>
        public Dictionary<GlobalAxis, Axis> DeviceMap
        {
            // Returns the stored dictionary itself, not a copy, so a caller that adds or removes
            // entries changes the map that the manager uses.
            get { return this.globalAxisMap; }
            private set { this.globalAxisMap = value; }
        }

        /// <summary>
        /// Property that maps DataModel GlobalAxis to CoreEngine GlobalAxis
        /// </summary>
        public Dictionary<Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis, GlobalAxis> GlobalAxisMap
        {
            // Returns the live dictionary, so edits made by a caller are visible to the manager
            // until CreateGlobalAxisMap replaces it.
            get { return this.globalAxisMap2; }
            private set { this.globalAxisMap2 = value; }
        }

        /// <summary>
        /// Inverse of DeviceMap, from instrument axis back to engine axis; only CreateAxisMap
        /// assigns it, through the private setter.
        /// </summary>
        public Dictionary<Axis, GlobalAxis> AxisMap
        {
            // Returns the live dictionary rather than a copy, like DeviceMap.
            get { return this.axisMap; }
            private set { this.axisMap = value; }
        }

        /// <summary>
        ///  Reference to MonitoringManager instance
        /// </summary>
        public IMonitoringManager MonitoringManager
        {
            // Must be assigned before InitializeRobot is called, because its first step reads
            // MonitoringManager.Instrument.InstrumentState and the log call at its end also goes
            // through this reference.
            get { return this.monitoringManager; }
            set { this.monitoringManager = value; }
        }
        #region SerialCommunication

        /// <summary>
        /// Reference to SerialCommunication object
        /// </summary>
        public ISerialCommunication SerialCommunication
        {
            get
            {
                // Checked on every access rather than cached, so flipping RobotState.IsSimulation
                // redirects all later calls to the other link, including each GetPosition call in
                // InitializeRobot.
                if (RobotState.IsSimulation)
                {
                    return this.secondarySerialCommunication;
                }

                return this.primarySerialCommunication;
            }
        }

        #endregion SerialCommunication

        /// <summary>
        /// IUnityContainer for registering our types
        /// </summary>
        /// <value>The container.</value>
        public IUnityContainer Container
        {
            get { return this.container; }
            set { this.container = value; }
        }

        /// <summary>
        /// Hardware option flags. The setters below only store the value and trigger nothing else
        /// in this class.
        /// </summary>
        private bool hasVacuumPump;

        private bool hasPinchValve;

        private bool hasHepaFilter;

        private bool hasUVLamp;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="RobotControlManager"/> has a vacuum pump.
        /// </summary>
        /// <value><c>true</c> if has vacuum pump; otherwise, <c>false</c>.</value>
        public bool HasVacuumPump
        {
            get
            {
                return this.hasVacuumPump;
            }

            set
            {
                this.hasVacuumPump = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="RobotControlManager"/> has a pinch valve.
        /// </summary>
        /// <value><c>true</c> if has pinch valve; otherwise, <c>false</c>.</value>
        public bool HasPinchValve
        {
            get
            {
                return this.hasPinchValve;
            }

            set
            {
                this.hasPinchValve = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="RobotControlManager"/> has a HEPA filter.
        /// </summary>
        /// <value><c>true</c> if has HEPA filter; otherwise, <c>false</c>.</value>
        public bool HasHEPAFilter
        {
            get
            {
                return this.hasHepaFilter;
            }

            set
            {
                this.hasHepaFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="RobotControlManager"/> has a UV lamp.
        /// </summary>
        /// <value><c>true</c> if has UV lamp; otherwise, <c>false</c>.</value>
        public bool HasUVLamp
        {
            get
            {
                return this.hasUVLamp;
            }

            set
            {
                this.hasUVLamp = value;
            }
        }

        /// <summary>
        /// Gets or sets the current well identifier.
        /// </summary>
        /// <value>The current well identifier.</value>
        public Common.ObjectModel.Inventory.WellIdentifier CurrentWellIdentifier
        {
            // Forwards to RobotState, so the value is shared with everything else that reads
            // RobotState.CurrentWellIdentifier.
            get { return RobotState.CurrentWellIdentifier; }
            set { RobotState.CurrentWellIdentifier = value; }
        }

        /// <summary>
        /// The volume of liquid held by the Tip.
        /// </summary>
        /// <value>The volume of liquid held.</value>
        public QGVolume VolumeOfLiquidHeld
        {
            get
            {
                return RobotState.VolumeOfLiquidHeld;
            }
        }
        /// <summary>
        /// The volume of air held by the Tip.
        /// </summary>
        /// <value>The volume of air held.</value>
        public QGVolume VolumeOfAirHeld
        {
            get { return RobotState.VolumeOfAirHeld; }
        }

        /// <summary>
        /// Dictionary of the current speeds for each axis
        /// </summary>
        public Dictionary<Axis, AxisSpeed> CurrentSpeeds
        {
            get
            {
                // Entries are copied into a new dictionary, so adding or removing keys in the
                // returned result leaves RobotState.CurrentSpeeds unchanged.
                var currentSpeeds = new Dictionary<Axis, AxisSpeed>();
                foreach (var axis in RobotState.CurrentSpeeds.Keys)
                {
                    currentSpeeds.Add(axis, RobotState.CurrentSpeeds[axis]);
                }

                return currentSpeeds;
            }
        }

        /// <summary>
        /// Dictionary of the current positions for each axis.
        /// </summary>
        public Dictionary<Axis, double> CurrentPositions
        {
            get
            {
                // Built anew on each read, so later moves do not change a result that has already
                // been handed out.
                var currentPositions = new Dictionary<Axis, double>();
                foreach (var axis in RobotState.CurrentPositions.Keys)
                {
                    // Axes numbered up to LastMotorAxis (35) are stored in motor steps and
                    // converted to a distance through the inventory manager; axes above it are
                    // returned as stored, with no conversion.
                    if ((int)axis <= LastMotorAxis)
                    {
                        // Step counts are ints in RobotState but the result holds doubles. A
                        // NoPositionValue of -1 that InitializeRobot stored after a failed read
                        // passes through GetDistanceForSteps like any real step count.
                        currentPositions.Add(axis, RobotState.InventoryManager.GetDistanceForSteps(RobotState.CurrentPositions[axis], axis));
                    }
                    else
                    {
                        currentPositions.Add(axis, RobotState.CurrentPositions[axis]);
                    }
                }

                return currentPositions;
            }
        }

        /// <summary>
        /// Gets or sets the Tip Usage Count
        /// </summary>
        /// <value>The current Tip's Usage Count</value>
        public int CurrentTipUsageCount
        {
            get { return RobotState.CurrentTipUsageCount; }
            set { RobotState.CurrentTipUsageCount = value; }
        }

        /// <summary>
        /// The most recently aspirated Tip.  If the Tip has been ejected, this property returns null.
        /// </summary>
        /// <value>The Tip, or null if no Tip is present.</value>
        public Tip CurrentTip
        {
            get { return RobotState.CurrentTip; }
            set { RobotState.CurrentTip = value; }
        }


        /// <summary>
        /// The state of everywhere liquid has been.
        /// </summary>
        /// <value>The liquid map.</value>
        public List<string> FinishedLiquidMap
        {
            get { return RobotState.FinishedLiquidMap; }
        }
        /// <summary>
        /// The liquid currently held by the Tip.
        /// </summary>
        /// <value>The Liquid, or null if the Tip is empty.</value>
        public Liquid CurrentLiquidHeld
        {
            get { return RobotState.CurrentLiquidHeld; }
            set { RobotState.CurrentLiquidHeld = value; }
        }

        private IMonitoringManager monitoringManager;

        #endregion Members

        #region Methods

        /// <summary>
        /// Replaces GlobalAxisMap with a new dictionary and returns that same instance. The
        /// dictionary holds seven pairs, each mapping a monitoring axis to the engine axis of the
        /// same name. Unlike DeviceMap, it has no Lamp or HEPAFilter entries, so indexing any key
        /// outside these seven throws KeyNotFoundException.
        /// </summary>
        private Dictionary<Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis, GlobalAxis> CreateGlobalAxisMap()
        {
            GlobalAxisMap = new Dictionary<Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis, GlobalAxis>();
            // The dictionary was created on the line above, so this check and the ones that follow
            // are always false here; each Add runs exactly once.
            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperXAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperXAxis, GlobalAxis.GripperXAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperYAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperYAxis, GlobalAxis.GripperYAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperZAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.GripperZAxis, GlobalAxis.GripperZAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.TipZAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.TipZAxis, GlobalAxis.TipZAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.LeftChannelAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.LeftChannelAxis, GlobalAxis.LeftChannelAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.RightChannelAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.RightChannelAxis, GlobalAxis.RightChannelAxis);
            }

            if (!GlobalAxisMap.ContainsKey(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.PlungerAxis))
            {
                GlobalAxisMap.Add(Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis.PlungerAxis, GlobalAxis.PlungerAxis);
            }

            return GlobalAxisMap;
        }

        /// <summary>
        /// Maps each engine axis to the instrument axis of the same name, and the UV lamp and the
        /// HEPA filter to the devices UVLight and HEPAFan. Only these are covered, so a lookup of
        /// any other axis fails.
        /// </summary>
        private Dictionary<GlobalAxis, Axis> CreateDeviceMap()
        {
            // Each call discards the previous map, so any entries a caller added through DeviceMap
            // are lost.
            DeviceMap = new Dictionary<GlobalAxis, Axis>();
            if (!DeviceMap.ContainsKey(GlobalAxis.GripperXAxis))
            {
                DeviceMap.Add(GlobalAxis.GripperXAxis, Axis.GripperXAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.GripperYAxis))
            {
                DeviceMap.Add(GlobalAxis.GripperYAxis, Axis.GripperYAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.GripperZAxis))
            {
                DeviceMap.Add(GlobalAxis.GripperZAxis, Axis.GripperZAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.TipZAxis))
            {
                DeviceMap.Add(GlobalAxis.TipZAxis, Axis.TipZAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.LeftChannelAxis))
            {
                DeviceMap.Add(GlobalAxis.LeftChannelAxis, Axis.LeftChannelAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.RightChannelAxis))
            {
                DeviceMap.Add(GlobalAxis.RightChannelAxis, Axis.RightChannelAxis);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.Lamp))
            {
                // Non-axis devices map under different names: Lamp to UVLight here, and UVLight
                // back to Lamp in CreateAxisMap.
                DeviceMap.Add(GlobalAxis.Lamp, Axis.UVLight);
            }

            if (!DeviceMap.ContainsKey(GlobalAxis.HEPAFilter))
            {
                DeviceMap.Add(GlobalAxis.HEPAFilter, Axis.HEPAFan);
            }

            return DeviceMap;
        }

        /// <summary>
        /// Inverse of DeviceMap. The two must list the same eight pairs, or a round trip between them
        /// loses an axis.
        /// </summary>
        private Dictionary<Axis, GlobalAxis> CreateAxisMap()
        {
            // As with DeviceMap, each call replaces the previous dictionary instead of adding to
            // it.
            AxisMap = new Dictionary<Axis, GlobalAxis>();
            if (!AxisMap.ContainsKey(Axis.GripperXAxis))
            {
                AxisMap.Add(Axis.GripperXAxis, GlobalAxis.GripperXAxis);
            }

            if (!AxisMap.ContainsKey(Axis.GripperYAxis))
            {
                AxisMap.Add(Axis.GripperYAxis, GlobalAxis.GripperYAxis);
            }

            if (!AxisMap.ContainsKey(Axis.GripperZAxis))
            {
                AxisMap.Add(Axis.GripperZAxis, GlobalAxis.GripperZAxis);
            }

            if (!AxisMap.ContainsKey(Axis.TipZAxis))
            {
                AxisMap.Add(Axis.TipZAxis, GlobalAxis.TipZAxis);
            }

            if (!AxisMap.ContainsKey(Axis.LeftChannelAxis))
            {
                AxisMap.Add(Axis.LeftChannelAxis, GlobalAxis.LeftChannelAxis);
            }

            if (!AxisMap.ContainsKey(Axis.RightChannelAxis))
            {
                AxisMap.Add(Axis.RightChannelAxis, GlobalAxis.RightChannelAxis);
            }

            if (!AxisMap.ContainsKey(Axis.UVLight))
            {
                AxisMap.Add(Axis.UVLight, GlobalAxis.Lamp);
            }

            if (!AxisMap.ContainsKey(Axis.HEPAFan))
            {
                AxisMap.Add(Axis.HEPAFan, GlobalAxis.HEPAFilter);
            }

            return AxisMap;
        }

        /// <summary>
        /// Robots the initialize.
        /// </summary>
        /// <exception cref="DraviTec.CoreEngine.Infrastructure.Exceptions.NoInstrumentConnectedException"></exception>
        [Tag("ServiceCall")]
        public void InitializeRobot()
        {
            // Hold the raw step readings for the four axes read below; they are ints, the type
            // that RobotState.CurrentPositions receives here.
            int gripperX = 0;

            int gripperY = 0;

            int gripperZ = 0;

            int tipZ = 0;

            // Accepts the engine-initialized state and three failure states: an aborted aspirate,
            // a hardware error and a failed engine initialization. Initialization can therefore be
            // retried after any of those failures. Any other state throws before a single serial
            // command is sent.
            if (MonitoringManager.Instrument.InstrumentState != Common.Infrastructure.InstrumentState.EngineInitialized &&
                MonitoringManager.Instrument.InstrumentState != Common.Infrastructure.InstrumentState.AspirateFailedAborted &&
                MonitoringManager.Instrument.InstrumentState != Common.Infrastructure.InstrumentState.HardwareError &&
                MonitoringManager.Instrument.InstrumentState != Common.Infrastructure.InstrumentState.EngineInitializationFailed)
            {
                throw new NoInstrumentConnectedException();
            }

            // Each GetPosition call sets this to report whether that read succeeded. It is reused
            // for all four axes, so it has to be tested right after each call.
            bool positionResult;

            // GripperX is read before EnableAllAxes runs, while the other three axes are read
            // after it; moving this line changes which reads happen with the axes enabled.
            gripperX = this.SerialCommunication.GetPosition(Axis.GripperXAxis, out positionResult);
            EnableAllAxes();

            if (positionResult)
            {
                // Positions are only added, never overwritten, so on a repeat call the value from
                // the first run stays. For example, a first run reads 1200 and stores it; a second
                // run reads 800, finds the key present and discards 800, so CurrentPositions still
                // converts 1200.
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperXAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperXAxis, gripperX);
                }
            }
            else
            {
                // A failed read stores NoPositionValue (-1) so the key exists. A later
                // InitializeRobot then keeps the -1, because the key check above it also blocks
                // successful readings.
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperXAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperXAxis, NoPositionValue);
                }
            }

            // GripperY follows the same read-then-add-if-absent pattern as GripperX.
            gripperY = this.SerialCommunication.GetPosition(Axis.GripperYAxis, out positionResult);
            if (positionResult)
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperYAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperYAxis, gripperY);
                }
            }
            else
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperYAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperYAxis, NoPositionValue);
                }
            }

            // GripperZ follows the same pattern.
            gripperZ = this.SerialCommunication.GetPosition(Axis.GripperZAxis, out positionResult);
            if (positionResult)
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperZAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperZAxis, gripperZ);
                }
            }
            else
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.GripperZAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.GripperZAxis, NoPositionValue);
                }
            }

            // TipZ is the last axis read here; only these four axes receive a starting entry from
            // InitializeRobot.
            tipZ = this.SerialCommunication.GetPosition(Axis.TipZAxis, out positionResult);
            if (positionResult)
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.TipZAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.TipZAxis, tipZ);
                }
            }
            else
            {
                if (!RobotState.CurrentPositions.ContainsKey(Axis.TipZAxis))
                {
                    RobotState.CurrentPositions.Add(Axis.TipZAxis, NoPositionValue);
                }
            }

            // The lid check time is reset before homing starts, and homing runs only after all
            // four position reads have finished.
            ResetLastLidCheckTime();
            MoveAllAxesToHome(true, true, false);

            this.MonitoringManager.Log(Ralsatra.ApplicationFramework.Foundation.Logging.RalsatraLogLevel.Information, CoreEngineLogCategory.CoreEngine, new Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage(MessageKeys.RobotControl_InitializeComplete));
            // The flag is set only after homing returns and the completion message is logged. If
            // either of those throws, IsInitialized keeps whatever value it held before this call.
            RobotState.IsInitialized = true;

        }

        #endregion Methods
    }
}
