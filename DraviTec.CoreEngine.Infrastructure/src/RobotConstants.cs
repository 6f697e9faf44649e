using System.Xml.Serialization;
using CommonServiceLocator;
using Unity;
using Ralsatra.ApplicationFramework.Foundation.Logging;
using Ralsatra.ApplicationFramework.Foundation.Services;
using Ralsatra.ApplicationFramework.Internationalization;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.CoreEngine.Infrastructure.Interfaces;
using DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO;
using static DraviTec.CoreEngine.ObjectModel.Resources.LogMessages;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace DraviTec.CoreEngine.Infrastructure
{
    /// <summary>
    /// Defines the Robot constants.
    /// </summary>
    public class RobotConstants : IRobotConstants
    {
        #region fields
        /// <summary>
        /// These are resolved from the service locator inside Initialize and stay null until it
        /// runs.
        /// </summary>
        private IUnityContainer _container;
        private IMonitoringManager _monitoringManager;
        /// <summary>
        /// This is set once Initialize completes, and is never reset.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// The power of each axis during home.
        /// </summary>
        private Dictionary<Axis, byte> homePower = new Dictionary<Axis, byte>();

        /// <summary>
        /// Gets the power of each axis during the hold time
        /// </summary>
        private Dictionary<Axis, byte> holdPower = new Dictionary<Axis, byte>();

        /// <summary>
        /// The recovery delay of each axis.
        /// </summary>
        private Dictionary<Axis, byte> recoveryDelay = new Dictionary<Axis, byte>();

        /// <summary>
        /// The default speed factor of each axis.
        /// </summary>
        private Dictionary<Axis, byte> defaultSpeedFactor = new Dictionary<Axis, byte>();

        /// <summary>
        /// The speed of each axis during home.
        /// </summary>
        private Dictionary<Axis, byte> homeSpeed = new Dictionary<Axis, byte>();

        /// <summary>
        /// The maximum allowed step loss of each axis.
        /// </summary>
        private Dictionary<Axis, double> maxAllowedStepLoss = new Dictionary<Axis, double>();

        /// <summary>
        /// The size of the work table for each axis.
        /// </summary>
        private Dictionary<Axis, double> workTableSize = new Dictionary<Axis, double>();

        /// <summary>
        /// The number of steps per millimeter for each axis of the work table.
        /// </summary>
        private Dictionary<Axis, double> workTableStepsPerMM = new Dictionary<Axis, double>();

        /// <summary>
        /// Gets or sets the X position for the slow home.
        /// </summary>
        private double slowHomePositionX;

        /// <summary>
        /// Gets or sets the height of the tip postioned on the parking rack.
        /// </summary>
        private double tipParkingHeight;

        /// <summary>
        /// Gets or sets the height of the tip positioned during pickup.
        /// </summary>
        private double tipPickupHeight;

        /// <summary>
        /// The maximum speed with which the pipettor moves.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedFast = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// The default speed with which the pipettor moves.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedSlow = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// The default speed with which the pipettor moves when approaching the touch plate.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedVerySlow = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the default speed with which the pipettor moves when picking up tips.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedTipPickup = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the default speed with which the pipettor moves to the home position.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedHome = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the default speed with which the pipettor moves when inserting and retracting from the well.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedWellHop = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the default speed with which the carriage shakes.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedCarriageShake = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the default speed with which the carriage should move when vacuuming.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedVacuumCarriage = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the SpeedSample for the pipettor to probe for samples.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedSample = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// Gets or sets the step mode choices for the axes.
        /// </summary>
        private Dictionary<GlobalAxis, StepModeChoice> axisStepMode = new Dictionary<GlobalAxis, StepModeChoice>();

        /// <summary>
        /// Gets or sets the anti drip speed of the pipettor.
        /// </summary>
        private Dictionary<Axis, SystemSpeed> speedAntiDrip = new Dictionary<Axis, SystemSpeed>();

        /// <summary>
        /// The rectangular test positions.
        /// </summary>
        private List<RectangularTestPosition> rectangularTestPositionsList = new List<RectangularTestPosition>();

        /// <summary>
        /// The vacuum tests.
        /// </summary>
        private List<Test> vacuumTestList = new List<Test>();
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the minimum ME(Median) volume.
        /// </summary>
        /// <value>
        /// The minimum ME volume.
        /// </value>
        public double MinimumMEVolume
        {
            // This is set only by Initialize and is 0 until then.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that the Aspiration LevelSense should reset at the top of the tube.
        /// </summary>
        /// <value>
        /// <c>true</c> if [aspiration level sense reset at tube top]; otherwise, <c>false</c>.
        /// </value>
        public bool AspirationLevelSenseResetAtTubeTop
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of steps the pipettor moves above the top of the tube when levelSense is resetting.
        /// </summary>
        /// <value>
        /// The aspiration level sense reset at tube top offset.
        /// </value>
        public int AspirationLevelSenseResetAtTubeTopOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that for Aspiration Level Sense, the next attempt the fix position must equal the last attempt's position if true.
        /// </summary>
        /// <value>
        /// <c>true</c> if [aspiration level sense successive equal]; otherwise, <c>false</c>.
        /// </value>
        public bool AspirationLevelSenseSuccessiveEqual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Aspiration LevelSense maximum number of attempts without success (must be > 1).
        /// </summary>
        /// <value>
        /// The aspiration level sense attempts maximum.
        /// </value>
        public int AspirationLevelSenseAttemptsMax
        {
            // The must-be-greater-than-1 rule from the summary is not checked when loading.
            // Whatever the file holds is stored.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Aspiration LevelSense consistency metric for position of liquid in the tube.
        /// </summary>
        /// <value>
        /// The aspiration level sense consistency tolerance.
        /// </value>
        public int AspirationLevelSenseConsistencyTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that the Failure to reset on the aspiration level sense should be a fatal error if true.
        /// </summary>
        /// <value>
        /// <c>true</c> if [aspiration level sense reset fail is fatal]; otherwise, <c>false</c>.
        /// </value>
        public bool AspirationLevelSenseResetFailIsFatal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that the dispense LevelSense should reset at the top of the tube.
        /// </summary>
        /// <value>
        /// <c>true</c> if [dispense level sense reset at tube top]; otherwise, <c>false</c>.
        /// </value>
        public bool DispenseLevelSenseResetAtTubeTop
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of steps the pipettor moves above the top of the tube when levelSense is resetting.
        /// </summary>
        /// <value>
        /// The dispense level sense reset at tube top offset.
        /// </value>
        public int DispenseLevelSenseResetAtTubeTopOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that for dispense Level Sense, the next attempt the fix position must equal the last attempt's position if true.
        /// </summary>
        /// <value>
        /// <c>true</c> if [dispense level sense successive equal]; otherwise, <c>false</c>.
        /// </value>
        public bool DispenseLevelSenseSuccessiveEqual
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dispense LevelSense maximum number of attempts without success (must be > 1).
        /// </summary>
        /// <value>
        /// The dispense level sense attempts maximum.
        /// </value>
        public int DispenseLevelSenseAttemptsMax
        {
            // The must-be-greater-than-1 rule from the summary is not checked when loading.
            // Whatever the file holds is stored.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the dispense LevelSense consistency metric for position of liquid in the tube.
        /// </summary>
        /// <value>
        /// The dispense level sense consistency tolerance.
        /// </value>
        public int DispenseLevelSenseConsistencyTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating that the Failure to reset on the dispense level sense should be a fatal error if true.
        /// </summary>
        /// <value>
        /// <c>true</c> if [dispense level sense reset fail is fatal]; otherwise, <c>false</c>.
        /// </value>
        public bool DispenseLevelSenseResetFailIsFatal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the time, in milliseconds, to continue logging after trigger.
        /// </summary>
        /// <value>
        /// The ms time to log after trigger.
        /// </value>
        public long MsTimeToLogAfterTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height of the well hop above the tube.
        /// </summary>
        /// <value>
        /// The height of the well hop above tube.
        /// </value>
        public double WellHopHeightAboveTube
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether every sensor reading is logged.
        /// </summary>
        /// <value>
        /// <c>true</c> if [log every sensor reading]; otherwise, <c>false</c>.
        /// </value>
        public bool LogEverySensorReading
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Maximum X movement with z down.
        /// </summary>
        /// <value>
        /// The max X movement with z down.
        /// </value>
        public double MaxXMovementWithZDown
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Maximum Y movement with z down.
        /// </summary>
        /// <value>
        /// The max Y movement with z down.
        /// </value>
        public double MaxYMovementWithZDown
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tip descent x offset.
        /// It is used to compensate aerosol/Inertia caused by Tip descent in Z when L2L is started from Gripper.
        /// UOM = mm.
        /// </summary>
        /// <value>
        /// The tip descent X offset.
        /// </value>
        public double TipDescentXOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of times the pipettor will reattempt to home at the tip disposal station before faulting.
        /// </summary>
        /// <value>
        /// The tip disposal home tries.
        /// </value>
        public int TipDisposalHomeTries
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the power of each axis during the hold time.
        /// </summary>
        public Dictionary<Axis, byte> HoldPower
        {
            get { return this.holdPower; }
        }

        /// <summary>
        /// Gets the recovery delay for each axis.
        /// </summary>
        public Dictionary<Axis, byte> RecoveryDelay
        {
            get { return this.recoveryDelay; }
        }

        /// <summary>
        /// Gets the default speed for each axis.
        /// </summary>
        public Dictionary<Axis, byte> DefaultSpeedFactor
        {
            get { return this.defaultSpeedFactor; }
        }

        /// <summary>
        /// Gets the power of each axis during home.
        /// </summary>
        public Dictionary<Axis, byte> HomePower
        {
            get { return this.homePower; }
        }

        /// <summary>
        /// Gets the maximum allowed step loss in each axis.
        /// </summary>
        public Dictionary<Axis, double> MaxAllowedStepLoss
        {
            get { return this.maxAllowedStepLoss; }
        }

        /// <summary>
        /// Gets the speed of each axis during home.
        /// </summary>
        public Dictionary<Axis, byte> HomeSpeed
        {
            get { return this.homeSpeed; }
        }

        /// <summary>
        /// Gets or sets the speed code of the slow speed X axis home.
        /// </summary>
        /// <value>
        /// The slow home speed X.
        /// </value>
        public byte SlowHomeSpeedX
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X position for the slow home.
        /// </summary>
        public double SlowHomePositionX
        {
            // This backing field exists only to hold the value. Initialize sets it through the
            // property.
            get { return this.slowHomePositionX; }
            set { this.slowHomePositionX = value; }
        }

        /// <summary>
        /// Gets or sets the height of the tip positioned on the parking rack.
        /// </summary>
        public double TipParkingHeight
        {
            // Initialize derives this from the pickup height plus the parking offset, not from a
            // value of its own.
            get { return this.tipParkingHeight; }
            set { this.tipParkingHeight = value; }
        }

        /// <summary>
        /// Gets or sets the height of the tip positioned during pickup.
        /// </summary>
        public double TipPickupHeight
        {
            get { return this.tipPickupHeight; }
            set { this.tipPickupHeight = value; }
        }

        /// <summary>
        /// Gets or sets the power used when picking up tips.
        /// </summary>
        public byte TipPickupPower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the allowable overshoot factor when picking up tips.
        /// </summary>
        public double TipPickupAllowableOvershootFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the allowable stall factor when picking up tips.
        /// </summary>
        public double TipPickupAllowableStallFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minimum delay of the three stage tip pickup.
        /// </summary>
        public byte TipPickup3MinDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum delay of the three stage tip pickup.
        /// </summary>
        public byte TipPickup3MaxDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the delay ramp of the three stage tip pickup.
        /// </summary>
        public byte TipPickup3DelayRamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hold power of the three stage tip pickup.
        /// </summary>
        public byte TipPickup3DelayHoldPower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the move power of the three stage tip pickup.
        /// </summary>
        public byte TipPickup3MovePower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tip stripper rack clearance in millimeters.
        /// </summary>
        public double TipStripperRackClearanceInMM
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tip rack drips clearance in millimeters.
        /// </summary>
        public double TipRackDripsClearanceInMM
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the pause in milliseconds when picking up tips.
        /// </summary>
        public int TipPickupPauseInMS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the flush volume after picking up tips.
        /// </summary>
        public double TipPickupFlushVolume
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the loss of steps tolerance when picking up tips.
        /// </summary>
        public int TipPickupLossOfStepsTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the drip flush volume.
        /// </summary>
        public double DripFlushVolume
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the drip inhale volume.
        /// </summary>
        public double DripInhaleVolume
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the pseudo origin of the P axis.
        /// </summary>
        public int PseudoOriginP
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the minimum delay when extending Z.
        /// </summary>
        public byte ExtendZMinDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the maximum delay when extending Z.
        /// </summary>
        public byte ExtendZMaxDelay
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the delay ramp when extending Z.
        /// </summary>
        public byte ExtendZDelayRamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the hold power when extending Z.
        /// </summary>
        public byte ExtendZHoldPower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the move power when extending Z.
        /// </summary>
        public byte ExtendZMovePower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the synchronized P/Z minimum distance in millimeters.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Syn", Justification = "For better understanding.")]
        public double SynPZMinMM
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the synchronized P/Z minimum volume.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Syn", Justification = "For better understanding.")]
        public double SynPZMinVol
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of steps per millimeter for each axis of the work table.
        /// </summary>
        public Dictionary<Axis, double> WorkTableStepsPerMM
        {
            // This holds entries for X, Y and Z only.
            get { return this.workTableStepsPerMM; }
        }

        /// <summary>
        /// Gets or sets how many steps it takes to move 1ul in the P axis.
        /// </summary>
        public double WorkTableStepsPerULForPAxis
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the size of each axis.
        /// </summary>
        public Dictionary<Axis, double> WorkTableSize
        {
            get { return this.workTableSize; }
        }

        /// <summary>
        /// Gets or sets the size of the "P"-axis.
        /// </summary>
        public int WorkTableSizeP
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the "P1"-axis.
        /// </summary>
        public int WorkTableSizeP1
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the position in the x axis in which the pipettor moves when going to sleep.
        /// </summary>
        public double WorkTableSleepPositionX
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the position in the y axis in which the pipettor moves when going to sleep.
        /// </summary>
        public double WorkTableSleepPositionY
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the x position in which the carriage moves to when it needs to be parked.
        /// </summary>
        /// <value>
        /// The safe position X.
        /// </value>
        public double SafePositionX
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the y position in which the carriage moves to when it needs to be parked.
        /// </summary>
        /// <value>
        /// The safe position Y.
        /// </value>
        public double SafePositionY
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the slowest speed of the carriage. All countable devices have non-linear behavior at slow speeds. This represents the best compromise among those issues.
        /// </summary>
        /// <value>
        /// The speed PUL per second slowest.
        /// </value>
        public int SpeedPULPerSecondSlowest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the power level of the P axis for normal movements.
        /// </summary>
        /// <value>
        /// The head p axis speed factor.
        /// </value>
        public byte HeadPAxisSpeedFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the fastest speed of the carriage. All countable devices have non-linear behavior at slow speeds. This represents the best compromise among those issues.
        /// </summary>
        /// <value>
        /// The speed PUL per second fastest.
        /// </value>
        public int SpeedPULPerSecondFastest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the slowest minimum step period of the pipettor. Yields sinusoidal motion versus time.
        /// </summary>
        /// <value>
        /// The speed PSS min slowest.
        /// </value>
        public byte SpeedPSSMinSlowest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the fastest minimum step period of the pipettor. Yields trapezoidal motion versus time.
        /// </summary>
        /// <value>
        /// The speed PSS min fastest.
        /// </value>
        public byte SpeedPSSMinFastest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the slowest maximum step period of the pipettor. Represents starting period of trapezoidal profile. Yields sinusoidal motion versus time.
        /// </summary>
        /// <value>
        /// The speed PSS max slowest.
        /// </value>
        public byte SpeedPSSMaxSlowest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the fastest maximum step period of the pipettor. Represents starting period of trapezoidal profile. Yields trapezoidal motion versus time.
        /// </summary>
        /// <value>
        /// The speed PSS max fastest.
        /// </value>
        public byte SpeedPSSMaxFastest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the position at which air should be aspirated to break the surface tension of the drip.
        /// </summary>
        /// <value>
        /// The exhale drip air height percentage.
        /// </value>
        public double ExhaleDripAirHeightPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the position in which to take air.
        /// </summary>
        /// <value>
        /// The take air height percentage.
        /// </value>
        public double TakeAirHeightPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the position in which a liquid can be dispensed.
        /// </summary>
        /// <value>
        /// The dispense liquid height percentage.
        /// </value>
        public double DispenseLiquidHeightPercentage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the speedFast values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed fast.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedFast
        {
            get { return this.speedFast; }
        }

        /// <summary>
        /// Gets or sets the speedSlow values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed slow.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedSlow
        {
            get { return this.speedSlow; }
        }

        /// <summary>
        /// Gets or sets the speedVerySlow values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed very slow.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedVerySlow
        {
            get { return this.speedVerySlow; }
        }

        /// <summary>
        /// Gets or sets the speedTipPickup values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed tip pickup.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedTipPickup
        {
            get { return this.speedTipPickup; }
        }

        /// <summary>
        /// Gets or sets the speedAntiDrip values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed anti drip.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedAntiDrip
        {
            get { return this.speedAntiDrip; }
        }

        /// <summary>
        /// Gets or sets the speedHome values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed home.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedHome
        {
            get { return this.speedHome; }
        }

        /// <summary>
        /// Gets or sets the speedWellHop values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed well hop.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedWellHop
        {
            get { return this.speedWellHop; }
        }

        /// <summary>
        /// Gets or sets the speedCarriageShake values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed carriage shake.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedCarriageShake
        {
            get { return this.speedCarriageShake; }
        }

        /// <summary>
        /// Gets or sets the speedVacuumCarriage values of the pipettor.
        /// </summary>
        /// <value>
        /// The speed vacuum carriage.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedVacuumCarriage
        {
            get { return this.speedVacuumCarriage; }
        }

        /// <summary>
        /// Gets or sets the SpeedSample values for the pipettor.
        /// </summary>
        /// <value>
        /// The speed sample.
        /// </value>
        public Dictionary<Axis, SystemSpeed> SpeedSample
        {
            get { return this.speedSample; }
        }

        /// <summary>
        /// Gets or sets the step mode choices for the axes.
        /// </summary>
        /// <value>
        /// The axis step mode.
        /// </value>
        public Dictionary<GlobalAxis, StepModeChoice> AxisStepMode
        {
            // The only values stored are Constant or Variable, derived from 0 versus non-zero in
            // the file.
            get { return this.axisStepMode; }
        }

        /// <summary>
        /// Gets or sets the X location of robot when Y asis is moving.
        /// </summary>
        /// <value>
        /// The tip X limit for Y location.
        /// </value>
        public int TipXLimitForYLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Y location of robot when Y asis is moving.
        /// </summary>
        /// <value>
        /// The tip Y limit for Y location.
        /// </value>
        public double TipYLimitForYLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Z location of robot when Y asis is moving.
        /// </summary>
        /// <value>
        /// The tip Z limit for Y location.
        /// </value>
        public double TipZLimitForYLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X location of robot when X asis is moving.
        /// </summary>
        /// <value>
        /// The tip X limit for X location.
        /// </value>
        public double TipXLimitForXLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Z location of robot when X asis is moving.
        /// </summary>
        /// <value>
        /// The tip Z limit for X location.
        /// </value>
        public int TipZLimitForXLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Z location of robot when z asis is moving.
        /// </summary>
        /// <value>
        /// The tip Z limit for Z location.
        /// </value>
        public int TipZLimitForZLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Y location of robot when Ejecting tip.
        /// </summary>
        /// <value>
        /// The tip eject Y offset.
        /// </value>
        public double TipEjectYOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Y value of Head.
        /// </summary>
        /// <value>
        /// The tip head Y offset.
        /// </value>
        public double TipHeadYOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the additional Y porsition where the tip should be fully ejected.
        /// </summary>
        /// <value>
        /// The tip eject Y adjust.
        /// </value>
        public int TipEjectYAdjust
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X value of Eject offset.
        /// </summary>
        /// <value>
        /// The tip eject X offset.
        /// </value>
        public int TipEjectXOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X value of Head.
        /// </summary>
        /// <value>
        /// The tip head X offset.
        /// </value>
        public double TipHeadXOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the additional X porsition where the tip should be fully ejected.
        /// </summary>
        /// <value>
        /// The tip eject X adjust.
        /// </value>
        public double TipEjectXAdjust
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the additional Z porsition where the tip should be fully ejected.
        /// </summary>
        /// <value>
        /// The tip eject Z offset.
        /// </value>
        public double TipEjectZOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default x position.
        /// </summary>
        /// <value>
        /// The ejector location default X.
        /// </value>
        public double EjectorLocationDefaultX
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default y position.
        /// </summary>
        /// <value>
        /// The ejector location default Y.
        /// </value>
        public double EjectorLocationDefaultY
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default Z position.
        /// </summary>
        /// <value>
        /// The ejector location default Z.
        /// </value>
        public double EjectorLocationDefaultZ
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Step Speed for the Ejector for Calibration.
        /// </summary>
        /// <value>
        /// The low step speed for ejector cal.
        /// </value>
        public int LowStepSpeedForEjectorCal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Power for the Ejector Bevel Gear Motor for Calibration.
        /// </summary>
        /// <value>
        /// The low power for ejector cal.
        /// </value>
        public int LowPowerForEjectorCal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Steps per revolution for the Ejector Bevel Gear Motor for Calibration.
        /// </summary>
        /// <value>
        /// The steps for motor turn.
        /// </value>
        public int StepsForMotorTurn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Start Relative Position for Ejector for Calibration.
        /// </summary>
        /// <value>
        /// The relative start position for ejector cal.
        /// </value>
        public double RelStartPosForEjectorCal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the X Distance out of ejector for Eject Failure Error detection.
        /// </summary>
        /// <value>
        /// The X distance out of ejector slot.
        /// </value>
        public double XDistanceOutOfEjectorSlot
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z normal offset.
        /// </summary>
        /// <value>
        /// The height calibration Z normal offset.
        /// </value>
        public double HeightCalibrationZNormalOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z normalTolerance.
        /// </summary>
        /// <value>
        /// The height calibration Z normal tolerance.
        /// </value>
        public double HeightCalibrationZNormalTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z optimalOffset.
        /// </summary>
        /// <value>
        /// The height calibration Z optimal offset.
        /// </value>
        public double HeightCalibrationZOptimalOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z optimalTolerance.
        /// </summary>
        /// <value>
        /// The height calibration Z optimal tolerance.
        /// </value>
        public double HeightCalibrationZOptimalTolerance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z upperLimitOffset.
        /// </summary>
        /// <value>
        /// The height calibration Z upper limit offset.
        /// </value>
        public double HeightCalibrationZUpperLimitOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z approachDistance .
        /// </summary>
        /// <value>
        /// The height calibration z appraoch Distance in mm.
        /// </value>
        public double HeightCalibrationZApproachDistance
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z probeDistanceOffset .
        /// </summary>
        /// <value>
        /// The height calibration z probe distance offset.
        /// </value>
        public double HeightCalibrationZProbeDistanceOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z probe StepSpeed.
        /// </summary>
        /// <value>
        /// The height calibration z probe step speed.
        /// </value>
        public double HeightCalibrationZProbeStepSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration z probe power.
        /// </summary>
        /// <value>
        /// The height calibration z probe power.
        /// </value>
        public int HeightCalibrationZProbePower
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Lid check Interval.
        /// </summary>
        /// <value>
        /// The lid check interval ms.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Test")]
        public int LidCheckIntervalMS
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height calibration of z number of position.
        /// </summary>
        /// <value>
        /// The height calibration number of position.
        /// </value>
        public int HeightCalibrationNumberOfPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Number of repetition for tip offset.
        /// </summary>
        /// <value>
        /// The repetition for tip offset.
        /// </value>
        public int RepetitionForTipOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Tip offset of calibration worktable offset.
        /// </summary>
        /// <value>
        /// The tip offset calibration worktable offset, in millimeter.
        /// </value>
        public double TipOffsetCalibrationWorktableOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the default calibration offset.
        /// </summary>
        /// <value>
        /// The default calibration offset.
        /// </value>
        public SocketName DefaultCalibrationOffset
        {
            // This is null until Initialize runs. RetrieveDefaultCalibrationOffset depends on it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the vacuum.
        /// </summary>
        /// <value>
        /// The vacuum.
        /// </value>
        public Vacuum Vacuum
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the open system test.
        /// </summary>
        /// <value>
        /// The open system test.
        /// </value>
        public OpenSystemTest OpenSystemTest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Plate detection test constant
        /// </summary>
        public PlateDetectionTest PlateDetectionTest
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the Number of Pipetting Channels.
        /// </summary>
        /// <value>
        /// The number of pipetting channels.
        /// </value>
        public int NumberOfPipettingChannels
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Y Offset frrom the Trough  wells to be confident when dispensing.
        /// </summary>
        /// <value>
        /// The trough Y offset.
        /// </value>
        public double TroughYOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Waste Bottle Capacity.
        /// </summary>
        /// <value>
        /// The waste bottle capacity.
        /// </value>
        public double WasteBottleCapacity
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Inhibit A1
        /// </summary>
        /// <value>
        /// The inhibit A1.
        /// </value>
        public InhibitA1 InhibitA1
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UV lamp constants.
        /// </summary>
        /// <value>
        /// The UV lamp.
        /// </value>
        public UVLamp UVLamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the RectangularTestPositionsList constants.
        /// </summary>
        /// <value>
        /// The RectangularTestPositionsList constants
        /// </value>
        public List<RectangularTestPosition> RectangularTestPositionsList
        {
            // Entries are appended from the file in Initialize. The list is never cleared.
            get { return this.rectangularTestPositionsList; }
        }

        /// <summary>
        /// Gets the VacuumTestList constants.
        /// </summary>
        /// <value>
        /// The vacuum tests.
        /// </value>
        public List<Test> VacuumTestList
        {
            // Entries are appended from the file in Initialize. The list is never cleared.
            get { return this.vacuumTestList; }
        }

        /// <summary>
        /// Gets or sets the random test constants.
        /// </summary>
        /// <value>
        /// The random test.
        /// </value>
        public RandomTest RandomTest
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of movement cycles to test the step loss of the pipettor.
        /// </summary>
        /// <value>
        /// The loss of step test movements per iterations.
        /// </value>
        public int LossOfStepTestMovementsPerIterations
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tiny steps test constants.
        /// </summary>
        /// <value>
        /// The tiny steps test position.
        /// </value>
        public TinyStepsTestPosition TinyStepsTestPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the COM ports watch timeout in milliseconds.
        /// </summary>
        /// <value>
        /// The com ports watch timeout in milliseconds.
        /// </value>
        public int ComPortsWatchTimeoutInMilliseconds
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the pause interval in milliseconds.
        /// </summary>
        public double PauseIntervalInMilliseconds
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the height Percent above well of Eject.
        /// </summary>
        public double EjectAboveWellOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the troubleshooter constant.
        /// </summary>
        /// <value>
        /// The troubleshooter constant.
        /// </value>
        public Troubleshooter Troubleshooter
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the simulation constant.
        /// </summary>
        /// <value>
        /// The simulation contant.
        /// </value>
        public Simulation Simulation
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Initializes the information held in this class from values in the configuration file.
        /// Should be called before further use of this class to retrieve the values.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "rs : Can not avoid class coupling.")]
        public void Initialize()
        {
            // Every dictionary below is filled with Dictionary.Add, which throws on a duplicate
            // key. This guard keeps a second call from adding the same axis again, so Initialize
            // is effectively a one-shot method per instance.
            if (!this.isInitialized)
            {
                // The container and monitoring manager are resolved here on first use, not in a
                // constructor, so the service locator only needs to be ready by the time
                // Initialize runs.
                this._container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                this._monitoringManager = this._container.Resolve<IMonitoringManager>();

                XmlSerializer serializer;
                StreamReader jsreader;
                this.GetSerializerAndReaderObject(out serializer, out jsreader);
                // The using block takes ownership of the reader returned by
                // GetSerializerAndReaderObject, so the file handle is closed even when a copy step
                // throws.
                using (StreamReader reader = jsreader)
                {
                    // The cast uses "as", so a root element of another type gives null rather than
                    // an InvalidCastException. Every member access below relies on this object
                    // being non-null.
                    InstrumentConstantsTO instrumentConstantsTO =
                    serializer.Deserialize(reader) as InstrumentConstantsTO;

                    // Plain scalar values are copied one to one from the transfer object. The
                    // properties that follow hold no value until Initialize has run.
                    this.ComPortsWatchTimeoutInMilliseconds = instrumentConstantsTO.ComPortsWatchTimeoutInMilliseconds;
                    this.PauseIntervalInMilliseconds = instrumentConstantsTO.PauseIntervalInMilliseconds;

                    //// How strong the home power should be for each axis.
                    this.homePower.Add(Axis.XAxis, instrumentConstantsTO.HomePower.XAxis);
                    this.homePower.Add(Axis.YAxis, instrumentConstantsTO.HomePower.YAxis);
                    this.homePower.Add(Axis.ZAxis, instrumentConstantsTO.HomePower.ZAxis);
                    this.homePower.Add(Axis.PAxis, instrumentConstantsTO.HomePower.PAxis);

                    //// How strong the hold power should be for each axis.
                    this.holdPower.Add(Axis.XAxis, instrumentConstantsTO.HoldPower.XAxis);
                    this.holdPower.Add(Axis.YAxis, instrumentConstantsTO.HoldPower.YAxis);
                    this.holdPower.Add(Axis.ZAxis, instrumentConstantsTO.HoldPower.ZAxis);
                    this.holdPower.Add(Axis.PAxis, instrumentConstantsTO.HoldPower.PAxis);

                    //// How large the WorkTable is for each axis.
                    this.workTableSize.Add(Axis.XAxis, instrumentConstantsTO.WorkTable.Size.XAxis);
                    this.workTableSize.Add(Axis.YAxis, instrumentConstantsTO.WorkTable.Size.YAxis);
                    this.workTableSize.Add(Axis.ZAxis, instrumentConstantsTO.WorkTable.Size.ZAxis);
                    this.workTableSize.Add(Axis.PAxis, instrumentConstantsTO.WorkTable.Size.PAxis);

                    //// How large the WorkTable is for P axis.
                    this.WorkTableSizeP = instrumentConstantsTO.WorkTable.SizeP;

                    //// The recovery delay for each axis.
                    this.recoveryDelay.Add(Axis.XAxis, instrumentConstantsTO.RecoveryDelay.XAxis);
                    this.recoveryDelay.Add(Axis.YAxis, instrumentConstantsTO.RecoveryDelay.YAxis);
                    this.recoveryDelay.Add(Axis.ZAxis, instrumentConstantsTO.RecoveryDelay.ZAxis);
                    this.recoveryDelay.Add(Axis.PAxis, instrumentConstantsTO.RecoveryDelay.PAxis);

                    //// The default speed factor for each axis.
                    this.defaultSpeedFactor.Add(Axis.XAxis, instrumentConstantsTO.DefaultSpeedFactor.XAxis);
                    this.defaultSpeedFactor.Add(Axis.YAxis, instrumentConstantsTO.DefaultSpeedFactor.YAxis);
                    this.defaultSpeedFactor.Add(Axis.ZAxis, instrumentConstantsTO.DefaultSpeedFactor.ZAxis);
                    this.defaultSpeedFactor.Add(Axis.PAxis, instrumentConstantsTO.DefaultSpeedFactor.PAxis);

                    //// How fast the home should move for each axis.
                    this.homeSpeed.Add(Axis.XAxis, instrumentConstantsTO.HomeSpeed.XAxis);
                    this.homeSpeed.Add(Axis.YAxis, instrumentConstantsTO.HomeSpeed.YAxis);
                    this.homeSpeed.Add(Axis.ZAxis, instrumentConstantsTO.HomeSpeed.ZAxis);
                    this.homeSpeed.Add(Axis.PAxis, instrumentConstantsTO.HomeSpeed.PAxis);

                    //// The maximum step loss that can occur in an axis for each axis.
                    this.maxAllowedStepLoss.Add(Axis.XAxis, instrumentConstantsTO.MaxAllowedStepLoss.XAxis);
                    this.maxAllowedStepLoss.Add(Axis.YAxis, instrumentConstantsTO.MaxAllowedStepLoss.YAxis);
                    this.maxAllowedStepLoss.Add(Axis.ZAxis, instrumentConstantsTO.MaxAllowedStepLoss.ZAxis);
                    this.maxAllowedStepLoss.Add(Axis.PAxis, instrumentConstantsTO.MaxAllowedStepLoss.PAxis);

                    //// The number of steps per Mm for each axis.
                    this.WorkTableStepsPerMM.Add(Axis.XAxis, instrumentConstantsTO.WorkTable.StepsPerMM.XAxis);
                    this.WorkTableStepsPerMM.Add(Axis.YAxis, instrumentConstantsTO.WorkTable.StepsPerMM.YAxis);
                    this.WorkTableStepsPerMM.Add(Axis.ZAxis, instrumentConstantsTO.WorkTable.StepsPerMM.ZAxis);

                    //// The mode in which the firmware is currently set up to move the device.
                    this.AxisStepMode.Add(GlobalAxis.XAxis, (instrumentConstantsTO.WorkTable.StepModes.XAxis == 0 ? StepModeChoice.Constant : StepModeChoice.Variable));
                    // This uses the same mapping as X: only 0 is Constant.
                    this.AxisStepMode.Add(GlobalAxis.YAxis, (instrumentConstantsTO.WorkTable.StepModes.YAxis == 0 ? StepModeChoice.Constant : StepModeChoice.Variable));
                    // This uses the same mapping as X: only 0 is Constant.
                    this.AxisStepMode.Add(GlobalAxis.ZAxis, (instrumentConstantsTO.WorkTable.StepModes.ZAxis == 0 ? StepModeChoice.Constant : StepModeChoice.Variable));
                    // This uses the same mapping as X: only 0 is Constant. AxisStepMode is keyed
                    // by GlobalAxis, not Axis, unlike the other per-axis tables.
                    this.AxisStepMode.Add(GlobalAxis.PAxis, (instrumentConstantsTO.WorkTable.StepModes.PAxis == 0 ? StepModeChoice.Constant : StepModeChoice.Variable));

                    this.SlowHomeSpeedX = instrumentConstantsTO.SlowHomeSpeedX;

                    this.SlowHomePositionX = instrumentConstantsTO.SlowHomePositionX;

                    this.SafePositionX = instrumentConstantsTO.WorkTable.SafePositionX;
                    this.SafePositionY = instrumentConstantsTO.WorkTable.SafePositionY;

                    ////How many steps it takes to move 1ul in Worktable P axis.
                    this.WorkTableStepsPerULForPAxis = instrumentConstantsTO.WorkTable.StepsPerULForPAxis;

                    this.SpeedPULPerSecondFastest = instrumentConstantsTO.SpeedPULPerSecondFastest;

                    this.SpeedPULPerSecondSlowest = instrumentConstantsTO.SpeedPULPerSecondSlowest;

                    this.SpeedPSSMaxFastest = instrumentConstantsTO.SpeedPSSMaxFastest;

                    this.SpeedPSSMinFastest = instrumentConstantsTO.SpeedPSSMinFastest;

                    this.SpeedPSSMaxSlowest = instrumentConstantsTO.SpeedPSSMaxSlowest;

                    this.SpeedPSSMinSlowest = instrumentConstantsTO.SpeedPSSMinSlowest;

                    this.HeadPAxisSpeedFactor = instrumentConstantsTO.HeadPAxisSpeedFactor;

                    this.PseudoOriginP = instrumentConstantsTO.WorkTable.PseudoOriginP;
                    this.LidCheckIntervalMS = instrumentConstantsTO.LidCheckIntervalMS;
                    // The parking height is derived, not read: the pickup height plus the parking
                    // offset. For example, Height 10 and ParkingOffset 5 give a TipParkingHeight
                    // of 15.
                    this.TipParkingHeight = instrumentConstantsTO.TipPickup.Height + instrumentConstantsTO.TipPickup.ParkingOffset;
                    // The pickup height is the raw Height value. It is the same base that the
                    // parking height above adds its offset to.
                    this.TipPickupHeight = instrumentConstantsTO.TipPickup.Height;

                    this.TipPickup3DelayHoldPower = instrumentConstantsTO.TipPickup.ThreeStageDelayHoldPower;
                    this.TipPickup3DelayRamp = instrumentConstantsTO.TipPickup.ThreeStageDelayRamp;
                    this.TipPickup3MaxDelay = instrumentConstantsTO.TipPickup.ThreeStageMaxDelay;
                    this.TipPickup3MinDelay = instrumentConstantsTO.TipPickup.ThreeStageMinDelay;
                    this.TipPickup3MovePower = instrumentConstantsTO.TipPickup.ThreeStageMovePower;

                    this.TipPickupAllowableOvershootFactor = instrumentConstantsTO.TipPickup.AllowableOvershootFactor;
                    this.TipPickupAllowableStallFactor = instrumentConstantsTO.TipPickup.AllowableStallFactor;
                    this.TipPickupFlushVolume = instrumentConstantsTO.TipPickup.FlushVolume;
                    this.TipPickupPauseInMS = instrumentConstantsTO.TipPickup.PauseInMS;
                    this.TipPickupPower = instrumentConstantsTO.TipPickup.Power;

                    this.TipRackDripsClearanceInMM = instrumentConstantsTO.TipPickup.TipRackDripsClearanceInMM;
                    this.TipStripperRackClearanceInMM = instrumentConstantsTO.TipPickup.TipStripperRackClearanceInMM;
                    this.TipPickupLossOfStepsTolerance = instrumentConstantsTO.TipPickup.LossOfStepsTolerance;

                    this.TipDescentXOffset = instrumentConstantsTO.TipDescentXOffset;
                    this.TipDisposalHomeTries = instrumentConstantsTO.TipDisposalHomeTries;

                    this.DripFlushVolume = instrumentConstantsTO.DripFlushVolume;
                    this.DripInhaleVolume = instrumentConstantsTO.DripInhaleVolume;

                    this.WellHopHeightAboveTube = instrumentConstantsTO.WellHopHeightAboveTube;
                    this.MinimumMEVolume = instrumentConstantsTO.MinimumMEVolume;
                    this.TakeAirHeightPercentage = instrumentConstantsTO.TakeAirHeightPercentage;
                    this.DispenseLiquidHeightPercentage = instrumentConstantsTO.DispenseLiquidHeightPercentage;
                    this.MsTimeToLogAfterTrigger = instrumentConstantsTO.MsTimeToLogAfterTrigger;
                    this.MaxXMovementWithZDown = instrumentConstantsTO.MaxXMovementWithZDown;
                    this.MaxYMovementWithZDown = instrumentConstantsTO.MaxYMovementWithZDown;

                    // The aspiration and dispense level-sense settings are read from parallel
                    // subsections with identical field sets, so each side can be tuned
                    // independently.
                    this.AspirationLevelSenseResetAtTubeTop = instrumentConstantsTO.LevelSense.Aspiration.ResetAtTubeTop;
                    this.AspirationLevelSenseResetAtTubeTopOffset = instrumentConstantsTO.LevelSense.Aspiration.ResetAtTubeTopOffset;
                    this.AspirationLevelSenseAttemptsMax = instrumentConstantsTO.LevelSense.Aspiration.AttemptsMax;
                    this.AspirationLevelSenseConsistencyTolerance = instrumentConstantsTO.LevelSense.Aspiration.ConsistencyTolerance;
                    this.AspirationLevelSenseSuccessiveEqual = instrumentConstantsTO.LevelSense.Aspiration.SuccessiveEqual;
                    this.AspirationLevelSenseResetFailIsFatal = instrumentConstantsTO.LevelSense.Aspiration.ResetFailIsFatal;

                    this.DispenseLevelSenseResetAtTubeTop = instrumentConstantsTO.LevelSense.Dispense.ResetAtTubeTop;
                    this.DispenseLevelSenseResetAtTubeTopOffset = instrumentConstantsTO.LevelSense.Dispense.ResetAtTubeTopOffset;
                    this.DispenseLevelSenseAttemptsMax = instrumentConstantsTO.LevelSense.Dispense.AttemptsMax;
                    this.DispenseLevelSenseConsistencyTolerance = instrumentConstantsTO.LevelSense.Dispense.ConsistencyTolerance;
                    this.DispenseLevelSenseSuccessiveEqual = instrumentConstantsTO.LevelSense.Dispense.SuccessiveEqual;
                    this.DispenseLevelSenseResetFailIsFatal = instrumentConstantsTO.LevelSense.Dispense.ResetFailIsFatal;

                    // Each speed initializer adds four keys with Add. Calling any of them again on
                    // the same instance throws ArgumentException for a duplicate key.
                    this.InitializeSpeedFast(instrumentConstantsTO);
                    this.InitializeSpeedSlow(instrumentConstantsTO);
                    this.InitializeSpeedVerySlow(instrumentConstantsTO);
                    this.InitializeSpeedTipPickup(instrumentConstantsTO);
                    this.InitializeSpeedHome(instrumentConstantsTO);
                    this.InitializeSpeedWellHop(instrumentConstantsTO);
                    this.InitializeSpeedCarriageShake(instrumentConstantsTO);
                    this.InitializeSpeedVacuumCarriage(instrumentConstantsTO);
                    this.InitializeSpeedSample(instrumentConstantsTO);
                    this.InitializeSpeedAntiDrip(instrumentConstantsTO);

                    // The ejector limits and offsets are copied as-is. Some are int and some are
                    // double, matching the property types declared above.
                    this.TipXLimitForYLocation = instrumentConstantsTO.EjectorLocation.TipXLimitForYLocation;
                    this.TipYLimitForYLocation = instrumentConstantsTO.EjectorLocation.TipYLimitForYLocation;
                    this.TipZLimitForYLocation = instrumentConstantsTO.EjectorLocation.TipZLimitForYLocation;
                    this.TipXLimitForXLocation = instrumentConstantsTO.EjectorLocation.TipXLimitForXLocation;
                    this.TipZLimitForXLocation = instrumentConstantsTO.EjectorLocation.TipZLimitForXLocation;
                    this.TipZLimitForZLocation = instrumentConstantsTO.EjectorLocation.TipZLimitForZLocation;
                    this.TipEjectYOffset = instrumentConstantsTO.EjectorLocation.TipEjectYOffset;
                    this.TipHeadYOffset = instrumentConstantsTO.EjectorLocation.TipHeadYOffset;
                    this.TipEjectYAdjust = instrumentConstantsTO.EjectorLocation.TipEjectYAdjust;
                    this.TipEjectXOffset = instrumentConstantsTO.EjectorLocation.TipEjectXOffset;
                    this.TipHeadXOffset = instrumentConstantsTO.EjectorLocation.TipHeadXOffset;
                    this.TipEjectXAdjust = instrumentConstantsTO.EjectorLocation.TipEjectXAdjust;
                    this.TipEjectZOffset = instrumentConstantsTO.EjectorLocation.TipEjectZOffset;

                    this.LowStepSpeedForEjectorCal = instrumentConstantsTO.EjectorLocation.LowStepSpeedForEjectorCal;
                    this.LowPowerForEjectorCal = instrumentConstantsTO.EjectorLocation.LowPowerForEjectorCal;
                    this.StepsForMotorTurn = instrumentConstantsTO.EjectorLocation.StepsForMotorTurn;
                    this.RelStartPosForEjectorCal = instrumentConstantsTO.EjectorLocation.RelStartPosForEjectorCal;
                    this.XDistanceOutOfEjectorSlot = instrumentConstantsTO.EjectorLocation.XDistanceOutOfEjectorSlot;

                    this.EjectorLocationDefaultX = instrumentConstantsTO.EjectorLocation.DefaultX;
                    this.EjectorLocationDefaultY = instrumentConstantsTO.EjectorLocation.DefaultY;
                    this.EjectorLocationDefaultZ = instrumentConstantsTO.EjectorLocation.DefaultZ;

                    //height calibration
                    this.HeightCalibrationZNormalOffset = instrumentConstantsTO.HeightCalibrationZ.NormalOffset;
                    this.HeightCalibrationZNormalTolerance = instrumentConstantsTO.HeightCalibrationZ.NormalTolerance;
                    this.HeightCalibrationZOptimalOffset = instrumentConstantsTO.HeightCalibrationZ.OptimalOffset;
                    this.HeightCalibrationZOptimalTolerance = instrumentConstantsTO.HeightCalibrationZ.OptimalTolerance;
                    this.HeightCalibrationZUpperLimitOffset = instrumentConstantsTO.HeightCalibrationZ.UpperLimitOffset;
                    this.HeightCalibrationZApproachDistance = instrumentConstantsTO.HeightCalibrationZ.ApproachDistance;
                    this.HeightCalibrationZProbeDistanceOffset = instrumentConstantsTO.HeightCalibrationZ.ProbeDistanceOffset;
                    this.HeightCalibrationZProbeStepSpeed = instrumentConstantsTO.HeightCalibrationZ.ProbeStepSpeed;
                    this.HeightCalibrationZProbePower = instrumentConstantsTO.HeightCalibrationZ.ProbePower;
                    this.HeightCalibrationNumberOfPosition = instrumentConstantsTO.HeightCalibrationNumberOfPosition;

                    // The extend-Z timing and power values are copied field by field from the
                    // ExtendZ section.
                    this.ExtendZDelayRamp = instrumentConstantsTO.ExtendZ.DelayRamp;
                    this.ExtendZHoldPower = instrumentConstantsTO.ExtendZ.HoldPower;
                    this.ExtendZMaxDelay = instrumentConstantsTO.ExtendZ.MaxDelay;
                    this.ExtendZMinDelay = instrumentConstantsTO.ExtendZ.MinDelay;
                    this.ExtendZMovePower = instrumentConstantsTO.ExtendZ.MovePower;

                    this.TipOffsetCalibrationWorktableOffset = instrumentConstantsTO.TipOffsetCalibrationWorktableOffset;
                    this.RepetitionForTipOffset = instrumentConstantsTO.RepetitionForTipOffset;

                    // Only the Socket part of the DefaultCalibrationOffset element is kept.
                    // RetrieveDefaultCalibrationOffset reads from it.
                    this.DefaultCalibrationOffset = instrumentConstantsTO.DefaultCalibrationOffset.Socket;
                    // The following nested sections are stored as the deserialized objects
                    // themselves, not copied field by field. Changes made through these properties
                    // alter the shared instance.
                    this.Vacuum = instrumentConstantsTO.Vacuum;

                    this.NumberOfPipettingChannels = instrumentConstantsTO.NumberOfPipettingChannels;
                    this.TroughYOffset = instrumentConstantsTO.TroughYOffset;

                    this.WasteBottleCapacity = instrumentConstantsTO.WasteBottleCapacity;

                    this.OpenSystemTest = instrumentConstantsTO.OpenSystemTest;
                    this.PlateDetectionTest = instrumentConstantsTO.PlateDetectionTest;
                    this.InhibitA1 = instrumentConstantsTO.InhibitA1;
                    this.WorkTableSleepPositionX = instrumentConstantsTO.WorkTable.SleepPositionX;
                    this.WorkTableSleepPositionY = instrumentConstantsTO.WorkTable.SleepPositionY;

                    this.UVLamp = instrumentConstantsTO.UVLamp;
                    // AddRange appends to the existing list, so these test lists keep any entries
                    // already present. The guard in Initialize keeps them from being appended
                    // twice by this method.
                    this.VacuumTestList.AddRange(instrumentConstantsTO.VacuumTest);
                    this.RandomTest = instrumentConstantsTO.RandomTest;
                    this.LossOfStepTestMovementsPerIterations = instrumentConstantsTO.LossOfStepTestMovementsPerIterations;
                    // The rectangular test positions are appended in file order. Callers that step
                    // through the list see them in that order.
                    this.RectangularTestPositionsList.AddRange(instrumentConstantsTO.RectangularTestPositions);
                    this.TinyStepsTestPosition = instrumentConstantsTO.TinyStepsTestPosition;

                    this.SynPZMinVol = instrumentConstantsTO.SynPZMinVol;
                    this.SynPZMinMM = instrumentConstantsTO.SynPZMinMM;
                    this.EjectAboveWellOffset = instrumentConstantsTO.EjectAboveWellOffset;
                    this.Troubleshooter = instrumentConstantsTO.Troubleshooter;
                    this.Simulation = instrumentConstantsTO.Simulation;
                }

                // The flag is set only after every value has been copied. If deserialization or
                // any copy throws, it stays false, but the dictionaries filled before the
                // exception keep their entries.
                this.isInitialized = true;
            }
        }

        /// <summary>
        /// This picks the constants file by instrument type. The signature is checked on the same
        /// app-settings path that is then opened, so only a file that passed VerifySignature is
        /// read.
        /// </summary>
        private void GetSerializerAndReaderObject(out XmlSerializer serializer, out StreamReader reader)
        {
            // The signer service is registered here, just before it is resolved below. That
            // resolution depends on this registration having run first.
            this._container.RegisterType<ITalritroSignerService, TalritroSignerService>();
            serializer = new XmlSerializer(typeof(InstrumentConstantsTO));
            // The reader stays null unless the instrument type matches one of the two branches and
            // the signature check succeeds.
            reader = null;

            // This is the Talritro variant, read from the "RobotConstants.xml" app setting.
            if (ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IMonitoringManager>().Instrument.InstrumentType == DraviTec.Common.Infrastructure.InstrumentType.Talritro)
            {
                if (this._container.Resolve<ITalritroSignerService>().VerifySignature(ConfigurationManager.AppSettings["RobotConstants.xml"]))
                {
                    reader = new StreamReader(ConfigurationManager.AppSettings["RobotConstants.xml"]);
                }
                else
                {
                    // A failed signature check is logged as a hardware error with the
                    // tampered-file message, and the file is not opened.
                    this._monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.HardwareError, new RalsatraMessage(MessageKeys.ConfigFileTampered_msg));
                }
            }
            else if (ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IMonitoringManager>().Instrument.InstrumentType == DraviTec.Common.Infrastructure.InstrumentType.Qiaxcel)
            {
                if (this._container.Resolve<ITalritroSignerService>().VerifySignature(ConfigurationManager.AppSettings["RobotConstantsQiaxcel.xml"]))
                {
                    reader = new StreamReader(ConfigurationManager.AppSettings["RobotConstantsQiaxcel.xml"]);
                }
                else
                {
                    // This branch logs the same tampered-file message as the Talritro branch.
                    this._monitoringManager.Log(RalsatraLogLevel.Error, CoreEngineLogCategory.HardwareError, new RalsatraMessage(MessageKeys.ConfigFileTampered_msg));
                }
            }
        }

        /// <summary>
        /// Initializes the speed fast.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedFast(InstrumentConstantsTO instrumentConstantsTO)
        {   
            // Each SystemSpeed is built fresh from the six profile fields of one axis, so entries
            // in this table do not share instances with the transfer object.
            SystemSpeed speedFastX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedFast.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedFast.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedFast.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedFast.XAxis.InertiaTime
            };
            SystemSpeed speedFastY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedFast.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedFast.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedFast.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedFast.YAxis.InertiaTime
            };
            SystemSpeed speedFastZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedFast.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedFast.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedFast.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedFast.ZAxis.InertiaTime
            };
            SystemSpeed speedFastP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedFast.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedFast.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedFast.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedFast.PAxis.InertiaTime
            };

            // The keys are added in X, Y, Z, P order. The method is public but not idempotent: a
            // second call throws on the first Add.
            this.SpeedFast.Add(Axis.XAxis, speedFastX);
            this.SpeedFast.Add(Axis.YAxis, speedFastY);
            this.SpeedFast.Add(Axis.ZAxis, speedFastZ);
            this.SpeedFast.Add(Axis.PAxis, speedFastP);
        }

        /// <summary>
        /// Initializes the speed slow.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedSlow(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedSlowX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.XAxis.InertiaTime
            };
            SystemSpeed speedSlowY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.YAxis.InertiaTime
            };
            SystemSpeed speedSlowZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.ZAxis.InertiaTime
            };
            SystemSpeed speedSlowP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.PAxis.InertiaTime
            };

            // The slow profile is stored under all four axes, like the other speed tables.
            this.SpeedSlow.Add(Axis.XAxis, speedSlowX);
            this.SpeedSlow.Add(Axis.YAxis, speedSlowY);
            this.SpeedSlow.Add(Axis.ZAxis, speedSlowZ);
            this.SpeedSlow.Add(Axis.PAxis, speedSlowP);
        }

        /// <summary>
        /// Initializes the speed very slow.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedVerySlow(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedVerySlowX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVerySlow.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVerySlow.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVerySlow.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVerySlow.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVerySlow.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVerySlow.XAxis.InertiaTime
            };
            SystemSpeed speedVerySlowY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVerySlow.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVerySlow.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVerySlow.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVerySlow.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVerySlow.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVerySlow.YAxis.InertiaTime
            };
            SystemSpeed speedVerySlowZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVerySlow.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVerySlow.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVerySlow.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVerySlow.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVerySlow.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVerySlow.ZAxis.InertiaTime
            };
            SystemSpeed speedVerySlowP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVerySlow.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVerySlow.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVerySlow.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVerySlow.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVerySlow.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVerySlow.PAxis.InertiaTime
            };

            // The very-slow profile is used for touch-plate approaches, per the field comment. All
            // four fields are read from SpeedVerySlow.
            this.SpeedVerySlow.Add(Axis.XAxis, speedVerySlowX);
            this.SpeedVerySlow.Add(Axis.YAxis, speedVerySlowY);
            this.SpeedVerySlow.Add(Axis.ZAxis, speedVerySlowZ);
            this.SpeedVerySlow.Add(Axis.PAxis, speedVerySlowP);
        }

        /// <summary>
        /// Initializes the speed tip pickup.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedTipPickup(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedTipPickupX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedTipPickup.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedTipPickup.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedTipPickup.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedTipPickup.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedTipPickup.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedTipPickup.XAxis.InertiaTime
            };
            SystemSpeed speedTipPickupY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedTipPickup.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedTipPickup.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedTipPickup.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedTipPickup.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedTipPickup.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedTipPickup.YAxis.InertiaTime
            };
            SystemSpeed speedTipPickupZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedTipPickup.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedTipPickup.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedTipPickup.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedTipPickup.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedTipPickup.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedTipPickup.ZAxis.InertiaTime
            };
            SystemSpeed speedTipPickupP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedTipPickup.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedTipPickup.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedTipPickup.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedTipPickup.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedTipPickup.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedTipPickup.PAxis.InertiaTime
            };

            // The tip-pickup speed table is filled for all four axes from SpeedTipPickup.
            this.SpeedTipPickup.Add(Axis.XAxis, speedTipPickupX);
            this.SpeedTipPickup.Add(Axis.YAxis, speedTipPickupY);
            this.SpeedTipPickup.Add(Axis.ZAxis, speedTipPickupZ);
            this.SpeedTipPickup.Add(Axis.PAxis, speedTipPickupP);
        }

        /// <summary>
        /// Initializes the speed home.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedHome(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedHomeX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedHome.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedHome.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedHome.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedHome.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedHome.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedHome.XAxis.InertiaTime
            };
            SystemSpeed speedHomeY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedHome.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedHome.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedHome.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedHome.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedHome.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedHome.YAxis.InertiaTime
            };
            SystemSpeed speedHomeZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedHome.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedHome.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedHome.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedHome.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedHome.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedHome.ZAxis.InertiaTime
            };
            SystemSpeed speedHomeP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedHome.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedHome.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedHome.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedHome.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedHome.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedHome.PAxis.InertiaTime
            };

            // The home speed table is separate from the byte-valued homeSpeed dictionary. Both are
            // keyed by Axis.
            this.SpeedHome.Add(Axis.XAxis, speedHomeX);
            this.SpeedHome.Add(Axis.YAxis, speedHomeY);
            this.SpeedHome.Add(Axis.ZAxis, speedHomeZ);
            this.SpeedHome.Add(Axis.PAxis, speedHomeP);
        }

        /// <summary>
        /// Initializes the speed anti drip.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedAntiDrip(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedAntiDripX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedAntiDrip.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedAntiDrip.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedAntiDrip.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedAntiDrip.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedAntiDrip.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedAntiDrip.XAxis.InertiaTime
            };
            SystemSpeed speedAntiDripY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedAntiDrip.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedAntiDrip.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedAntiDrip.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedAntiDrip.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedAntiDrip.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedAntiDrip.YAxis.InertiaTime
            };
            SystemSpeed speedAntiDripZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedAntiDrip.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedAntiDrip.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedAntiDrip.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedAntiDrip.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedAntiDrip.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedAntiDrip.ZAxis.InertiaTime
            };
            SystemSpeed speedAntiDripP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedAntiDrip.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedAntiDrip.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedAntiDrip.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedAntiDrip.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedAntiDrip.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedAntiDrip.PAxis.InertiaTime
            };

            // The anti-drip speed table is filled last in Initialize, after the sample speeds.
            this.SpeedAntiDrip.Add(Axis.XAxis, speedAntiDripX);
            this.SpeedAntiDrip.Add(Axis.YAxis, speedAntiDripY);
            this.SpeedAntiDrip.Add(Axis.ZAxis, speedAntiDripZ);
            this.SpeedAntiDrip.Add(Axis.PAxis, speedAntiDripP);
        }

        /// <summary>
        /// Initializes the speed well hop.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedWellHop(InstrumentConstantsTO instrumentConstantsTO)
        {
            // The well-hop X, Y and Z profiles are built from the SpeedSlow section of the file,
            // not from a section of their own.
            SystemSpeed speedWellHopX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.XAxis.InertiaTime
            };
            SystemSpeed speedWellHopY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.YAxis.InertiaTime
            };
            SystemSpeed speedWellHopZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSlow.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSlow.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.ZAxis.InertiaTime
            };
            SystemSpeed speedWellHopP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedFast.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSlow.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSlow.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSlow.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSlow.PAxis.InertiaTime
            };

            // SpeedWellHop holds separate SystemSpeed objects. Changing one does not affect the
            // matching SpeedSlow entry.
            this.SpeedWellHop.Add(Axis.XAxis, speedWellHopX);
            this.SpeedWellHop.Add(Axis.YAxis, speedWellHopY);
            this.SpeedWellHop.Add(Axis.ZAxis, speedWellHopZ);
            this.SpeedWellHop.Add(Axis.PAxis, speedWellHopP);
        }

        /// <summary>
        /// Initializes the speed sample.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedSample(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedSampleX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSample.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSample.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSample.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSample.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSample.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSample.XAxis.InertiaTime
            };
            SystemSpeed speedSampleY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSample.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSample.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSample.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSample.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSample.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSample.YAxis.InertiaTime
            };
            SystemSpeed speedSampleZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSample.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSample.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSample.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSample.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSample.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSample.ZAxis.InertiaTime
            };
            SystemSpeed speedSampleP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedSample.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedSample.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedSample.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedSample.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedSample.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedSample.PAxis.InertiaTime
            };

            // The sample-probe speeds are read from the SpeedSample section for all four axes.
            this.SpeedSample.Add(Axis.XAxis, speedSampleX);
            this.SpeedSample.Add(Axis.YAxis, speedSampleY);
            this.SpeedSample.Add(Axis.ZAxis, speedSampleZ);
            this.SpeedSample.Add(Axis.PAxis, speedSampleP);
        }

        /// <summary>
        /// Initializes the speed carriage shake.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedCarriageShake(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedCarriageShakeX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedCarriageShake.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedCarriageShake.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedCarriageShake.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedCarriageShake.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedCarriageShake.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedCarriageShake.XAxis.InertiaTime
            };
            SystemSpeed speedCarriageShakeY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedCarriageShake.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedCarriageShake.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedCarriageShake.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedCarriageShake.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedCarriageShake.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedCarriageShake.YAxis.InertiaTime
            };
            SystemSpeed speedCarriageShakeZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedCarriageShake.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedCarriageShake.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedCarriageShake.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedCarriageShake.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedCarriageShake.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedCarriageShake.ZAxis.InertiaTime
            };
            SystemSpeed speedCarriageShakeP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedCarriageShake.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedCarriageShake.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedCarriageShake.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedCarriageShake.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedCarriageShake.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedCarriageShake.PAxis.InertiaTime
            };

            // The carriage-shake speeds come from the SpeedCarriageShake section for all four
            // axes.
            this.SpeedCarriageShake.Add(Axis.XAxis, speedCarriageShakeX);
            this.SpeedCarriageShake.Add(Axis.YAxis, speedCarriageShakeY);
            this.SpeedCarriageShake.Add(Axis.ZAxis, speedCarriageShakeZ);
            this.SpeedCarriageShake.Add(Axis.PAxis, speedCarriageShakeP);
        }

        /// <summary>
        /// Initializes the speed vacuum carriage.
        /// </summary>
        /// <param name="instrumentConstantsTO">The instrument constantsTO.</param>
        public void InitializeSpeedVacuumCarriage(InstrumentConstantsTO instrumentConstantsTO)
        {
            SystemSpeed speedVacuumCarriageX = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVacuumCarriage.XAxis.InertiaTime
            };
            SystemSpeed speedVacuumCarriageY = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVacuumCarriage.YAxis.InertiaTime
            };
            SystemSpeed speedVacuumCarriageZ = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVacuumCarriage.ZAxis.InertiaTime
            };
            SystemSpeed speedVacuumCarriageP = new SystemSpeed
            {
                MinStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.MinStepPeriod,
                MaxStepPeriod = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.MaxStepPeriod,
                SpeedFactor = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.SpeedFactor,
                DelayRamp = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.DelayRamp,
                MovePower = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.MovePower,
                InertiaTime = instrumentConstantsTO.SpeedVacuumCarriage.PAxis.InertiaTime
            };

            // The vacuum-carriage speeds come from the SpeedVacuumCarriage section for all four
            // axes.
            this.SpeedVacuumCarriage.Add(Axis.XAxis, speedVacuumCarriageX);
            this.SpeedVacuumCarriage.Add(Axis.YAxis, speedVacuumCarriageY);
            this.SpeedVacuumCarriage.Add(Axis.ZAxis, speedVacuumCarriageZ);
            this.SpeedVacuumCarriage.Add(Axis.PAxis, speedVacuumCarriageP);
        }

        /// <summary>
        /// Retrieves the default calibration offset.
        /// </summary>
        /// <param name="socketName">Name of the socket.</param>
        /// <returns> Socket Returns the socket offset.</returns>
        public Socket RetrieveDefaultCalibrationOffset(string socketName)
        {
            // This starts as a new Socket, so a name that matches no case returns a
            // default-constructed Socket rather than null.
            Socket socketOffset = new Socket();
            // The match is exact and case-sensitive: "a1" or " A1" falls through to the default
            // case. A null socketName also falls through, because switching on a null string does
            // not throw.
            switch (socketName)
            {
                case "A1":
                    // This reads DefaultCalibrationOffset, which is set only by Initialize. Before
                    // that, any matching name hits a null reference here.
                    socketOffset = DefaultCalibrationOffset.A1;
                    break;
                case "A2":
                    socketOffset = DefaultCalibrationOffset.A2;
                    break;
                case "B1":
                    socketOffset = DefaultCalibrationOffset.B1;
                    break;
                case "B2":
                    socketOffset = DefaultCalibrationOffset.B2;
                    break;
                case "C1":
                    socketOffset = DefaultCalibrationOffset.C1;
                    break;
                case "C2":
                    socketOffset = DefaultCalibrationOffset.C2;
                    break;
                case "M1":
                    socketOffset = DefaultCalibrationOffset.M1;
                    break;
                case "R1":
                    socketOffset = DefaultCalibrationOffset.R1;
                    break;
                // An unknown socket name is not reported. The caller gets the fresh Socket created
                // above.
                default:
                    break;
            }
            // For matched names, the stored Socket instance itself is returned, so changes made by
            // the caller affect later lookups.
            return socketOffset;
        }
    }
}
