/*
 * Declares the pipetting and instrument-control contract. Tip, air, liquid, mixing, move, pause,
 * switching, pinch valve and carriage operations return an ILiquidHandlingMethod object rather
 * than a result. System checks, stress tests and vacuum tests return void, a number, a bool or a
 * TestResultStatus instead.
 */
namespace DraviTec.CoreEngine.Infrastructure.Interfaces
{
    using Common.ObjectModel.DataModel.Monitoring.TestResults;
    using Common.ObjectModel.DataModel.Monitoring;

    using Common.Infrastructure;
    using Common.ObjectModel.DataTypes;
    using Common.ObjectModel.Inventory;
    using Common.ObjectModel.Worktable;
    using ObjectModel;

    public interface ILiquidHandling
    {
        ILiquidHandlingMethod TakeLiquid(QGVolume takeLiquidVolume, PipettingParameters pipettingParameters, Liquid sourceLiquid);

        ILiquidHandlingMethod DispenseLiquid(QGVolume dispenseLiquidVolume, PipettingParameters pipettingParameters, Liquid destinationLiquid);

        /// <summary>
        /// Three overloads choose the target in different ways: by well, by liquid plus volume, or
        /// by tip capacity plus the parked flag.
        /// </summary>
        ILiquidHandlingMethod MoveToWellIdentifier(WellIdentifier wellIdentifier, bool doWellHopping);

        ILiquidHandlingMethod MoveToWellIdentifier(Liquid liquid, QGVolume volume, bool doWellHopping);

        ILiquidHandlingMethod MoveToWellIdentifier(QGVolume tipCapacity, bool parkedTip, bool doWellHopping);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Can't avoid.")]
        ILiquidHandlingMethod TakeNewTip(QGVolume tipCapacity, bool parkedTip = false);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Reuired.")]
        ILiquidHandlingMethod DisposeTip(bool avoidA1 = false);

        ILiquidHandlingMethod TakeAir(QGVolume airVolume);

        ILiquidHandlingMethod EjectAir(QGVolume volume);

        ILiquidHandlingMethod HomeZAxis();

        /// <summary>
        /// The overload below takes only a duration and has neither the confirmation flag nor the
        /// message id.
        /// </summary>
        ILiquidHandlingMethod Pause(double duration, bool untilConfirmation, string userMessageId);

        ILiquidHandlingMethod MoveToZPosition(PositionMode positionMode);

        ILiquidHandlingMethod Pause(double duration);        

        /// <summary>
        /// Takes the same Notification type as UpdateAndReportTargetLiquidState; neither member
        /// returns a result.
        /// </summary>
        void InvalidateAllLiquidsInProgressAndReportState(Common.ObjectModel.Notification notification);

        ILiquidHandlingMethod SwitchHEPAFilter(bool toOn);

        ILiquidHandlingMethod SwitchUVLamp(bool toOn);

        ILiquidHandlingMethod SwitchToSlowSpeedForWetTips(bool toOn);

        /// <summary>
        /// Takes two PipettingParameters values: the first applies to firstPipettingParameters'
        /// step, named for the first cycle, and the second is the general set.
        /// </summary>
        ILiquidHandlingMethod Mix(QGVolume mixVolume, int repetitions, PipettingParameters firstPipettingParameters, PipettingParameters pipettingParameters, bool isPostDispense);

        void CleanVacuumStationWithVolume(double volume);

        void OperateUVLampForDuration(long duration);

        void ConnectionCheck(int numberOfOperations);

        void CyclePipettorHead(int numberOfOperations);

        void LossOfStepsTest(int numberOfOperations);

        void CheckLiquidLevelSensor(WellIdentifier well, int numberOfRepetitions);

        void VacuumPressureTest();

        /// <summary>
        /// The method to estimate is picked by a name string, alongside the same operation count
        /// that the check methods take.
        /// </summary>
        double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName);

        void RectangleStressTest(int iterations);

        void RandomStressTest(int iterations);

        void RectangleTinyStepsStressTest(int iterations);

        void CycleAllAxesStressTest(int iterations);

        void CycleAllAxesNewStressTest(int iterations);

        void PickupTipsStressTest(int iterations);

        void CyclePAxisStressTest(int iterations);

        double LiquidLevelDetection();

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Unjam", Justification = "Name of the test")]
        void UnjamPAxis();
        
        void LossOfStepsStressTest(int iterations);

        /// <summary>
        /// This overload checks one axis and returns an int. The parameterless overload below
        /// returns nothing.
        /// </summary>
        int CheckHomeOptoAlignment(GlobalAxis globalAxis);
        
        void CheckHomeOptoAlignment();


        void UpdateAndReportTargetLiquidState(Common.ObjectModel.Notification notification);
        /// <summary>
        /// StartRuntimeRecording and StopRuntimeRecording take no arguments and form a start/stop
        /// pair.
        /// </summary>
        void StartRuntimeRecording();
        void StopRuntimeRecording();

        TestResultStatus OpenCircuitTest();

        TestResultStatus PlateDetectionTest();

        TestResultStatus WasteBottleAndPolycapFilterSealingTest();

        TestResultStatus WasteChamberVacuumTest();
        TestResultStatus ElutionChamberVacuumTest();
        TestResultStatus VacuumCalibrationAndTransferCarriageSealingTest();
        TestResultStatus WasteChamberBleedDownTimeTest();
        TestResultStatus TransferCarriageMoveTest();

        TestResultStatus ElutionChamberBleedDownTimeTest();
        TestResultStatus TransferCarriagePostElutionShakeAndMoveTest();

        TestResultStatus ChannelingBlockTest();

        TestResultStatus QIAplateSealingTest();

        TestResultStatus OpenCircuitCompletelyLoadedTest();

        TestResultStatus ElutionChamberClearanceTestElutionSide();

        ILiquidHandlingMethod MovePinchValve(PinchValvePosition pinchValvePosition);

        ILiquidHandlingMethod MoveCarriageToPosition(CarriagePosition targetPosition);

        /// <summary>
        /// Unlike the other switch members, this returns a bool instead of an
        /// ILiquidHandlingMethod.
        /// </summary>
        bool SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen);

        /// <summary>
        /// Returns void, so any status it reads has to be observed some other way than a return
        /// value.
        /// </summary>
        void GetVacuumStatus();

        bool UpdateWorktableForVacuumPressureTest();
    }
}
