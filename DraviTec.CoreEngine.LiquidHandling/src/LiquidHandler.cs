namespace DraviTec.CoreEngine.LiquidHandling
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DraviTec.Common.ObjectModel;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring;
    using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;
    using DraviTec.Common.ObjectModel.DataTypes;
    using DraviTec.Common.ObjectModel.Inventory;
    using DraviTec.Common.ObjectModel.Worktable;
    using DraviTec.CoreEngine.Infrastructure;
    using DraviTec.CoreEngine.Infrastructure.Exceptions;
    using DraviTec.CoreEngine.Infrastructure.Interfaces;
    using Unity;
    using GlobalAxis = DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults.GlobalAxis;

    /// <summary>
    /// Liquid handling: the steps of a transfer (take a tip, move to a well, aspirate, dispense,
    /// dispose of the tip), each driving the robot through the robot control manager and keeping
    /// the runtime inventory up to date.
    /// </summary>
    public class LiquidHandler : ILiquidHandling
    {
        private static IExtractionHandler ExtractionHandler
        {
            get { return RobotState.Container.Resolve<IExtractionHandler>(); }
        }

        /// <summary>
        /// Takes a clean tip of the capacity from the worktable; parked tips are not handled.
        /// </summary>
        public ILiquidHandlingMethod TakeNewTip(QGVolume tipCapacity, bool parkedTip = false)
        {
            if (parkedTip)
            {
                throw new NotSupportedException();
            }

            return new LiquidHandlingMethod(
                "TakeNewTip",
                () =>
                {
                    WellIdentifier tipWell = RobotState.RuntimeInventoryManager.GetCleanTipPosition(tipCapacity);
                    MoveToWell(tipWell);
                    RobotState.InventoryManager.MakeTipUnavailableInInventory(tipWell);
                    var tip = RobotState.InventoryManager.GetTipFromTipCapacity(tipCapacity);
                    RobotState.CurrentTip = new Tip { TipId = tip.TipId, Capacity = tip.Capacity };
                    RobotState.CurrentTipUsageCount = 0;
                });
        }

        /// <summary>
        /// Moves over the well.
        /// </summary>
        public ILiquidHandlingMethod MoveToWellIdentifier(WellIdentifier wellIdentifier, bool doWellHopping)
        {
            return new LiquidHandlingMethod("MoveToWellIdentifier", () => MoveToWell(wellIdentifier));
        }

        /// <summary>
        /// Moves over the first well that holds the liquid with the volume.
        /// </summary>
        public ILiquidHandlingMethod MoveToWellIdentifier(Liquid liquid, QGVolume volume, bool doWellHopping)
        {
            return new LiquidHandlingMethod(
                "MoveToWellIdentifier",
                () =>
                {
                    WellIdentifier well = RobotState.RuntimeInventoryManager.GetWellIdentifierForLiquidWithVolume(liquid, volume).Keys.FirstOrDefault();
                    if (well == null)
                    {
                        throw new NotEnoughLiquidException(null, new List<string> { liquid.LiquidID }, null);
                    }

                    MoveToWell(well);
                });
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod MoveToWellIdentifier(QGVolume tipCapacity, bool parkedTip, bool doWellHopping)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Aspirates the volume of the liquid from the current well.
        /// </summary>
        public ILiquidHandlingMethod TakeLiquid(QGVolume takeLiquidVolume, PipettingParameters pipettingParameters, Liquid sourceLiquid)
        {
            return new LiquidHandlingMethod(
                "TakeLiquid",
                () =>
                {
                    WellIdentifier well = RobotState.CurrentWellIdentifier;
                    RobotState.RobotControlManager.MovePAxisRelative(takeLiquidVolume, true, RobotState.SlaveAxisParameters[Axis.PAxis].MovePower, true);
                    RobotState.RuntimeInventoryManager.UpdateLiquidVolumeDelta(-takeLiquidVolume, well);
                    RobotState.CurrentLiquidHeld = sourceLiquid;
                    RobotState.CurrentTipUsageCount++;
                });
        }

        /// <summary>
        /// Dispenses the volume into the current well, which then holds the destination liquid.
        /// </summary>
        public ILiquidHandlingMethod DispenseLiquid(QGVolume dispenseLiquidVolume, PipettingParameters pipettingParameters, Liquid destinationLiquid)
        {
            return new LiquidHandlingMethod(
                "DispenseLiquid",
                () =>
                {
                    WellIdentifier well = RobotState.CurrentWellIdentifier;
                    Liquid heldLiquid = RobotState.CurrentLiquidHeld;
                    RobotState.RobotControlManager.MovePAxisRelative(-dispenseLiquidVolume, true, RobotState.SlaveAxisParameters[Axis.PAxis].MovePower, true);
                    RobotState.RuntimeInventoryManager.UpdateLiquidVolumeDelta(dispenseLiquidVolume, well);
                    RobotState.RuntimeInventoryManager.UpdateLiquidConcentration(well, heldLiquid);
                });
        }

        /// <summary>
        /// Ejects the tip into the waste.
        /// </summary>
        public ILiquidHandlingMethod DisposeTip(bool avoidA1 = false)
        {
            return new LiquidHandlingMethod(
                "DisposeTip",
                () =>
                {
                    RobotState.RobotControlManager.DiscardTip(avoidA1);
                    RobotState.CurrentLiquidHeld = null;
                    RobotState.CurrentTipUsageCount = 0;
                });
        }

        /// <summary>
        /// Adds the notification to every target liquid of the run that is not finished yet and
        /// reports the state of each in its wells.
        /// </summary>
        public void UpdateAndReportTargetLiquidState(Notification notification)
        {
            foreach (Liquid targetLiquid in RobotState.TargetLiquidsList.Where(liquid => !RobotState.FinishedLiquidMap.Contains(liquid.LiquidID)).ToList())
            {
                targetLiquid.NotificationList.Add(notification);
                foreach (WellIdentifier well in RobotState.RuntimeInventoryManager.GetWellIdentifierForLiquid(targetLiquid.LiquidID).Keys)
                {
                    RobotState.MonitoringManager.ReportLiquidState(new LiquidInformation(targetLiquid, well));
                }
            }
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod MoveToZPosition(PositionMode positionMode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod TakeAir(QGVolume airVolume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod EjectAir(QGVolume volume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod HomeZAxis()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod Pause(double duration, bool untilConfirmation, string userMessageId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod Pause(double duration)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void InvalidateAllLiquidsInProgressAndReportState(Notification notification)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod SwitchHEPAFilter(bool toOn)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod SwitchUVLamp(bool toOn)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod SwitchToSlowSpeedForWetTips(bool toOn)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public ILiquidHandlingMethod Mix(QGVolume mixVolume, int repetitions, PipettingParameters firstPipettingParameters, PipettingParameters pipettingParameters, bool isPostDispense)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CleanVacuumStationWithVolume(double volume)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void OperateUVLampForDuration(long duration)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void ConnectionCheck(int numberOfOperations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CyclePipettorHead(int numberOfOperations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void LossOfStepsTest(int numberOfOperations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CheckLiquidLevelSensor(WellIdentifier well, int numberOfRepetitions)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void VacuumPressureTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void RectangleStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void RandomStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void RectangleTinyStepsStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CycleAllAxesStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CycleAllAxesNewStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void PickupTipsStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CyclePAxisStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public double LiquidLevelDetection()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void UnjamPAxis()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void LossOfStepsStressTest(int iterations)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public int CheckHomeOptoAlignment(GlobalAxis globalAxis)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void CheckHomeOptoAlignment()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void StartRuntimeRecording()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public void StopRuntimeRecording()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus OpenCircuitTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Detects the plate on the vacuum station under the sealing set pressure: passed when it
        /// holds the sealing detection pressure, else failed.
        /// </summary>
        public TestResultStatus PlateDetectionTest()
        {
            RobotState.IsStopTestRequested = false;
            try
            {
                ExtractionHandler.PlateDetectionTest(RobotState.RobotConstants.Vacuum.SealingSetPressure).Execute();
                return TestResultStatus.Passed;
            }
            catch (PlateDetectionFailureException)
            {
                return TestResultStatus.Failed;
            }
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus WasteBottleAndPolycapFilterSealingTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus WasteChamberVacuumTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus ElutionChamberVacuumTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus VacuumCalibrationAndTransferCarriageSealingTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus WasteChamberBleedDownTimeTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Moves the carriage from the waste to the elution position and back; passed when neither
        /// carriage axis lost a step.
        /// </summary>
        public TestResultStatus TransferCarriageMoveTest()
        {
            ExtractionHandler.MoveCarriageToPosition(CarriagePosition.Left).Execute();
            ExtractionHandler.MoveCarriageToPosition(CarriagePosition.Right).Execute();
            ExtractionHandler.MoveCarriageToPosition(CarriagePosition.Left).Execute();
            return CarriageLostNoStep();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus ElutionChamberBleedDownTimeTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Moves the carriage to the elution position, then to the waste position rising with the
        /// drips shaken off; passed when neither carriage axis lost a step.
        /// </summary>
        public TestResultStatus TransferCarriagePostElutionShakeAndMoveTest()
        {
            ExtractionHandler.MoveCarriageToPosition(CarriagePosition.Right).Execute();
            ExtractionHandler.MoveCarriage(CarriagePosition.Left, 0, true, false).Execute();
            return CarriageLostNoStep();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus ChannelingBlockTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The sealing of the QIAplate is the plate detection test (the application names the
        /// test "QIAplate sealing or plate detection").
        /// </summary>
        public TestResultStatus QIAplateSealingTest()
        {
            return this.PlateDetectionTest();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus OpenCircuitCompletelyLoadedTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public TestResultStatus ElutionChamberClearanceTestElutionSide()
        {
            throw new NotSupportedException();
        }

        public ILiquidHandlingMethod MovePinchValve(PinchValvePosition pinchValvePosition)
        {
            return ExtractionHandler.MovePinchValve(pinchValvePosition);
        }

        public ILiquidHandlingMethod MoveCarriageToPosition(CarriagePosition targetPosition)
        {
            return ExtractionHandler.MoveCarriageToPosition(targetPosition);
        }

        public bool SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen)
        {
            return RobotState.RobotControlManager.SwitchVacuum(switchOn, targetPressure, flowValvePositionOpen);
        }

        /// <summary>
        /// Reads the vacuum status, which the robot control reports to the application as the
        /// troubleshooting values.
        /// </summary>
        public void GetVacuumStatus()
        {
            double setPressure, monitoredPressure, pumpPowerPercent;
            bool pumpState, valveState, vacuumStatus, bottleState;
            RobotState.RobotControlManager.GetVacuumStatus(out setPressure, out monitoredPressure, out pumpPowerPercent, out pumpState, out valveState, out vacuumStatus, out bottleState);
        }

        /// <summary>
        /// Not called in the engine.
        /// </summary>
        public bool UpdateWorktableForVacuumPressureTest()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Passed when neither carriage axis lost a step, as the robot control measures it on the
        /// axis' way home.
        /// </summary>
        private static TestResultStatus CarriageLostNoStep()
        {
            List<double> losses = new[] { Axis.VerticalCarriageLeft, Axis.LateralCarriage }.Select(RobotState.RobotControlManager.MeasureAndLogLossOfSteps).ToList();
            return losses.All(loss => loss == 0) ? TestResultStatus.Passed : TestResultStatus.Failed;
        }

        /// <summary>
        /// Moves the robot over the well and makes it the current well.
        /// </summary>
        private static void MoveToWell(WellIdentifier well)
        {
            Position2D position = RobotState.InventoryManager.GetPositionForWellIdentifier(well);
            RobotState.RobotControlManager.MoveToXYPosition(position.XPosition, position.YPosition, false);
            RobotState.RobotControlManager.CurrentWellIdentifier = well;
            RobotState.CurrentWellIdentifier = well;
        }
    }
}
