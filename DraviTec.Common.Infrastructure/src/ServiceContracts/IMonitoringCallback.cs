/*
 * Declares the callback contract that ICoreEngineMonitoringProxy names, so the engine calls these
 * operations on the subscribed client over the duplex channel. A call to an IsOneWay operation
 * returns as soon as the message is sent, so the engine gets neither a result nor an exception
 * from the client's handling. The two request-reply operations hold the engine's calling thread
 * until the client returns its object.
 */
using System.Collections.Generic;
using System.ServiceModel;
using DraviTec.Common.ObjectModel;
using DraviTec.Common.ObjectModel.DataModel.Monitoring;
using DraviTec.Common.ObjectModel.DataModel.Monitoring.TestResults;

namespace DraviTec.Common.Infrastructure
{
    /// <summary>
    /// What the engine reports to a subscribed client. A continuation message and the clogged
    /// wells wait for the operator's answer; everything else is sent without waiting.
    /// </summary>
    [ServiceContract]
    public interface IMonitoringCallback
    {
        [OperationContract]
        StatusMessage ReportContinuationMessage(StatusMessage statusMessage);

        [OperationContract(IsOneWay = true)]
        void ReportNonContinuationMessage(StatusMessage statusMessage);

        [OperationContract]
        CloggingWellDialogTO ReportShowCloggingWellDialog(CloggingWellDialogTO cloggingWellDialogTO);

        [OperationContract(IsOneWay = true)]
        void ReportTaskProgressStatus(List<Task> taskList);

        [OperationContract(IsOneWay = true)]
        void ReportRunScriptExecutionLine(int lineNumber);

        [OperationContract(IsOneWay = true)]
        void ReportInstrumentState(Instrument instrument);

        [OperationContract(IsOneWay = true)]
        void ReportLidState(LidState lidState);

        [OperationContract(IsOneWay = true)]
        void ReportTestCompletedStatus(TestResult testResult);

        /// <summary>
        /// The six readings are passed as separate parameters rather than as one data contract, so
        /// adding a reading changes the operation signature on both ends.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ReportTroubleshootingTestsValues(double currentPressure, double targetPressure, double pumpPowerPercent, bool pumpState, PositionType currentPinchValvePosition, PositionType currentCarriagePosition);
    }
}
