/*
 * Defines the object graph the robot constants XML is deserialized into. InstrumentConstantsTO is
 * the root, and each property whose type is one of the classes here (WorkTable, TipPickup,
 * LevelSense, Vacuum and the per-axis holders) becomes a nested element with its own children. The
 * XmlSerializer matches elements to properties by name, since no attribute renames them, and
 * builds every class through its implicit parameterless constructor. Elements absent from the file
 * leave numbers at zero, object sections at null and the two preset lists empty. Values are parsed
 * in XML's culture-independent form, so a double uses a point as its decimal separator whatever
 * the machine's locale.
 */
using System.Collections.Generic;

namespace DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO
{
    /// <summary>
    /// Root of the robot constants XML that RobotConstants.Initialize reads with the XmlSerializer.
    /// Each property is one element of the file; the nested sections are the classes below and
    /// beside this file.
    /// </summary>
    public class InstrumentConstantsTO
    {
        /// <summary>
        /// Element names are exactly the property names. Renaming a property here makes the
        /// serializer skip the matching element of existing files, which by default raises no
        /// error, and the property keeps its default value.
        /// </summary>
        public int ComPortsWatchTimeoutInMilliseconds { get; set; }
        public double PauseIntervalInMilliseconds { get; set; }

        /// <summary>
        /// Each AxisBytes section holds four byte children, XAxis to PAxis. A value outside 0 to
        /// 255 makes deserialization throw rather than wrap around, and an axis left out of the
        /// section stays 0.
        /// </summary>
        public AxisBytes HomePower { get; set; }
        public AxisBytes HoldPower { get; set; }
        public AxisBytes RecoveryDelay { get; set; }
        public AxisBytes DefaultSpeedFactor { get; set; }
        public AxisBytes HomeSpeed { get; set; }
        /// <summary>
        /// MaxAllowedStepLoss uses AxisDoubles rather than AxisBytes, so its per-axis values may be
        /// fractional and are not limited to the range of a byte.
        /// </summary>
        public AxisDoubles MaxAllowedStepLoss { get; set; }

        public WorkTable WorkTable { get; set; }

        /// <summary>
        /// The slow home speed of X is a single byte rather than an AxisBytes section, so it is a
        /// plain element with a number as its text.
        /// </summary>
        public byte SlowHomeSpeedX { get; set; }
        public double SlowHomePositionX { get; set; }

        public int SpeedPULPerSecondFastest { get; set; }
        public int SpeedPULPerSecondSlowest { get; set; }
        public byte SpeedPSSMaxFastest { get; set; }
        public byte SpeedPSSMinFastest { get; set; }
        public byte SpeedPSSMaxSlowest { get; set; }
        public byte SpeedPSSMinSlowest { get; set; }
        public byte HeadPAxisSpeedFactor { get; set; }

        public int LidCheckIntervalMS { get; set; }

        public TipPickup TipPickup { get; set; }

        public double TipDescentXOffset { get; set; }
        public int TipDisposalHomeTries { get; set; }
        public double DripFlushVolume { get; set; }
        public double DripInhaleVolume { get; set; }
        public double WellHopHeightAboveTube { get; set; }
        public double MinimumMEVolume { get; set; }
        public double TakeAirHeightPercentage { get; set; }
        public double DispenseLiquidHeightPercentage { get; set; }
        /// <summary>
        /// MsTimeToLogAfterTrigger is the only long in the root, so it is read as a 64-bit integer;
        /// a value beyond the int range fits here but would not fit the int properties.
        /// </summary>
        public long MsTimeToLogAfterTrigger { get; set; }
        public double MaxXMovementWithZDown { get; set; }
        public double MaxYMovementWithZDown { get; set; }

        public LevelSense LevelSense { get; set; }

        public Speed SpeedFast { get; set; }
        public Speed SpeedSlow { get; set; }
        public Speed SpeedVerySlow { get; set; }
        public Speed SpeedTipPickup { get; set; }
        public Speed SpeedHome { get; set; }
        public Speed SpeedCarriageShake { get; set; }
        public Speed SpeedVacuumCarriage { get; set; }
        public Speed SpeedSample { get; set; }
        public Speed SpeedAntiDrip { get; set; }

        public EjectorLocation EjectorLocation { get; set; }
        public HeightCalibrationZ HeightCalibrationZ { get; set; }
        public int HeightCalibrationNumberOfPosition { get; set; }
        public ExtendZ ExtendZ { get; set; }

        public double TipOffsetCalibrationWorktableOffset { get; set; }
        public int RepetitionForTipOffset { get; set; }

        public DefaultCalibrationOffset DefaultCalibrationOffset { get; set; }
        public Vacuum Vacuum { get; set; }

        public int NumberOfPipettingChannels { get; set; }
        public double TroughYOffset { get; set; }
        public double WasteBottleCapacity { get; set; }

        public OpenSystemTest OpenSystemTest { get; set; }
        public PlateDetectionTest PlateDetectionTest { get; set; }
        public InhibitA1 InhibitA1 { get; set; }
        public UVLamp UVLamp { get; set; }

        /// <summary>
        /// Starts empty, so a file without vacuum tests adds none.
        /// </summary>
        public List<Test> VacuumTest { get; set; } = new List<Test>();
        public RandomTest RandomTest { get; set; }
        public int LossOfStepTestMovementsPerIterations { get; set; }
        /// <summary>
        /// Like VacuumTest, this list starts empty. Each item is read from a child element named
        /// after its type, RectangularTestPosition, inside the RectangularTestPositions element.
        /// </summary>
        public List<RectangularTestPosition> RectangularTestPositions { get; set; } = new List<RectangularTestPosition>();
        public TinyStepsTestPosition TinyStepsTestPosition { get; set; }

        public double SynPZMinVol { get; set; }
        public double SynPZMinMM { get; set; }
        public double EjectAboveWellOffset { get; set; }
        public Troubleshooter Troubleshooter { get; set; }
        public Simulation Simulation { get; set; }
    }

    /// <summary>
    /// One byte per motor axis (powers, delays, speed factors).
    /// </summary>
    public class AxisBytes
    {
        public byte XAxis { get; set; }
        public byte YAxis { get; set; }
        public byte ZAxis { get; set; }
        public byte PAxis { get; set; }
    }

    /// <summary>
    /// One double per motor axis (sizes, steps per millimetre, step losses).
    /// </summary>
    public class AxisDoubles
    {
        public double XAxis { get; set; }
        public double YAxis { get; set; }
        public double ZAxis { get; set; }
        public double PAxis { get; set; }
    }

    /// <summary>
    /// Step mode per axis: 0 is constant, any other value variable.
    /// </summary>
    public class StepModes
    {
        public int XAxis { get; set; }
        public int YAxis { get; set; }
        public int ZAxis { get; set; }
        public int PAxis { get; set; }
    }

    /// <summary>
    /// Geometry of the worktable, nested under the WorkTable element. Size and StepsPerMM are
    /// AxisDoubles sections with one value per axis, while SizeP is a separate integer element
    /// beside them.
    /// </summary>
    public class WorkTable
    {
        public AxisDoubles Size { get; set; }
        public int SizeP { get; set; }
        public AxisDoubles StepsPerMM { get; set; }
        public StepModes StepModes { get; set; }
        public double SafePositionX { get; set; }
        public double SafePositionY { get; set; }
        public double StepsPerULForPAxis { get; set; }
        public int PseudoOriginP { get; set; }
        public double SleepPositionX { get; set; }
        public double SleepPositionY { get; set; }
    }

    public class TipPickup
    {
        public double Height { get; set; }
        public double ParkingOffset { get; set; }
        public byte ThreeStageDelayHoldPower { get; set; }
        public byte ThreeStageDelayRamp { get; set; }
        public byte ThreeStageMaxDelay { get; set; }
        public byte ThreeStageMinDelay { get; set; }
        public byte ThreeStageMovePower { get; set; }
        public double AllowableOvershootFactor { get; set; }
        public double AllowableStallFactor { get; set; }
        public double FlushVolume { get; set; }
        public int PauseInMS { get; set; }
        public byte Power { get; set; }
        public double TipRackDripsClearanceInMM { get; set; }
        public double TipStripperRackClearanceInMM { get; set; }
        public int LossOfStepsTolerance { get; set; }
    }

    /// <summary>
    /// The aspiration and dispense level-sense subsections have the same fields.
    /// </summary>
    public class LevelSense
    {
        public Aspiration Aspiration { get; set; }
        public Dispense Dispense { get; set; }
    }

    public class Aspiration : Dispense
    {
    }

    /// <summary>
    /// Movement profile of one axis; Speed holds one per axis.
    /// </summary>
    public class AxisSpeedProfile
    {
        /// <summary>
        /// All six values are integers, so a fractional number in the file, such as 1.5, fails to
        /// parse and stops the whole deserialization.
        /// </summary>
        public int MinStepPeriod { get; set; }
        public int MaxStepPeriod { get; set; }
        public int SpeedFactor { get; set; }
        public int DelayRamp { get; set; }
        public int MovePower { get; set; }
        public int InertiaTime { get; set; }
    }

    /// <summary>
    /// XAxis, YAxis, ZAxis and PAxis add nothing to AxisSpeedProfile. A property added to the base
    /// class is therefore read from the element of each of the four.
    /// </summary>
    public class XAxis : AxisSpeedProfile
    {
    }

    public class YAxis : AxisSpeedProfile
    {
    }

    public class ZAxis : AxisSpeedProfile
    {
    }

    public class PAxis : AxisSpeedProfile
    {
    }

    /// <summary>
    /// The default calibration offsets of the worktable sockets.
    /// </summary>
    public class SocketName
    {
        public Socket A1 { get; set; }
        public Socket A2 { get; set; }
        public Socket B1 { get; set; }
        public Socket B2 { get; set; }
        public Socket C1 { get; set; }
        public Socket C2 { get; set; }
        public Socket M1 { get; set; }
        public Socket R1 { get; set; }
    }

    /// <summary>
    /// Offset of one socket in millimetres.
    /// </summary>
    public class Socket
    {
        public double XAxis { get; set; }
        public double YAxis { get; set; }
    }

    /// <summary>
    /// The vacuum section mixes int and double elements. The int properties reject fractional text,
    /// while the double ones accept it, so changing a property's type changes which file values are
    /// valid.
    /// </summary>
    public class Vacuum
    {
        public int AdditionalReleasePause { get; set; }
        public double DisengageMagnetsOffsetX { get; set; }
        public int DripsShakeIterations { get; set; }
        public double DripsShakeOffsetX { get; set; }
        public double DripsShakeOffsetZ { get; set; }
        public double DripsTouchOffsetX { get; set; }
        public double DripsTouchOffsetZ { get; set; }
        public int DripsTouchPause { get; set; }
        public int MovePower { get; set; }
        public double ReleaseTimeout { get; set; }
        public double RiseHeightOffset { get; set; }
        public double SealingDetectionPressure { get; set; }
        public double SealingSetPressure { get; set; }
        public double SealingTolerance { get; set; }
        public double SealingVacuumTimeout { get; set; }
        public double SocketHeightFloor { get; set; }
        public double SocketOffsetX { get; set; }
        public double SocketOffsetY { get; set; }
        public int StableTestCheckInterval { get; set; }
        public int StableTestStartDelay { get; set; }
        public int StateReadAttempts { get; set; }
        public int TimeoutMinutes { get; set; }
        public double ToleranceFactor { get; set; }
        public int WaitBeforeFirstCheckPause { get; set; }
        public int WaitPause { get; set; }
    }

    /// <summary>
    /// The test sections are carried through RobotConstants as the file gives them; no caller
    /// reads a field of them.
    /// </summary>
    public class OpenSystemTest
    {
    }

    /// <summary>
    /// Like OpenSystemTest, this class declares no members. The XmlSerializer skips whatever child
    /// elements the section has and creates an empty object only when the element is present.
    /// </summary>
    public class PlateDetectionTest
    {
    }

    public class UVLamp
    {
    }

    /// <summary>
    /// Test is the item type of VacuumTest, and each Test element found adds one empty instance to
    /// that list.
    /// </summary>
    public class Test
    {
    }

    public class RandomTest
    {
    }

    public class RectangularTestPosition
    {
    }

    public class TinyStepsTestPosition
    {
    }

    public class Troubleshooter
    {
    }

    /// <summary>
    /// Simulation, the last section of the root, is also memberless. It is null when the file has
    /// no Simulation element and an empty object when it has one.
    /// </summary>
    public class Simulation
    {
    }
}
