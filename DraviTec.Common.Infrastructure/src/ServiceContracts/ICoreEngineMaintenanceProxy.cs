/*
 * Declares the WCF contract for service and maintenance work on the engine, combining these
 * operations with IMaintenance from the application infrastructure and with ICommunicationObject
 * for channel control. Axes are named with RobotAxis, whose alias members carry the same values as
 * the axes they copy, so RobotAxis.PAxis and RobotAxis.PipettorAxis reach the engine as the same
 * axis. Tests return either a TestResultStatus or nothing, and the void ones hand back no result
 * through the call itself.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.Calibration;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// Service and maintenance operations of the engine: axis movements, system checks, stress
    /// and troubleshooting tests, usage counters and service tasks.
    /// </summary>
    [ServiceContract]
    public interface ICoreEngineMaintenanceProxy : ICommunicationObject, DraviTec.CoreApp.Infrastructure.IMaintenance
    {
        [OperationContract]
        void CheckHomeOptoAlignment();

        /// <summary>
        /// WCF needs a unique name for each operation in a contract, so this overload is exposed as
        /// CheckHomeOptoAlignmentOfAxis. Unlike the overload above, it returns an int for the one
        /// axis given.
        /// </summary>
        [OperationContract(Name = "CheckHomeOptoAlignmentOfAxis")]
        int CheckHomeOptoAlignment(GlobalAxis globalAxis);

        [OperationContract]
        void CycleAllAxesNewStressTest(int iterations);

        [OperationContract]
        void CycleAllAxesStressTest(int iterations);

        [OperationContract]
        void CyclePAxisStressTest(int iterations);

        [OperationContract]
        InstrumentSerialNumber FetchInstrumentCounter(Instrument connectedInstrument);

        [OperationContract]
        void FillMaintenanceSetting(MaintenanceSetting maintenanceSetting);

        [OperationContract]
        void FillUserSettings(UserSettings userSettings);

        [OperationContract]
        ServiceTaskInfo GetAcknowledgeDetails(Instrument connectedInstrument, ServiceTask task);

        /// <summary>
        /// The check is chosen by a string, so a misspelled method name is not caught when the code
        /// compiles.
        /// </summary>
        [OperationContract]
        double GetEstimatedTimeForSystemCheck(int numberOfOperations, string systemCheckMethodName);

        [OperationContract]
        List<ServiceHistory> GetLastServiceTask(Instrument connectedInstrument);

        [OperationContract]
        ServiceTaskInfo GetLastServiceTaskDetails(int serviceHistoryID);

        [OperationContract]
        List<ServiceTaskInfo> GetListOfAcknowledgeDetails(Instrument connectedInstrument);

        [OperationContract]
        List<ScheduleServiceTask> GetScheduleServiceTask(Instrument connectedInstrument);

        /// <summary>
        /// Usage counts are read and reset per axis. Passing X_Axis or Y_Axis sends the same value
        /// as XAxis or YAxis, so each pair reads the same count.
        /// </summary>
        [OperationContract]
        int GetUsageCount(RobotAxis axis);

        [OperationContract]
        void GetVacuumStatusForTroubleshootingTests();

        [OperationContract]
        void HomeAllAxes();

        [OperationContract]
        bool IsAnyTaskDue(Instrument connectedInstrument);

        [OperationContract]
        bool IsHEPAFilterOn();

        [OperationContract]
        bool IsUVLampOn();

        [OperationContract]
        void LossOfStepsStressTest(int iterations);

        [OperationContract]
        void LossOfStepsTest(int numberOfOperations);

        [OperationContract]
        void MoveAxisAbsolute(RobotAxis axis, int positionInsteps);

        /// <summary>
        /// Exposed as MoveAxisAbsoluteWithLoweredZAxisCheck to keep operation names unique. The
        /// two-argument overload above leaves the lowered Z check flag out entirely rather than
        /// sending a default.
        /// </summary>
        [OperationContract(Name = "MoveAxisAbsoluteWithLoweredZAxisCheck")]
        void MoveAxisAbsolute(RobotAxis axis, int positionInsteps, bool withLoweredZAxisCheck);

        [OperationContract]
        void MoveCarriageToPosition(PositionType targetPosition);

        [OperationContract]
        void MoveOnAxisInsteps(RobotAxis axis, int positionInsteps);

        /// <summary>
        /// The P axis has its own step move besides MoveOnAxisInsteps, which can also be given
        /// PipettorAxis or its alias PAxis.
        /// </summary>
        [OperationContract]
        void MoveOnPAxisInsteps(int positionInsteps);

        [OperationContract]
        void MovePinchValve(PositionType pinchValvePosition);

        [OperationContract]
        void MoveToAxisHome(RobotAxis axis);

        [OperationContract]
        void MoveToAxisLimit(RobotAxis axis);

        /// <summary>
        /// Named MoveToAxisLimitWithLoweredZAxisCheck on the wire, for the same reason as the
        /// absolute move overload.
        /// </summary>
        [OperationContract(Name = "MoveToAxisLimitWithLoweredZAxisCheck")]
        void MoveToAxisLimit(RobotAxis axis, bool withLoweredZAxisCheck);

        [OperationContract]
        TestResultStatus OpenCircuitCompletelyLoadedTest();

        [OperationContract]
        TestResultStatus OpenCircuitTest();

        [OperationContract]
        void PickupTipsStressTest(int iterations);

        [OperationContract]
        TestResultStatus PlateDetectionTest();

        [OperationContract]
        TestResultStatus QIAplateSealingTest();

        [OperationContract]
        void RandomStressTest(int iterations);

        [OperationContract]
        void RectangleStressTest(int iterations);

        [OperationContract]
        void RectangleTinyStepsStressTest(int iterations);

        [OperationContract]
        void ResetUsageCount(RobotAxis axis);

        [OperationContract]
        void SaveAcknowledge(ServiceTaskInfo serviceTaskInfo);

        [OperationContract]
        void SetIgnoreLidSwitch(bool onArgs);

        [OperationContract]
        void StopTest();

        [OperationContract]
        void SwitchHEPAFilter(bool onArgs);

        [OperationContract]
        void SwitchUVLamp(bool onArgs);

        /// <summary>
        /// The vacuum is switched with a target pressure and a flow valve setting in one call, and
        /// this contract does not fix the units of the pressure.
        /// </summary>
        [OperationContract]
        void SwitchVacuum(bool switchOn, double targetPressure, bool flowValvePositionOpen);

        [OperationContract]
        TestResultStatus TransferCarriageMoveTest();

        [OperationContract]
        TestResultStatus TransferCarriagePostElutionShakeAndMoveTest();

        [OperationContract]
        void UnjamPAxis();

        [OperationContract]
        TestResultStatus VacuumCalibrationAndTransferCarriageSealingTest();

        [OperationContract]
        void VacuumPressureTest();

        [OperationContract]
        TestResultStatus WasteBottleAndPolycapFilterSealingTest();

        [OperationContract]
        TestResultStatus WasteChamberBleedDownTimeTest();

        [OperationContract]
        TestResultStatus WasteChamberVacuumTest();
    }
}
