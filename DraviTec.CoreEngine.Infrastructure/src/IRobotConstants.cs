/*
 * Declares the robot's tuning constants. Scalar settings have getters and setters, while the
 * per-axis tables and the lists have getters only, so through this interface callers can change
 * their entries but cannot replace an instance. Ten InitializeSpeed methods each take an
 * InstrumentConstantsTO and pair by name with the ten Speed tables, which have no setter of their
 * own. InputOutputPortC gives the bit masks for reading one input port byte.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

namespace DraviTec.CoreEngine.Infrastructure
{
    public interface IRobotConstants
    {
        /// <summary>
        /// Each of the six AspirationLevelSense settings has a Dispense twin below with the same
        /// suffix and type, so aspiration and dispensing are tuned apart; changing one leaves the
        /// other as it is.
        /// </summary>
        int AspirationLevelSenseAttemptsMax { get; set; }
        int AspirationLevelSenseConsistencyTolerance { get; set; }
        bool AspirationLevelSenseResetAtTubeTop { get; set; }
        int AspirationLevelSenseResetAtTubeTopOffset { get; set; }
        bool AspirationLevelSenseResetFailIsFatal { get; set; }
        bool AspirationLevelSenseSuccessiveEqual { get; set; }
        /// <summary>
        /// Keyed by GlobalAxis, while the other per-axis tables use Axis. The same motor has a
        /// different number in each enum (X is 1 in GlobalAxis and 32 in Axis), so a key cast from
        /// one enum to the other does not find the matching entry.
        /// </summary>
        Dictionary<GlobalAxis, StepModeChoice> AxisStepMode { get; }
        InstrumentConstantTO.SocketName DefaultCalibrationOffset { get; set; }
        Dictionary<Axis, byte> DefaultSpeedFactor { get; }
        int DispenseLevelSenseAttemptsMax { get; set; }
        int DispenseLevelSenseConsistencyTolerance { get; set; }
        bool DispenseLevelSenseResetAtTubeTop { get; set; }
        int DispenseLevelSenseResetAtTubeTopOffset { get; set; }
        bool DispenseLevelSenseResetFailIsFatal { get; set; }
        bool DispenseLevelSenseSuccessiveEqual { get; set; }
        double DispenseLiquidHeightPercentage { get; set; }
        double DripFlushVolume { get; set; }
        double DripInhaleVolume { get; set; }
        double EjectorLocationDefaultX { get; set; }
        double EjectorLocationDefaultY { get; set; }
        double EjectorLocationDefaultZ { get; set; }
        double ExhaleDripAirHeightPercentage { get; set; }
        /// <summary>
        /// The five ExtendZ bytes have the same shape as the five TipPickup3 bytes further down:
        /// move power, hold power, minimum and maximum delay, and ramp, each held in 0 to 255.
        /// </summary>
        byte ExtendZDelayRamp { get; set; }
        byte ExtendZHoldPower { get; set; }
        byte ExtendZMaxDelay { get; set; }
        byte ExtendZMinDelay { get; set; }
        byte ExtendZMovePower { get; set; }
        /// <summary>
        /// The position count is an int, and so is HeightCalibrationZProbePower; every other
        /// HeightCalibration value is a double.
        /// </summary>
        int HeightCalibrationNumberOfPosition { get; set; }
        double HeightCalibrationZApproachDistance { get; set; }
        double HeightCalibrationZNormalOffset { get; set; }
        double HeightCalibrationZNormalTolerance { get; set; }
        double HeightCalibrationZOptimalOffset { get; set; }
        double HeightCalibrationZOptimalTolerance { get; set; }
        double HeightCalibrationZProbeDistanceOffset { get; set; }
        int HeightCalibrationZProbePower { get; set; }
        double HeightCalibrationZProbeStepSpeed { get; set; }
        double HeightCalibrationZUpperLimitOffset { get; set; }
        Dictionary<Axis, byte> HoldPower { get; }
        Dictionary<Axis, byte> HomePower { get; }
        /// <summary>
        /// Unlike the byte power tables around it, allowed step loss per axis is kept as a double.
        /// </summary>
        Dictionary<Axis, double> MaxAllowedStepLoss { get; }
        List<InstrumentConstantTO.Test> VacuumTestList { get; }
        Dictionary<Axis, byte> HomeSpeed { get; }
        InstrumentConstantTO.InhibitA1 InhibitA1 { get; set; }

        /// <summary>
        /// Method for initializing InstrumentConstants for an object
        /// </summary>
        void Initialize();

        /// <summary>
        /// Method for initializing space constants from instrument constants 
        /// </summary>
        void InitializeSpeedCarriageShake(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        /// <summary>
        /// Method for initializing vacuum carriage speed.
        /// </summary>
        /// <param name="instrumentConstantsTO"></param>
        void InitializeSpeedVacuumCarriage(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        /// <summary>
        /// Each InitializeSpeed method pairs by name with one Speed table, here SpeedFast, and
        /// reads from the given InstrumentConstantsTO. The tables are read-only properties, so
        /// these methods are how this interface fills them.
        /// </summary>
        void InitializeSpeedFast(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        void InitializeSpeedHome(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        void InitializeSpeedSlow(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        void InitializeSpeedTipPickup(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        void InitializeSpeedVerySlow(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        void InitializeSpeedWellHop(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);
        /// <summary>
        /// Method for initializing space constants from instrument constants 
        /// </summary>
        void InitializeSpeedSample(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);
        /// <summary>
        /// Method for initializing space constants from instrument constants
        /// </summary>
        /// <param name="instrumentConstantsTO"></param>
        void InitializeSpeedAntiDrip(InstrumentConstantTO.InstrumentConstantsTO instrumentConstantsTO);

        /// <summary>
        /// Held as an int in milliseconds, whereas PauseIntervalInMilliseconds further down is a
        /// double.
        /// </summary>
        int LidCheckIntervalMS { get; set; }
        bool LogEverySensorReading { get; set; }

        int LowPowerForEjectorCal { get; set; }
        int LowStepSpeedForEjectorCal { get; set; }
        double MaxXMovementWithZDown { get; set; }
        double MaxYMovementWithZDown { get; set; }
        double MinimumMEVolume { get; set; }
        /// <summary>
        /// Typed as a long, unlike the int millisecond settings, so it can hold spans past the int
        /// range.
        /// </summary>
        long MsTimeToLogAfterTrigger { get; set; }
        int NumberOfPipettingChannels { get; set; }
        InstrumentConstantTO.OpenSystemTest OpenSystemTest { get; set; }
        InstrumentConstantTO.PlateDetectionTest PlateDetectionTest { get; set; }
        int PseudoOriginP { get; set; }

        /// <summary>
        /// Per-axis delay stored as a byte, so each entry is limited to 0 to 255.
        /// </summary>
        Dictionary<Axis, byte> RecoveryDelay { get; }

        double RelStartPosForEjectorCal { get; set; }
        int RepetitionForTipOffset { get; set; }

        /// <summary>
        /// Takes the socket name as a plain string, while DefaultCalibrationOffset is typed as
        /// InstrumentConstantTO.SocketName.
        /// </summary>
        InstrumentConstantTO.Socket RetrieveDefaultCalibrationOffset(string socketName);

        double SafePositionX { get; set; }
        double SafePositionY { get; set; }
        double SlowHomePositionX { get; set; }
        byte SlowHomeSpeedX { get; set; }
        Dictionary<Axis, SystemSpeed> SpeedCarriageShake { get; }

        /// <summary>
        /// Gets or sets <c>SpeedList</c> value. Added for Fast mode speed.
        /// </summary>
        Dictionary<Axis, SystemSpeed> SpeedFast { get; }
        Dictionary<Axis, SystemSpeed> SpeedHome { get; }
        Dictionary<Axis, SystemSpeed> SpeedVacuumCarriage { get; }

        /// <summary>
        /// The four SpeedPSS bytes form two pairs, Max and Min, each with a Fastest and a Slowest
        /// end.
        /// </summary>
        byte SpeedPSSMaxFastest { get; set; }

        byte SpeedPSSMaxSlowest { get; set; }

        byte SpeedPSSMinFastest { get; set; }

        byte SpeedPSSMinSlowest { get; set; }

        // Used for P Movement Profile calcs
        int SpeedPULPerSecondFastest { get; set; }

        /// <summary>
        /// Paired with SpeedPULPerSecondFastest as the two ends used in the P movement profile
        /// calculations.
        /// </summary>
        int SpeedPULPerSecondSlowest { get; set; }

        /// <summary>
        /// A single factor for the head P axis, kept apart from the per-axis DefaultSpeedFactor
        /// table.
        /// </summary>
        byte HeadPAxisSpeedFactor { get; set; }

        Dictionary<Axis, SystemSpeed> SpeedSlow { get; }
        Dictionary<Axis, SystemSpeed> SpeedTipPickup { get; }
        Dictionary<Axis, SystemSpeed> SpeedVerySlow { get; }
        Dictionary<Axis, SystemSpeed> SpeedWellHop { get; }
        Dictionary<Axis, SystemSpeed> SpeedSample { get; }
        Dictionary<Axis, SystemSpeed> SpeedAntiDrip { get; }

        int StepsForMotorTurn { get; set; }
        double SynPZMinMM { get; set; }
        double SynPZMinVol { get; set; }
        double TakeAirHeightPercentage { get; set; }

        /// <summary>
        /// The tip eject offsets and adjustments mix types: TipEjectXOffset and TipEjectYAdjust are
        /// ints and hold no fractions, while TipEjectXAdjust and TipEjectYOffset are doubles.
        /// </summary>
        double TipDescentXOffset { get; set; }
        int TipDisposalHomeTries { get; set; }
        double TipEjectXAdjust { get; set; }
        int TipEjectXOffset { get; set; }
        int TipEjectYAdjust { get; set; }
        double TipEjectYOffset { get; set; }
        double TipEjectZOffset { get; set; }
        double TipHeadXOffset { get; set; }
        double TipHeadYOffset { get; set; }
        double TipOffsetCalibrationWorktableOffset { get; set; }
        double TipParkingHeight { get; set; }
        byte TipPickup3DelayHoldPower { get; set; }
        byte TipPickup3DelayRamp { get; set; }
        byte TipPickup3MaxDelay { get; set; }
        byte TipPickup3MinDelay { get; set; }
        byte TipPickup3MovePower { get; set; }
        double TipPickupAllowableOvershootFactor { get; set; }
        double TipPickupAllowableStallFactor { get; set; }
        double TipPickupFlushVolume { get; set; }
        double TipPickupHeight { get; set; }
        int TipPickupPauseInMS { get; set; }
        byte TipPickupPower { get; set; }

        double TipRackDripsClearanceInMM { get; set; }
        double TipStripperRackClearanceInMM { get; set; }
        int TipPickupLossOfStepsTolerance { get; set; }

        /// <summary>
        /// The six tip limits mix types too: TipXLimitForYLocation, TipZLimitForXLocation and
        /// TipZLimitForZLocation are ints, and the other three are doubles.
        /// </summary>
        double TipXLimitForXLocation { get; set; }
        int TipXLimitForYLocation { get; set; }
        double TipYLimitForYLocation { get; set; }
        int TipZLimitForXLocation { get; set; }
        double TipZLimitForYLocation { get; set; }
        int TipZLimitForZLocation { get; set; }
        double TroughYOffset { get; set; }
        InstrumentConstantTO.UVLamp UVLamp { get; set; }
        InstrumentConstantTO.Vacuum Vacuum { get; set; }
        double WasteBottleCapacity { get; set; }
        double WellHopHeightAboveTube { get; set; }
        /// <summary>
        /// Sizes of the axes in the Axis-keyed table are doubles; P has its own int values,
        /// WorkTableSizeP and WorkTableSizeP1.
        /// </summary>
        Dictionary<Axis, double> WorkTableSize { get; }
        int WorkTableSizeP { get; set; }
        int WorkTableSizeP1 { get; set; }
        double WorkTableSleepPositionX { get; set; }
        double WorkTableSleepPositionY { get; set; }
        /// <summary>
        /// Steps per millimetre for each axis; the P axis volume conversion is the separate scalar
        /// WorkTableStepsPerULForPAxis.
        /// </summary>
        Dictionary<Axis, double> WorkTableStepsPerMM { get; }
        double WorkTableStepsPerULForPAxis { get; set; }
        double XDistanceOutOfEjectorSlot { get; set; }

        List<InstrumentConstantTO.RectangularTestPosition> RectangularTestPositionsList { get; }
        InstrumentConstantTO.RandomTest RandomTest { get; set; }

        int LossOfStepTestMovementsPerIterations { get; set; }

        InstrumentConstantTO.TinyStepsTestPosition TinyStepsTestPosition { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed")]
        int ComPortsWatchTimeoutInMilliseconds { get; set; }
        double PauseIntervalInMilliseconds { get; set; }
        double EjectAboveWellOffset { get; set; }
        InstrumentConstantTO.Troubleshooter Troubleshooter { get; set; }
        InstrumentConstantTO.Simulation Simulation { get; set; }
    }

    /// <summary>
    /// InputOutputPort C enum.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Cannot be marked as FlagAttributes")]
    public enum InputOutputPortC
    {
        /// <summary>
        /// Each member is one bit of the port byte, so several can be set at once; for example,
        /// 0x09 means Slave1Present and IsLidOpen. Test one bit with (value &amp; mask) != 0. The
        /// enum is not marked Flags, so ToString on a combined value prints the number.
        /// </summary>
        Slave1Present = 0x01,
        Slave2Present = 0x02,
        Slave3Present = 0x04,
        IsLidOpen = 0x08,
        UVPresent = 0x10,
        HEPAPresent = 0x20,
        TipSense = 0x40,
        /// <summary>
        /// None is zero, so it matches only a byte with every bit clear and can never be found by a
        /// single-bit test.
        /// </summary>
        None = 0x00,
    }
}
