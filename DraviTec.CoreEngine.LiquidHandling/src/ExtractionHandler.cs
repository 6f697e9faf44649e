namespace DraviTec.CoreEngine.LiquidHandling
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Threading;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.InstrumentConstantTO;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;

    /// <summary>
    /// The extraction steps on the vacuum station: the pinch valve, the plate detection under
    /// vacuum and the carriage moves, each driving the robot through the robot control manager.
    /// </summary>
    public class ExtractionHandler : IExtractionHandler
    {
        private static IRobotControlManager Robot
        {
            get { return RobotState.RobotControlManager; }
        }

        public ILiquidHandlingMethod MovePinchValve(PinchValvePosition pinchValvePosition)
        {
            return new LiquidHandlingMethod("MovePinchValve", () => Robot.MovePinchValveToPosition(pinchValvePosition));
        }

        /// <summary>
        /// Builds the initial pressure and checks, as the vacuum stable test does, that the
        /// pressure holds at the sealing detection pressure; the vacuum is released after it. A
        /// plate that does not hold it fails with the pressure last read.
        /// </summary>
        public ILiquidHandlingMethod PlateDetectionTest(double initialPressure)
        {
            return new LiquidHandlingMethod(
                "PlateDetectionTest",
                () =>
                {
                    Vacuum vacuum = RobotState.RobotConstants.Vacuum;
                    double maxPumpPower, minPumpPower, averagePumpEffort;
                    bool detected = Robot.VacuumStableTest(initialPressure, vacuum.SealingDetectionPressure, vacuum.SealingTolerance, vacuum.StableTestStartDelay, vacuum.SealingTolerance, vacuum.StableTestCheckInterval, (int)vacuum.SealingVacuumTimeout, out maxPumpPower, out minPumpPower, out averagePumpEffort);
                    string pressureReached = RobotState.CurrentPressure.ToString(CultureInfo.InvariantCulture);
                    Robot.VacuumRelease();
                    if (!detected)
                    {
                        throw new PlateDetectionFailureException(null, null, new List<string> { pressureReached });
                    }
                });
        }

        /// <summary>
        /// Releases the vacuum and moves the carriage to the position.
        /// </summary>
        public ILiquidHandlingMethod MoveCarriageToPosition(CarriagePosition targetPosition)
        {
            return new LiquidHandlingMethod(
                "MoveCarriageToPosition",
                () =>
                {
                    Robot.VacuumRelease();
                    this.ExecuteCarriageMovement(targetPosition);
                });
        }

        /// <summary>
        /// Raises the carriage, moves it sideways to the position's socket and lowers it onto the
        /// socket floor.
        /// </summary>
        public void ExecuteCarriageMovement(CarriagePosition targetPosition)
        {
            this.MoveCarriage(targetPosition, false, false);
        }

        /// <summary>
        /// Releases the vacuum and, after the pause (ms), moves the carriage to the position,
        /// rising with the drips shaken or touched off.
        /// </summary>
        public ILiquidHandlingMethod MoveCarriage(CarriagePosition carriagePosition, int preMovePause, bool shakeOffDrips, bool touchOffDrips)
        {
            return new LiquidHandlingMethod(
                "MoveCarriage",
                () =>
                {
                    Robot.VacuumRelease();
                    Thread.Sleep(preMovePause);
                    this.MoveCarriage(carriagePosition, shakeOffDrips, touchOffDrips);
                });
        }

        private void MoveCarriage(CarriagePosition targetPosition, bool shakeOffDrips, bool touchOffDrips)
        {
            Vacuum vacuum = RobotState.RobotConstants.Vacuum;
            Position2D position = Robot.Get2DPositionFromCarriagePosition(targetPosition);
            Robot.RiseCarriage(shakeOffDrips, touchOffDrips, false);
            Robot.MoveAxisToPosition(Axis.LateralCarriage, position.XPosition, vacuum.MovePower, true);
            Robot.MoveAxisToPosition(Axis.VerticalCarriageLeft, vacuum.SocketHeightFloor, vacuum.MovePower, true);
            RobotState.CarriagesPosition = targetPosition;
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void ParkTip()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void TakeParkedTip(Liquid[] contaminationList)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod ShowCloggingWellDialog(ILiquidHandlingMethod generateVacuumMethod, ILiquidHandlingMethod holdVacuumMethod)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod GenerateVacuum(double targetPressure, bool switchOn, bool ignoreFeedback, double timeout)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod HoldVacuum(int duration, bool userConfirmation)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod OpenSystemTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod AttachCarriage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod BreakCarriageSeal(int preMovePause)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod DetachCarriage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod ShakeOffFilterPlateDrips()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod TouchOffFilterPlateDrips()
        {
            throw new NotSupportedException();
        }
    }
}
