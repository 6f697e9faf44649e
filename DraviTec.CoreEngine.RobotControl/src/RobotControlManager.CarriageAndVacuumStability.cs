/*
 * Drives the robot's carriage vacuum and carriage motion. It releases and seals the vacuum,
 * prompting the operator when that fails, and lifts the carriage with an optional seal break, drip
 * shaking and drip touch-off. It also measures step loss by homing an axis and tests whether
 * vacuum pressure settles. The pressure check runs from VacuumStableTest, which switches the
 * vacuum on and polls until a start delay passes, into WaitForStableVacuumOverDuration, which
 * follows a run of readings inside a tolerance band using GetPreviousFittingInterval and
 * RoundPressure. The methods share RobotState: IgnoreVacuum makes release, seal, drip removal and
 * the socket position lookup return early, and CarriagesPosition selects positions and directions.
 * EnableLidOpenCheck is switched off for the stability test and restored from
 * GetIsEnableLidOpenCheck on each return.
 */
namespace DraviTec.CoreEngine.RobotControl
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading;
    using Unity;
    using Microsoft.Practices.Unity.InterceptionExtension;
    using DraviTec.Common.Infrastructure;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using AvailableOption = DraviTec.Common.ObjectModel.DataModel.Monitoring.AvailableOption;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using Adapter = DraviTec.Common.ObjectModel.Worktable.Adapter; using Plate = DraviTec.Common.ObjectModel.Worktable.Plate;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using DraviTec.CoreEngine.ObjectModel;
    using DraviTec.CoreEngine.RobotControl.Resources;
    using Ralsatra.ApplicationFramework.Foundation.Logging;
    using Ralsatra.ApplicationFramework.Internationalization;

    public partial class RobotControlManager : IRobotControlManager, IDisposable
    {
        #region --- IRobotControlManager Implementation ---   

        /// <summary>
        /// This method releases the vacuum supplied in the carriage.
        /// <para>
        /// It sets the flags to release the vacuum.
        /// It checks whether already released, ... .
        /// </para>
        /// </summary>
        [Tag("ServiceCall")]
        public void VacuumRelease()
        {
            // When IgnoreVacuum is set nothing happens at all, including the extra pause and the
            // final status read below.
            if (!RobotState.IgnoreVacuum)
            {
                bool isReleased = false;
                // There is no retry count: the loop repeats the switch-off and the wait until the
                // pressure reads released or the operator picks stop, so any other answer to the
                // prompt means another attempt.
                do
                {
                    this.SwitchVacuum(false, 0, false);
                    Thread.Sleep(50);
                    double pressure, current;
                    // WaitForVacuum is asked for a target of 0 with 0 tolerance within
                    // ReleaseTimeout, and its bool result alone decides whether the loop repeats.
                    isReleased = this.WaitForVacuum(0, 0, RobotState.RobotConstants.Vacuum.ReleaseTimeout, out pressure, out current);
                    if (!isReleased)
                    {
                        // Show vacuum warning message
                        DraviTecException vacuumNotReleaseException = new VacuumNotReleaseException();
                        // CoreEngineStopwatch is stopped around the blocking prompt so the
                        // operator's reaction time is left out of the measured run time, and it is
                        // restarted before the answer is acted on.
                        CoreEngineStopwatch.Stopwatch.Stop();
                        var messageResult = this.MonitoringManager.ReportContinuationMessage(vacuumNotReleaseException.GetStatusMessage(), CoreEngineLogCategory.Diagnostics);
                        CoreEngineStopwatch.Stopwatch.Start();
                        var option = messageResult.SelectedOption;

                        if (option is AvailableOption.StopRunOption)
                        {
                            // On stop, the magnets are disengaged before the filter and output
                            // plate are marked Spilt, and the UserStoppedRunException leaves both
                            // the loop and the method.
                            DisengageMagnets();
                            RobotState.RuntimeInventoryManager.UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState.Spilt, vacuumNotReleaseException, messageResult);
                            throw new UserStoppedRunException();
                        }
                    }
                } while (!isReleased);

                // The extra pause and status read only happen on real hardware;
                // AdditionalReleasePause is multiplied by MillisecondsInSecond, so that constant
                // is held in seconds while Thread.Sleep takes milliseconds.
                if (!RobotState.IsSimulation)
                {
                    this.MonitoringManager.Log(
                    RalsatraLogLevel.Diagnostic,
                    CoreEngineLogCategory.CoreEngine,
                    new RalsatraMessage(RobotControl.Resources.LogMessages.MessageKeys.VacuumRelease_AdditionalReleasePause, RobotState.RobotConstants.Vacuum.AdditionalReleasePause * SystemConstants.MillisecondsInSecond));
                    Thread.Sleep(RobotState.RobotConstants.Vacuum.AdditionalReleasePause * SystemConstants.MillisecondsInSecond);
                    double valvePressure, pumpPressure, iPumpRaw = 0;
                    bool cartonConnected, lidOpen, isDoorInterlockClosed;
                    bool shortValvePressureReached = false;
                    GetVacuumStatus(out valvePressure, out pumpPressure, out iPumpRaw, out cartonConnected, out lidOpen, out isDoorInterlockClosed, out shortValvePressureReached);
                }
            }
        }

        /// <summary>
        /// Gets the 2D position for carriage position.
        /// </summary>
        /// <param name="carriagePosition">The carriage position.</param>
        /// <returns></returns>
        [Tag("ServiceCall")]
        public Position2D Get2DPositionFromCarriagePosition(CarriagePosition carriagePosition)
        {
            // With IgnoreVacuum no inventory lookup happens and a fixed position with empty
            // identifiers is returned.
            if (RobotState.IgnoreVacuum)
            {
                return new Position2D() { AdapterId = string.Empty, PlateId = string.Empty, SocketName = string.Empty, XPosition = -15, YPosition = 0 };
            }

            var socket = new WorktableSocket();
            var adapter = new Adapter();
            // RobotState.CarriagesPosition is overwritten with the requested position for the
            // lookup, so GetPositionForWellIdentifier works from that carriage position; the saved
            // value is put back just before returning.
            var savedCarriagePosition = RobotState.CarriagesPosition;
            RobotState.CarriagesPosition = carriagePosition;
            WellIdentifier wellIdentifier = new WellIdentifier();
            // Only well A01 is used, so the result is the position of that well on the plate in
            // the chosen socket, shifted by the vacuum socket offsets.
            wellIdentifier.PositionLabel = "A01";
            // Get sockets from inventory
            var sockets = this.Container.Resolve<Inventory>().WorktableSetup.GetAllSockets();
            // socketPredicate is a field: it is filled with IsSocketTypeThree on first use and
            // kept for later calls, so a predicate assigned beforehand takes precedence.
            if (socketPredicate == null)
            {
                socketPredicate = IsSocketTypeThree;
            }

            // The first socket of the worktable setup that matches the predicate is taken, and any
            // later matches are ignored.
            socket = sockets.Where(socketPredicate).FirstOrDefault();
            // Set socket values if a socket was returned, otherwise the adapter object defaults to a new object with empty strings
            if (null != socket)
            {
                adapter = socket.SocketContent as Adapter;
            }

            wellIdentifier.SocketName = socket.SocketName;
            wellIdentifier.AdapterId = adapter.AdapterId;
            wellIdentifier.PlateId = (adapter.Plate as Plate).PlateId;
            Position2D position = RobotState.InventoryManager.GetPositionForWellIdentifier(wellIdentifier);
            // Example: a well at X 100, Y 50 with SocketOffsetX 2 and SocketOffsetY -1 gives 102,
            // 49.
            position.XPosition += RobotState.RobotConstants.Vacuum.SocketOffsetX;
            position.YPosition += RobotState.RobotConstants.Vacuum.SocketOffsetY;
            RobotState.CarriagesPosition = savedCarriagePosition;

            return position;
        }

        /// <summary>
        /// Seals the vacuum of the cartons of the carriage.
        /// </summary>
        /// <param name="verifyVacuum">Whether to verify the vacuum.</param>
        [Tag("ServiceCall")]
        public bool VacuumSeal(bool verifyVacuum)
        {
            // IgnoreVacuum reports success without touching the vacuum.
            if (RobotState.IgnoreVacuum)
            {
                return true;
            }

            bool success = false;
            // This local stopwatch only bounds the retry loop and is separate from
            // CoreEngineStopwatch.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            do
            {
                // Each attempt switches the vacuum on at SealingSetPressure, pauses 50 ms, then
                // waits up to SealingVacuumTimeout for the pressure to reach
                // SealingDetectionPressure within SealingTolerance.
                this.SwitchVacuum(true, RobotState.RobotConstants.Vacuum.SealingSetPressure, true);
                Thread.Sleep(50);
                double pressure, current;
                success = this.WaitForVacuum(RobotState.RobotConstants.Vacuum.SealingDetectionPressure, RobotState.RobotConstants.Vacuum.SealingTolerance, RobotState.RobotConstants.Vacuum.SealingVacuumTimeout, out pressure, out current);
                // Without verifyVacuum a failed attempt is neither prompted nor retried, and false
                // is returned after one pass.
                if (!success && verifyVacuum)
                {
                    // The vacuum is switched off before the prompt, so each retry starts again
                    // from the off state.
                    this.SwitchVacuum(false, 0, false);
                    Thread.Sleep(50);    
                    // Show vacuum warning message
                    DraviTecException vacuumErrorDuringMoveCarriageException = new VacuumErrorDuringMoveCarriageException();
                    CoreEngineStopwatch.Stopwatch.Stop();
                    var messageResult = this.MonitoringManager.ReportContinuationMessage(vacuumErrorDuringMoveCarriageException.GetStatusMessage(), CoreEngineLogCategory.Diagnostics);
                    CoreEngineStopwatch.Stopwatch.Start();
                    var option = messageResult.SelectedOption;

                    // Stop marks the liquid as Spilt and aborts the run without disengaging the
                    // magnets.
                    if (option is AvailableOption.StopRunOption)
                    {
                        RobotState.RuntimeInventoryManager.UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState.Spilt, vacuumErrorDuringMoveCarriageException, messageResult);
                        throw new UserStoppedRunException();
                    }

                    // ManualInteraction marks the liquid as still in the carriage and shows a
                    // second message. After it, as after any option other than stop, the loop
                    // tries sealing again if time remains.
                    if (option is AvailableOption.ManualInteractionOption)
                    {
                        RobotState.RuntimeInventoryManager.UpdateAndNotifyLiquidStateOfFilterAndOutputPlate(LiquidState.InCarriage, vacuumErrorDuringMoveCarriageException, messageResult);
                        DraviTecException vacuumErrorDuringMoveCarriageManualInteractionException = new VacuumErrorMoveCarriageManualInteractionException();
                        CoreEngineStopwatch.Stopwatch.Stop();
                        this.MonitoringManager.ReportContinuationMessage(vacuumErrorDuringMoveCarriageManualInteractionException.GetStatusMessage(), CoreEngineLogCategory.CoreEngine);
                        CoreEngineStopwatch.Stopwatch.Start();
                    }
                }
            }
            while (!success && verifyVacuum && stopWatch.ElapsedMilliseconds < RobotState.RobotConstants.Vacuum.TimeoutMinutes * SystemConstants.SecondsInMinute * SystemConstants.MillisecondsInSecond);

            // Retries continue only while sealing failed, verification is on and the elapsed time
            // is under TimeoutMinutes converted to milliseconds. When that limit ends the loop,
            // the failed attempt has already switched the vacuum off and false is returned.
            return success;
        }

        /// <summary>
        /// Rises the carriage.
        /// </summary>
        /// <param name="shakeOffDrips">The shake off drips.</param>
        /// <param name="touchOffDrips">The touch off drips.</param>
        /// <param name="useBreakSeal">Break the seal or not.</param>
        [Tag("ServiceCall")]
        public void RiseCarriage(bool shakeOffDrips, bool touchOffDrips, bool useBreakSeal)
        {
            // The position is looked up from the current carriage position before any movement and
            // serves as the centre for shaking; the lookup runs even when shaking is off.
            var position = this.Get2DPositionFromCarriagePosition(RobotState.CarriagesPosition);
            
            // The seal break lifts first. The shake and touch-off routines then each move the
            // vertical axis to their own absolute height below SocketHeightFloor, and the final
            // move sets the rise height, so the seal-break lift does not carry into the end
            // height.
            if (useBreakSeal)
            {
                BreakCarriageSeal();
            }

            if (shakeOffDrips)
            {
                this.ShakeOffCarriageDrips(position);
            }

            if (touchOffDrips)
            {
                this.TouchOffDrips();
            }

            // Unlike shaking and touch-off, this final move and the seal break also run when
            // IgnoreVacuum is set.
            this.MoveAxisToPosition(Axis.VerticalCarriageLeft, RobotState.RobotConstants.Vacuum.SocketHeightFloor - RobotState.RobotConstants.Vacuum.RiseHeightOffset, RobotState.SlaveAxisParameters[Axis.VerticalCarriageLeft].MovePower);
        }

        /// <summary>
        /// Shakes off the carriage drips.
        /// </summary>
        /// <param name="basePosition">XY PLatform position of the socket</param>
        public void ShakeOffCarriageDrips(Position2D basePosition)
        {
            if (RobotState.IgnoreVacuum)
            {
                return;
            }

            // The vertical axis first goes to an absolute height DripsShakeOffsetZ below
            // SocketHeightFloor.
            this.MoveAxisToPosition(Axis.VerticalCarriageLeft, RobotState.RobotConstants.Vacuum.SocketHeightFloor - RobotState.RobotConstants.Vacuum.DripsShakeOffsetZ, 0);

            // Both global speeds are switched to DripsShake for the swings.
            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.DripsShake);
            SetAxisSpeed(GlobalAxis.X, AxisSpeed.DripsShake);
            // The bound uses <=, so the loop makes DripsShakeIterations + 1 passes; with 3 it
            // swings to +offset and -offset around the base X four times.
            for (int i = 0; i <= RobotState.RobotConstants.Vacuum.DripsShakeIterations; i++)
            {
                this.MoveAxisToPosition(Axis.LateralCarriage, basePosition.XPosition + RobotState.RobotConstants.Vacuum.DripsShakeOffsetX, 0);
                this.MoveAxisToPosition(Axis.LateralCarriage, basePosition.XPosition - RobotState.RobotConstants.Vacuum.DripsShakeOffsetX, 0);
            }

            // A last swing to the plus side followed by a move to the base X leaves the carriage
            // on the socket position.
            this.MoveAxisToPosition(Axis.LateralCarriage, basePosition.XPosition + RobotState.RobotConstants.Vacuum.DripsShakeOffsetX, 0);
            this.MoveAxisToPosition(Axis.LateralCarriage, basePosition.XPosition, 0);
            // Both speeds end at Low, whatever they were before the call.
            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.Low);
            SetAxisSpeed(GlobalAxis.X, AxisSpeed.Low);
        }

        /// <summary>
        /// to break off plate seals before removing a carriage which has had part of its plate pulled off
        /// </summary>
        /// <remarks>this moves up the carriage slightly more, to break off the plate seals</remarks>
        public void BreakCarriageSeal()
        {
            // The lift is a relative move by the negated CarriageSealBreakLift from the current
            // vertical position, so each call lifts again by the same amount.
            double moveUp = CarriageSealBreakLift;
            this.MoveOnAxis(Axis.VerticalCarriageLeft, -moveUp, RobotState.SlaveAxisParameters[Axis.VerticalCarriageLeft].MovePower);
        }

        /// <summary>
        /// Touches off the drips.
        /// </summary>
        [Tag("ServiceCall")]
        public void TouchOffDrips()
        {
            if (RobotState.IgnoreVacuum)
            {
                return;
            }

            // Lowers to DripsTouchOffsetZ below SocketHeightFloor, moves the lateral axis by
            // -DripsTouchOffsetX, rests DripsTouchPause milliseconds and moves back by the same
            // amount, ending laterally where it started but still at touch height.
            this.MoveAxisToPosition(Axis.VerticalCarriageLeft, RobotState.RobotConstants.Vacuum.SocketHeightFloor - RobotState.RobotConstants.Vacuum.DripsTouchOffsetZ, RobotState.SlaveAxisParameters[Axis.VerticalCarriageLeft].MovePower);
            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.Drips);
            this.MoveOnAxis(Axis.LateralCarriage, -RobotState.RobotConstants.Vacuum.DripsTouchOffsetX, RobotState.SlaveAxisParameters[Axis.LateralCarriage].MovePower);
            MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.Vacuum_DripsTouchPause, RobotState.RobotConstants.Vacuum.DripsTouchPause));
            Thread.Sleep(RobotState.RobotConstants.Vacuum.DripsTouchPause);
            this.MoveOnAxis(Axis.LateralCarriage, RobotState.RobotConstants.Vacuum.DripsTouchOffsetX, RobotState.SlaveAxisParameters[Axis.LateralCarriage].MovePower);
            // Only the Y speed was changed, and it is set to Low rather than to its earlier value.
            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.Low);
        }

        /// <summary>
        /// Disengages the magnets.
        /// </summary>
        [Tag("ServiceCall")]
        public void DisengageMagnets()
        {
            int offsetDirection;
            // At LeftHopper the move goes in the negative lateral direction, and at any other
            // carriage position in the positive one; with an offset of 2 that is -2 or +2 from the
            // current position.
            if (RobotState.CarriagesPosition == CarriagePosition.LeftHopper)
                offsetDirection = -1;
            else
                offsetDirection = 1;

            SetAxisSpeed(GlobalAxis.Y, AxisSpeed.DisengageMagnets);
            // The Y speed stays at DisengageMagnets after this move.
            this.MoveOnAxis(Axis.LateralCarriage, (offsetDirection * RobotState.RobotConstants.Vacuum.DisengageMagnetsOffsetX), RobotState.RobotConstants.Vacuum.MovePower);
        }

        /// <summary>
        /// Measures the loss of steps compared to reference. After measuring,
        /// what is reported back is the loss of steps.
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <returns>Loss of the steps. If it is negative it indicates extra steps are added.</returns>
        [Tag("ServiceCall")]
        public double MeasureAndLogLossOfSteps(Axis axis)
        {
            // The expected position is the tracked position of the axis times its TravelDirection,
            // taken before homing moves it.
            var stepLossValue = CurrentPositions[axis] * RobotState.SlaveAxisParameters[axis].TravelDirection;

            // The global axis is found by a reverse search of globalAxisMap for the entry whose
            // value is this axis.
            SetAxisSpeed(this.globalAxisMap.FirstOrDefault(pair => pair.Value == axis).Key, AxisSpeed.Maintenance);

            // Homing counts steps, limited by the worktable size of the axis, and returns that
            // count as the measured position.
            double currentPosition = this.MoveAxisToHomeWithStepCount(axis, RobotState.RobotConstants.WorkTableSize[axis]);
            // Exact equality is used, so any difference at all is logged as a warning with both
            // values.
            if (currentPosition != stepLossValue)
            {
                this.MonitoringManager.Log(
                    RalsatraLogLevel.Warn,
                    CoreEngineLogCategory.CoreEngine,
                    new RalsatraMessage(RobotControl.Resources.LogMessages.MessageKeys.RobotControl_MoveCarriage_LossOfSteps, currentPosition, stepLossValue));
            }

            // Example: expected 1000 and counted 998 gives 2 lost steps; counted 1003 gives -3,
            // meaning extra steps.
            return  stepLossValue - currentPosition;
        }

        /// <summary>
        /// Checks if vacuum supply to both cartons is stable.
        /// </summary>
        /// <param name="startPressure">Carriage valving start pressure.</param>
        /// <param name="detectPressure">Carriage detection pressure.</param>
        /// <param name="detectTolerance">Carriage detection tolerance.</param>
        /// <param name="startDelay">Carriage start delay.</param>
        /// <param name="stableTolerance">Maximum allowed pressure tolerance.</param>
        /// <param name="stableDuration">Minimum duration that the tolerance must be satisfied.</param>
        /// <param name="timeout">Stable vacuum timeout value in milliseconds. Value can not be exceeded.</param>
        /// <param name="maxPumpPower">Maximum pump power observed during the stability test.</param>
        /// <param name="minPumpPower">Minimum pump power observed during the stability test.</param>
        /// <param name="averagePumpEffort">Pump power reported by the stability test.</param>
        /// <returns>True if vacuum is stable on both cartons, false otherwise.</returns>
        [Tag("ServiceCall")]
        public bool VacuumStableTest(double startPressure, double detectPressure, double detectTolerance, int startDelay, double stableTolerance, double stableDuration, int timeout, out double maxPumpPower, out double minPumpPower, out double averagePumpEffort)
        {
            // result starts false and becomes true only when a stable pressure is found inside the
            // detection interval.
            const bool stableFlagValue = false;

            bool result = stableFlagValue;

            // Start the vacuum
            this.SwitchVacuum(true, startPressure, true);

            // Wait for delay
            this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.VacuumStableTest_StartDelayTime, RobotState.RobotConstants.Vacuum.StableTestStartDelay));
            // This first pause uses the StableTestStartDelay constant and is separate from the
            // startDelay parameter that bounds the polling loop below.
            Thread.Sleep(RobotState.RobotConstants.Vacuum.StableTestStartDelay);

            // Disable Lid Open check
            RobotState.EnableLidOpenCheck = false;

            // The lid-open check stays off for the rest of the test. Each return path restores it
            // from GetIsEnableLidOpenCheck, including those inside
            // WaitForStableVacuumOverDuration.
            var timer = new Stopwatch();
            long elapsedMilliseconds = 0;

            // pressure stability variables
            maxPumpPower = 0;
            // The out values are set to 0 here so the early returns below leave them defined.
            minPumpPower = 0;
            averagePumpEffort = 0;

            // begin pressure readings duration
            timer.Start();
            // The loop always runs at least once, checking the vacuum every
            // StableTestCheckInterval until more than startDelay milliseconds have passed or the
            // TimeoutMinutes limit is reached; with startDelay 0 there is a single pass.
            do
            {
                // A stop-test request switches the vacuum off and returns false with all outputs
                // at 0.
                if (RobotState.IsStopTestRequested)
                {
                    this.SwitchVacuum(false, 0, false);
                    RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
                    return false;
                }

                double valvePressure, pumpPressure, iPumpRaw;
                bool cartonConnected, isLidOpen, isDoorInterlockClosed, shortValvePressureReached;
                var currentConnectionState = this
                   .GetVacuumStatus(out valvePressure, out pumpPressure, out iPumpRaw, out cartonConnected, out isDoorInterlockClosed, out isLidOpen, out shortValvePressureReached);

                this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.Diagnostics, new RalsatraMessage(LogMessages.MessageKeys.VacuumStatus_Information, valvePressure, pumpPressure, cartonConnected, isDoorInterlockClosed, shortValvePressureReached, iPumpRaw, isLidOpen));

                // A false return from GetVacuumStatus, a pause or a stop request aborts the same
                // way as a stop-test request.
                if (!currentConnectionState || RobotState.IsPaused || RobotState.IsStopRequested)
                {
                    this.SwitchVacuum(false, 0, false);
                    RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
                    return false;
                }

                this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.VacuumStableTest_CheckInterval, RobotState.RobotConstants.Vacuum.StableTestCheckInterval));
                Thread.Sleep(RobotState.RobotConstants.Vacuum.StableTestCheckInterval);
                elapsedMilliseconds = timer.ElapsedMilliseconds;
            }
            while (elapsedMilliseconds <= startDelay && elapsedMilliseconds < RobotState.RobotConstants.Vacuum.TimeoutMinutes * SystemConstants.SecondsInMinute * SystemConstants.MillisecondsInSecond);

            // begin vacuum stability checks and update pressure stability variables
            double maximumPressure, minimumPressure, hardwarePumpAverage, hardwarePumpMaximum, hardwarePumpMinimum;
            // The serial layer's simulated vacuum is set to detectPressure only around the
            // stability wait and is reset right after it.
            this.SerialCommunication.SetSimulatedVacuum(detectPressure);
            // The wait returns the rounded stable pressure, or -1 when it gives up.
            double valveStableFlag = this.WaitForStableVacuumOverDuration(detectPressure, stableTolerance, stableDuration, timeout, out maximumPressure, out minimumPressure, out hardwarePumpAverage, out hardwarePumpMaximum, out hardwarePumpMinimum);
            this.SerialCommunication.ResetSimulatedVacuum();

            // pressure stability variables
            maxPumpPower = hardwarePumpMaximum;
            minPumpPower = hardwarePumpMinimum;
            averagePumpEffort = hardwarePumpAverage;

            // success determination
            if (valveStableFlag >= 0)
            {
                // A value of 0 or more means the wait found a stable pressure. For success it must
                // also lie inside the interval built from detectPressure and detectTolerance.
                this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.RobotControl_VacuumStableTest_ConsistentPressure, valveStableFlag));
                this.CalculatePressureToleranceInterval(detectPressure, detectTolerance, out var lowerPressure, out var upperPressure);

                // result determination
                if (valveStableFlag >= lowerPressure && valveStableFlag <= upperPressure)
                {
                    this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.RobotControl_VacuumStableTest_Successful));
                    result = true;
                }
            }

            // The vacuum is switched off for both outcomes once the stability wait has finished.
            SwitchVacuum(false, 0, false);

            return result;
        }

        /// <summary>
        /// Waits for stable vacuum pressure and calculates pump pressures over a duration stable pressure.
        /// A pressure is considered stable if it's position in the 
        /// interval [targetPressure - tolerance, targetPressure + tolerance] (includes bounding).
        /// </summary>
        /// <param name="targetPressure">Pressure requiring stability check.</param>
        /// <param name="stableTolerance">Tolerance interval which defines when a pressure is stable.</param>
        /// <param name="stableDuration">Duration in milliseconds a pressure must remain in tolerance interval.</param>
        /// <param name="timeout">Time in milliseconds of which 'stable duration' is allowed to elapse.</param>
        /// <param name="maximumPressure">Maximum pressure recorded.</param>
        /// <param name="minimumPressure">Minimum pressure recorded.</param>
        /// <param name="averagePumpPower">Average Pump Pressure</param>
        /// <param name="maximumPumpPower">Maximum Pump Pressure</param>
        /// <param name="minimumPumpPower">Minimum Pump Pressure</param>
        /// <returns>Derived stable pressure. (-1 returned when success condition not satisfied).</returns>
        [Tag("ServiceCall")]
        public double WaitForStableVacuumOverDuration(double targetPressure, double stableTolerance, double stableDuration, int timeout, out double maximumPressure, out double minimumPressure, out double averagePumpPower, out double maximumPumpPower, out double minimumPumpPower)
        {
            const double errorResult = -1;
            double valveStableFlag = 0;
            int measurements = 0;
            double sumOfValveReadings = 0.0, valveStableValue = 0.0;
            // isStable is set once, and the loop stops at its next condition check.
            bool isStable = false;
            double valvePressure = 0, pumpPressure = 0, pumpPower = 0;

            // extreme hardware pressures to be gathered
            double hardwarePumpMaximum = 0, hardwarePumpMinimum = 0;
            double hardwareValveMinimum = 0, hardwareValveMaximum = 0;

            // max and min pump/valve pressures.
            maximumPressure = 0;
            minimumPressure = 0;
            averagePumpPower = 0;
            maximumPumpPower = 0;
            minimumPumpPower = 0;

            // When the required duration cannot fit within the timeout, this returns -1 at once,
            // and every output stays 0.
            if (stableDuration > timeout)
            {
                // The lid-open check is restored even on this early return, which VacuumStableTest
                // relies on after disabling it.
                this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.RobotControl_VacuumStable_Wait, stableDuration, timeout));
                RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
                return errorResult;
            }
            else
            {
                // measurements upper bound
                int dataSize = (int)Math.Floor(timeout / (double)RobotState.RobotConstants.Vacuum.StableTestCheckInterval) + 1;
                // The array holds one slot per check interval that fits into the timeout; for
                // example, a timeout of 5000 ms with a 200 ms interval gives 26 slots. Slots are
                // written only for accepted readings, and every index below currentIndex is
                // filled.
                var timePressurePairs = new Tuple<DateTime, double>[dataSize];

                // This first reading only seeds the extremes and the first tolerance interval; it
                // is not stored or averaged.
                this.GetVacuumStatus(out valvePressure, out pumpPressure, out pumpPower, out bool cartonConnected, out bool isDoorInterlockClosed, out bool isLidOpen, out bool shortValvePressureReached);

                // set min/max to greatest achievable values due to lack of data
                hardwareValveMinimum = pumpPressure;
                hardwareValveMaximum = pumpPressure;
                hardwarePumpMaximum = pumpPower;
                hardwarePumpMinimum = pumpPower;

                // The first tolerance interval is centred on the seed reading, not on
                // targetPressure.
                this.CalculatePressureToleranceInterval(pumpPressure, stableTolerance, out double lowerInterval, out double upperInterval);
                // firstDate anchors both timeouts, while previousTime marks the start of the
                // current stable run.
                DateTime firstDate = DateTime.Now, previousTime = DateTime.Now;
                bool durationStarted = false;
                double currentAverage = 0.0;
                int currentIndex = 0;
                do
                {
                    // A stop-test request returns -1 and leaves every out value at 0, since they
                    // are only filled after the loop.
                    if (RobotState.IsStopTestRequested)
                    {
                        RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();
                        return errorResult;
                    }

                    // The bool from GetVacuumStatus becomes 1.0 or 0.0. Only readings with a true
                    // status are stored and tested against the interval, while the extremes above
                    // take every reading.
                    valveStableFlag = Convert.ToDouble(this.GetVacuumStatus(out _, out pumpPressure, out pumpPower, out bool connectedCartons, out bool doorInterlockClosed, out isLidOpen, out shortValvePressureReached));

                    if (pumpPressure < hardwareValveMinimum)
                    {
                        hardwareValveMinimum = pumpPressure;
                    }

                    if (pumpPressure > hardwareValveMaximum)
                    {
                        hardwareValveMaximum = pumpPressure;
                    }

                    if (pumpPower < hardwarePumpMinimum)
                    {
                        hardwarePumpMinimum = pumpPower;
                    }

                    if (pumpPower > hardwarePumpMaximum)
                    {
                        hardwarePumpMaximum = pumpPower;
                    }

                    if (valveStableFlag != 0)
                    {
                        timePressurePairs[currentIndex] = new Tuple<DateTime, double>(DateTime.Now, pumpPressure);

                        // pressure fits in tolerance interval
                        if ((pumpPressure >= lowerInterval && pumpPressure <= upperInterval))
                        {
                            // A fitting reading joins the running sum and average of the current
                            // run.
                            measurements++;
                            sumOfValveReadings += pumpPressure;
                            currentAverage = sumOfValveReadings / measurements;

                            // duration doesn't start until pressure does
                            if (!durationStarted)
                            {
                                // The first fitting reading only starts the duration clock, so at
                                // least two fitting readings are needed before stability can be
                                // declared.
                                durationStarted = true;
                                previousTime = DateTime.Now;
                            }
                            else
                            {
                                // after duration starts, constantly check if duration satisfied
                                var totalTime = DateTime.Now - previousTime;

                                // Example: with a 200 ms check interval and stableDuration 1000, a
                                // run starting near 0 ms is satisfied at about the 1000 ms
                                // reading, and the rounded average of that run becomes the result.
                                if (totalTime.TotalMilliseconds >= stableDuration)
                                {
                                    // stabilization condition met
                                    valveStableValue = this.RoundPressure(currentAverage);
                                    isStable = true;
                                }
                            }
                        }
                        else
                        {
                            // pressure gone unstable

                            // equip new bounds
                            this.CalculatePressureToleranceInterval(pumpPressure, stableTolerance, out lowerInterval, out upperInterval);
                            // Example: if the interval around the seed 10 is 9.5 to 10.5, readings
                            // 10 and 10.2 fit. A reading of 12 recentres the interval, say to 11.5
                            // to 12.5, and the walk back stops at 10.2. The run restarts with one
                            // measurement, a sum and average of 12, and is timed from that
                            // reading.
                            int previousIndex = this.GetPreviousFittingInterval(lowerInterval, upperInterval, timePressurePairs, currentIndex, out sumOfValveReadings);
                            // The run counts as already started, timed from the earliest stored
                            // reading that still fits the new interval, so those earlier readings
                            // count toward the duration.
                            durationStarted = true;
                            previousTime = timePressurePairs[previousIndex].Item1;
                            // The measurements cover the stored readings from previousIndex to
                            // currentIndex inclusive, which matches the sum returned by the walk.
                            measurements = currentIndex - previousIndex + 1;
                            currentAverage = sumOfValveReadings / measurements;
                        }

                        // The index advances only for stored readings, so readings rejected by the
                        // status leave no gaps in the array.
                        currentIndex++;
                    }

                    this.MonitoringManager.Log(RalsatraLogLevel.Diagnostic, CoreEngineLogCategory.CoreEngine, new RalsatraMessage(LogMessages.MessageKeys.VacuumStableTest_CheckInterval, RobotState.RobotConstants.Vacuum.StableTestCheckInterval));
                    Thread.Sleep(RobotState.RobotConstants.Vacuum.StableTestCheckInterval);
                }
                while (!isStable && (DateTime.Now - firstDate).TotalMilliseconds <= timeout && (DateTime.Now - firstDate).TotalMilliseconds < RobotState.RobotConstants.Vacuum.TimeoutMinutes * SystemConstants.SecondsInMinute * SystemConstants.MillisecondsInSecond);
            }

            // The loop stops on stability, when more than timeout milliseconds have passed since
            // firstDate, or at the TimeoutMinutes limit, whichever comes first; only then are the
            // outputs filled.
            maximumPressure = hardwareValveMaximum;
            minimumPressure = hardwareValveMinimum;
            maximumPumpPower = hardwarePumpMaximum;
            minimumPumpPower = hardwarePumpMinimum;
            averagePumpPower = pumpPower;

            RobotState.EnableLidOpenCheck = RobotState.GetIsEnableLidOpenCheck();

            // The result is the rounded average of the run that met the duration, or -1 on
            // timeout.
            return isStable
                ? valveStableValue
                : errorResult;
        }

        #endregion

        /// <summary>
        /// Gets the previous index flagged to satisfy pressure in valid interval.
        /// </summary>
        /// <param name="lowerBound">Lower tolerance interval</param>
        /// <param name="upperBound">Upper tolerance interval</param>
        /// <param name="timePressurePairs">Pairs of ordered (time, pressure) points</param>
        /// <param name="currentIndex">Current index</param>
        /// <returns>Index in pressurePairs if flag occurred. None if flag doesn't exist</returns>
        private int GetPreviousFittingInterval(double lowerBound, double upperBound, Tuple<DateTime, double>[] timePressurePairs, int currentIndex, out double sumOfPressures)
        {
            // The walk starts at currentIndex with that reading already in the sum, so the result
            // is never above currentIndex and the sum always includes at least that reading.
            int previousIndex = currentIndex;
            sumOfPressures = timePressurePairs[currentIndex].Item2;
            // It steps back while the earlier reading lies within the inclusive bounds and stops
            // at index 0 or at the first reading outside them, so only the unbroken run ending at
            // currentIndex is counted.
            while (previousIndex - 1 >= 0 && timePressurePairs[previousIndex - 1].Item2 >= lowerBound && timePressurePairs[previousIndex-1].Item2 <= upperBound)
            {
                --previousIndex;
                sumOfPressures = sumOfPressures + timePressurePairs[previousIndex].Item2;
            }

            // Example: pressures 10, 11.8, 12.1 and 12 at indices 0 to 3, with bounds 11.5 to 12.5
            // and currentIndex 3, give index 1 and a sum of 35.9.
            return previousIndex;
        }

        /// <summary>
        /// Rounds a valve pressure value to accepted hardware resolution. 0.5 increments.
        /// </summary>
        /// <param name="pressure"></param>
        /// <returns></returns>
        private double RoundPressure(double pressure)
        {
            // Math.Round rounds midpoints to even by default, so 10.3 gives 10.5, 10.25 gives 10.0
            // and 10.75 gives 11.0.
            return Math.Round(2 * pressure) / 2;
        }
    }
}
