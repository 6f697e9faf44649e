/*
 * Declares the contract for driving the robot. It covers axis moves, homing and speeds, the
 * pipetting axis and the tip in use, and vacuum and carriage handling. It also switches the lid
 * check, HEPA filter and UV lamp, and watches COM and USB ports. Positions are keyed by device
 * Axis, while speed calls take GlobalAxis. DeviceMap, AxisMap and GlobalAxisMap translate between
 * these keys. Many readings come back through out parameters beside the return value, so callers
 * must supply variables for each. The tip, tip usage count, held liquid and current well are
 * shared state that callers can set directly.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using DraviTec.Common.Infrastructure;
using DraviTec.Common.ObjectModel.DataModel;
using DraviTec.Common.ObjectModel.DataTypes;
using DraviTec.Common.ObjectModel.Inventory;
using DraviTec.CoreEngine.ObjectModel.Worktable;
using Position = DraviTec.Common.ObjectModel.Worktable.Position;
using Tip = DraviTec.Common.ObjectModel.Worktable.Tip;

namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    public interface IRobotControlManager
    {
        /// <summary>
        /// Keyed by Axis, whereas SetAxisSpeed and GetSpeed take GlobalAxis. DeviceMap converts a
        /// GlobalAxis to the Axis needed to look up an entry here.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "ab: Need to have method for this.")]
        System.Collections.Generic.Dictionary<Axis, double> CurrentPositions { get; }

        System.Collections.Generic.Dictionary<Axis, AxisSpeed> CurrentSpeeds { get; }

        WellIdentifier CurrentWellIdentifier { get; set; }

        /// <summary>
        /// VolumeOfLiquidHeld and VolumeOfAirHeld are read-only through this interface, unlike
        /// CurrentLiquidHeld, which callers can set.
        /// </summary>
        QGVolume VolumeOfLiquidHeld { get; }

        QGVolume VolumeOfAirHeld { get; }

        int CurrentTipUsageCount { get; set; }

        Tip CurrentTip { get; set; }

        void InitializeRobot();

        void SilentInitializeRobot(string device);

        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Needed.")]
        Dictionary<AccessoryType, bool> GetConnectionStatusOfAllAccessories();

        [SuppressMessage(
            "Microsoft.Design",
            "CA1045:DoNotPassTypesByReference",
            Justification = "nk: To retrive the error number")]
        void SetAxisSpeed(GlobalAxis globalAxis, AxisSpeed speed);

        AxisSpeed GetSpeed(GlobalAxis globalAxis);

        /// <summary>
        /// Maps GlobalAxis to Axis. AxisMap is the reverse direction.
        /// </summary>
        System.Collections.Generic.Dictionary<GlobalAxis, Axis> DeviceMap { get; }

        double DoDetectBottomWithProbeDistance(double probeDistance);

        void ExtendZAxis(double extendTo);

        /// <summary>
        /// Returns a dictionary of exactly the type SetAxesSpeeds accepts, so its result can be
        /// passed straight to that method.
        /// </summary>
        System.Collections.Generic.Dictionary<GlobalAxis, AxisSpeed> ChangeToSlowSpeedsIfNeeded();

        void SetAxesSpeeds(System.Collections.Generic.Dictionary<GlobalAxis, AxisSpeed> speedDictionary);

        void GoPinchPosition(Position pinchPosition);

        List<string> FinishedLiquidMap { get; }

        DraviTec.Common.ObjectModel.Worktable.Liquid CurrentLiquidHeld { get; set; }

        bool CheckWasteBottleFull();

        /// <summary>
        /// Besides the bool result, maxPumpPower and minPumpPower are written as out values. Both
        /// must be supplied even when only the bool is needed.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrieve the modified value of the out parameters")]
        bool WaitForVacuum(double targetPressure, double tolerance, double timeout, out double maxPumpPower, out double minPumpPower);

        /// <summary>
        /// Reports seven separate readings through out parameters in addition to the bool return.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrieve the modified value of the out parameters")]
        bool GetVacuumStatus(out double setPressure, out double monitoredPressure, out double pumpPowerPercent, out bool pumpState, out bool valveState, out bool vacuumStatus, out bool bottleState);

        void MovePinchValveToPosition(PinchValvePosition targetPosition);

        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506:AvoidExcessiveClassCoupling",
            Justification = "rs:Needs solution to solve class coupling.")]
        double DetectLiquidLevel(LevelSensingOptions levelSensingSettings, WellIdentifier wellIdentifier, double levelSensorResetHeightAboveTube);

        double GetZLimit(WellIdentifier wellIdentifier);

        void VacuumRelease();

        Position2D Get2DPositionFromCarriagePosition(CarriagePosition carriagePosition);

        bool VacuumSeal(bool verifyVacuum);

        void RiseCarriage(bool shakeOffDrips, bool touchOffDrips, bool useBreakSeal);

        void BreakCarriageSeal();

        void ShakeOffCarriageDrips(Position2D basePosition);

        void TouchOffDrips();

        void DisengageMagnets();

        double MeasureAndLogLossOfSteps(Axis axis);

        /// <summary>
        /// The three MessageId values 7#, 8# and 9# are zero-based parameter indexes. They cover
        /// maxPumpPower, minPumpPower and averagePumpEffort, the only out parameters. startDelay
        /// and timeout are ints, while the other durations and tolerances are doubles.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "9#", Justification = "SJ: Required")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "8#", Justification = "SJ: Required")]
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#", Justification = "SJ: Required")]
        bool VacuumStableTest(double startPressure, double detectPressure, double detectTolerance, int startDelay, double stableTolerance, double stableDuration, int timeout, out double maxPumpPower, out double minPumpPower, out double averagePumpEffort);

        bool SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen);

        void SwitchHEPAFilter(bool toOn);

        void LidOpenCheck();

        /// <summary>
        /// Omitting the argument passes false. In C# that default is taken from the declaration the
        /// caller compiles against, here this interface, not from the implementing class.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "Technical need.")]
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "hepa",
            Justification = "Required in the way given.")]
        void StopLidCheck(bool hepaFilterTurnedOn = false);

        void ResetLastLidCheckTime();

        void DoSafeShutdown();

        /// <summary>
        /// Returns four separate bytes through out parameters rather than a single value.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrieve the modified value of portA, portB, portC and controlPort")]
        void GetPort(out byte portA, out byte portB, out byte portC, out byte controlPort);

        /// <summary>
        /// Besides the bool, reports the optical and machineState flags separately as out values.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrive the modified value of optical and machineState")]
        bool IsAxisAtHome(GlobalAxis globalAxis, out bool optical, out bool machineState);

        void EnableAxis(GlobalAxis axis, bool enableStatus);

        /// <summary>
        /// Keys use the TestResults GlobalAxis type, which is a different type from the GlobalAxis
        /// in the values despite the shared name.
        /// </summary>
        Dictionary<DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis, GlobalAxis> GlobalAxisMap { get; }

        /// <summary>
        /// The returned double comes with isValid as an out flag, so the position should be read
        /// together with that flag.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrive the modified value of isValid")]
        double GetPosition(Axis axis, out bool isValid);

        void SetAxisStepSpeed(Axis axis, double distancePerSecond);

        /// <summary>
        /// MessageId 3# is the fourth parameter, isValid, which accompanies the returned level.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            MessageId = "3#",
            Justification = "nk: To retrieve the modified value of isValid")]
        double DoLevelDetection(LevelSensingOptions levelSenseSettings, double levelSensorResetPos, double tubeBottom, out bool isValid);

        void MoveToLocationAndCheck(Position2D position, bool togglePAxis);

        bool MoveToLocationInTinySteps(Position2D startPosition, Position2D finalPosition);

        Dictionary<Axis, GlobalAxis> AxisMap { get; }

        /// <summary>
        /// Moves the pipetting axis by a QGVolume. MovePAxisToPosition takes steps as a double, and
        /// MovePAxisRelativeToUnjam takes an int step distance.
        /// </summary>
        void MovePAxisRelative(QGVolume volume, bool inLiquid, int power, bool wait);

        void MovePZAxesSync(QGVolume volumeToMove, QGVolume volumePerSecond, double zStartPosition, double zFinishPosition);

        void SendParameters(Axis axis, int minStepPeriod, int maxStepPeriod, int delayRamp, int holdingPower);

        /// <summary>
        /// Returns one double and also writes five more readings through out parameters: pressure
        /// extremes and pump power average and extremes.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            Justification = "nk: To retrieve the modified value of the out parameters")]
        double WaitForStableVacuumOverDuration(double targetPressure, double stableTolerance, double stableDuration, int timeout, out double maximumPressure, out double minimumPressure, out double averagePumpPower, out double maximumPumpPower, out double minimumPumpPower);

        /// <summary>
        /// StartComPortsWatch, StopComPortsWatch and KillComPortsWatch form a group of three
        /// separate calls for the same watch.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed.")]
        void StartComPortsWatch();

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed.")]
        void StopComPortsWatch();

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPorts", Justification = "Needed.")]
        void KillComPortsWatch();

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unjam", Justification = "Name of method")]
        void MovePAxisRelativeToUnjam(int distanceInsteps, int power, bool wait);

        void InitializeAndMoveRobotToHomePosition();

        void ResetInstrumentState();

        bool CheckContinuation(CheckContinuationOption checkContinuationCase);

        InstrumentState CheckInstrumentConnection();

        /// <summary>
        /// The connection result comes back only through the out parameter, not as a return value.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1021:AvoidOutParameters",
            MessageId = "0#",
            Justification = "Needed.")]
        void ScanUsbPort(out bool isUsbConnection);

        /// <summary>
        /// Has the EventArrivedEventHandler signature from System.Management, so it can be attached
        /// directly to a ManagementEventWatcher's EventArrived event.
        /// </summary>
        void OnDeviceChangeEvent(object sender, EventArrivedEventArgs usbEvent);

        /// <summary>
        /// Returns whole steps as an int for a distance given as a double on a specific axis.
        /// </summary>
        int GetStepsForDistance(double distance, Axis axis);

        void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion);

        /// <summary>
        /// Same as the overload above plus withLoweredZAxisCheck. The shorter overload lacks this
        /// flag, so callers needing the check must use this one.
        /// </summary>
        void MoveAxisToPosition(Axis axis, double position, int power, bool waitForCompletion, bool withLoweredZAxisCheck);

        void MoveOnAxis(Axis axis, double distance, int power, bool waitForCompletion);

        void MoveOnXYAxes(double xDistance, double yDistance, bool allowTravelWithZDown);

        void MoveToAxisHome(Axis axis);

        void MoveToPAxisHomeDirectly();

        void MoveToRestPosition(bool waitForCompletion);

        void MoveToSafetyPosition();

        void MoveToXYPosition(double xPosition, double yPosition, bool allowTravelWithZDown);

        void MovePAxisToPosition(double steps, int power, bool wait);

        bool IsLidOpen();

        bool IsOnAxisHomePosition(Axis axis);

        void MoveOnZAxisUntilLiquidDetected(double tubeBottom, int movePower);

        double MoveAxisToHomeWithStepCount(Axis axis, double maxDistance);

        /// <summary>
        /// Three independent flags choose whether to move right, eject the tip and home the
        /// pipetting axis.
        /// </summary>
        void MoveAllAxesToHome(bool moveRight, bool ejectTip, bool homePAxis);

        void SwitchUVLamp(bool onArgs);

        void SwitchToSlowSpeedForWetTips(bool onArgs);

        void DisableAllAxis();

        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "nk: Need to have method for this.")]
        int GetId();

        void SetInertiaTime(Axis axis, int inertiaTime, int speedFactor);

        /// <summary>
        /// Omitting the argument passes false, with the default taken from this interface
        /// declaration. Returns a bool, unlike the parameterless DiscardTip of IRobotService.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1026:DefaultParametersShouldNotBeUsed",
            Justification = "Required.")]
        bool DiscardTip(bool avoidA1 = false);

        /// <summary>
        /// The first parameter name begins with the micro sign, which C# accepts as a letter in
        /// identifiers.
        /// </summary>
        void SetPVolSpeed(double µlPerSec, double usedPercentage);
    }
}
